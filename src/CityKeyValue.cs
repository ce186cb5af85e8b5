/// <summary>
/// Plain holder pairing a string key and value with an id.
/// </summary>
public class CityKeyValue
{
	public string key;
	public string value;
	public int id;

	public CityKeyValue(string key, string value, int id)
	{
		this.key = key;
		this.value = value;
		this.id = id;
	}
}
