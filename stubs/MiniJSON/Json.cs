// Stand-in for MiniJSON (not served by any registry here): the same library as the Facebook SDK's copy, so it hands
// on to that stand-in (stubs/Facebook/MiniJSON/Json.cs), which really parses JSON.
namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return Facebook.MiniJSON.Json.Deserialize(json);
		}
	}
}
