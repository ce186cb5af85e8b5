/// <summary>
/// Pairs a string key with a string value, both set by the constructor.
/// </summary>
public class CustomerLostData
{
	public string Key;
	public string Value;

	public CustomerLostData(string key, string value)
	{
		Key = key;
		Value = value;
	}
}
