/// <summary>
/// Four static flags holding two permissions' states; each is false until some code sets it.
/// </summary>
public static class NukePermissionGranter
{
	public static bool isGrantedWriteExternalStoragePermission;
	public static bool isGrantedGetAccountsPermission;
	public static bool isNeverAskWriteExternalStoragePermission;
	public static bool isNeverAskGetAccountsPermission;
}
