// Stand-in for the ironSource SDK (ads): an error reported to a callback.
public class IronSourceError
{
	private readonly int code;
	private readonly string description;

	public IronSourceError(int code, string description)
	{
		this.code = code;
		this.description = description;
	}

	public override string ToString()
	{
		return code + " : " + description;
	}
}
