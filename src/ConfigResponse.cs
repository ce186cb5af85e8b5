/// <summary>
/// Passes AESEncryption.Key through unchanged each time JsonEncryptionKey is read.
/// </summary>
public static class ConfigResponse
{
	public static string JsonEncryptionKey
	{
		get { return AESEncryption.Key; }
	}
}
