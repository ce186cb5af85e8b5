// Stand-in for the Unity engine (UnityEngine.Networking.UnityWebRequest, DownloadHandler): real HTTP through System.Net.Http on a background task; the game's server hosts go to StandIn.GameServer when it is set.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		internal byte[] received;

		public string text
		{
			get { return received == null ? null : Encoding.UTF8.GetString(received); }
		}
	}

	public class DownloadHandlerBuffer : DownloadHandler
	{
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		private readonly UnityWebRequest request;

		internal UnityWebRequestAsyncOperation(UnityWebRequest request)
		{
			this.request = request;
		}

		public override bool isDone
		{
			get { return request.isDone; }
		}
	}

	public class UnityWebRequest : IDisposable
	{
		private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		private static int inFlight;
		private volatile bool done;
		private volatile bool networkError;
		private long code;
		private string errorText;
		private UnityWebRequestAsyncOperation operation;
		private readonly CancellationTokenSource abort = new CancellationTokenSource();

		public UnityWebRequest(string url)
		{
			this.url = url;
		}

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };
		}

		public string url { get; set; }

		// Seconds; 0 waits as long as it takes.
		public int timeout { get; set; }

		public DownloadHandler downloadHandler { get; set; }

		public bool isDone
		{
			get { return done; }
		}

		public bool isNetworkError
		{
			get { return done && networkError; }
		}

		public bool isHttpError
		{
			get { return done && !networkError && code >= 400; }
		}

		public string error
		{
			get { return done ? errorText : null; }
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (operation == null)
			{
				operation = new UnityWebRequestAsyncOperation(this);
				Interlocked.Increment(ref inFlight);
				Task.Run(Run);
			}
			return operation;
		}

		[Obsolete("Use SendWebRequest.")]
		public AsyncOperation Send()
		{
			return SendWebRequest();
		}

		private async Task Run()
		{
			using (CancellationTokenSource cancel = CancellationTokenSource.CreateLinkedTokenSource(abort.Token))
			{
				if (timeout > 0)
				{
					cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
				}
				try
				{
					using (HttpResponseMessage response = await client.GetAsync(Route(url), cancel.Token))
					{
						byte[] body = await response.Content.ReadAsByteArrayAsync(cancel.Token);
						code = (long)response.StatusCode;
						if (downloadHandler != null)
						{
							downloadHandler.received = body;
						}
						if (code >= 400)
						{
							errorText = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
						}
					}
				}
				catch (OperationCanceledException)
				{
					networkError = true;
					errorText = abort.IsCancellationRequested ? "Request aborted" : "Request timeout";
				}
				catch (Exception e)
				{
					networkError = true;
					errorText = e.InnerException != null ? e.InnerException.Message : e.Message;
				}
			}
			done = true;
			Interlocked.Decrement(ref inFlight);
		}

		// Stand-in only: while a request is on the wire, PlayerLoop runs frames in real time, so a wait in simulated time also waits for the network.
		internal static bool InFlight
		{
			get { return Volatile.Read(ref inFlight) > 0; }
		}

		// Points every host but this machine's at the stand-in game server when one is set; path and query are kept.
		internal static string Route(string url)
		{
			string server = StandIn.GameServer;
			if (server == null || !Uri.TryCreate(url, UriKind.Absolute, out Uri target) || target.IsLoopback)
			{
				return url;
			}
			Uri to = new Uri(server);
			return new UriBuilder(target) { Scheme = to.Scheme, Host = to.Host, Port = to.Port }.Uri.AbsoluteUri;
		}

		public void Dispose()
		{
			if (!done)
			{
				abort.Cancel();
			}
		}
	}
}
