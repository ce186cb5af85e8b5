// Stand-in for the Facebook SDK (Facebook.Unity result types): the answers handed to the code's callbacks.
using System.Collections.Generic;
using Facebook.MiniJSON;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	/// <summary>
	/// One class serves as the login, graph and app-request result, where the Facebook SDK keeps a
	/// separate class for each.
	/// </summary>
	internal class Result : ILoginResult, IGraphResult, IAppRequestResult
	{
		public string Error { get; private set; }
		public string RawResult { get; private set; }
		public bool Cancelled { get; private set; }
		public AccessToken AccessToken { get; private set; }

		public static Result Answer(Dictionary<string, object> data, AccessToken token = null)
		{
			return new Result { RawResult = Json.Serialize(data), AccessToken = token };
		}

		public static Result Cancel()
		{
			return new Result { RawResult = "{\"cancelled\":true}", Cancelled = true };
		}

		public static Result Fail(string error)
		{
			return new Result { RawResult = Json.Serialize(new Dictionary<string, object> { { "error", error } }), Error = error };
		}
	}
}
