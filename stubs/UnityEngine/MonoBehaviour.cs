// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): a script component; its messages are called by PlayerLoop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool live;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (owner == null || !owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutine.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			if (owner == null || !owner.activeInHierarchy)
			{
				return StartCoroutine((IEnumerator)null);
			}
			object routine = PlayerLoop.Send(this, methodName, value == null ? new object[0] : new[] { value });
			return routine is IEnumerator ? Coroutine.Start(this, (IEnumerator)routine, methodName) : null;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Coroutine.Stop(this, c => c.Runs(routine));
		}

		public void StopCoroutine(Coroutine routine)
		{
			Coroutine.Stop(this, c => c == routine);
		}

		public void StopCoroutine(string methodName)
		{
			Coroutine.Stop(this, c => c.methodName == methodName);
		}

		public void StopAllCoroutines()
		{
			Coroutine.Stop(this, c => true);
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.AddInvoke(this, methodName, time, -1f);
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.CancelInvoke(this, methodName);
		}
	}
}
