// Stand-in for the Unity engine (UnityEngine.Coroutine, YieldInstruction and the yield instructions): runs coroutines on PlayerLoop's frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private readonly double until;

		/// <summary>
		/// The wait runs from construction in this stub, whereas Unity starts the clock at the
		/// first keepWaiting check and resets it when the wait ends, so one Unity instance can be
		/// yielded again.
		/// </summary>
		public WaitForSecondsRealtime(float time)
		{
			until = Time.unscaledClock + time;
		}

		public override bool keepWaiting
		{
			get { return Time.unscaledClock < until - 1e-6; }
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;

		public WaitUntil(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return !predicate(); }
		}
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;

		public WaitWhile(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return predicate(); }
		}
	}

	// An operation that finishes later (a web request); a coroutine that yields it waits until isDone.
	public abstract class AsyncOperation : YieldInstruction
	{
		public abstract bool isDone { get; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		private static readonly List<Coroutine> running = new List<Coroutine>();
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private object waiting;
		private int waitFrame;
		private double resumeAt;
		internal bool done;

		private Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(owner, routine, methodName);
			running.Add(c);
			c.Step();
			return c;
		}

		internal bool Runs(IEnumerator routine)
		{
			return stack.Contains(routine);
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in running)
			{
				if (c.owner == (object)owner && match(c))
				{
					c.done = true;
				}
			}
		}

		internal static void Clear()
		{
			running.Clear();
		}

		// Resumes every coroutine whose wait is over: after Update, or at the end of the frame for WaitForEndOfFrame.
		internal static void RunPhase(bool endOfFrame)
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (!c.done && (c.waiting is WaitForEndOfFrame) == endOfFrame && c.Ready())
				{
					c.Step();
				}
			}
			running.RemoveAll(c => c.done);
		}

		private bool Ready()
		{
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				done = true;
				return false;
			}
			if (waiting is WaitForEndOfFrame)
			{
				return true;
			}
			if (Time.frameCount <= waitFrame)
			{
				return false;
			}
			switch (waiting)
			{
				case WaitForSeconds _:
					return Time.scaledClock >= resumeAt - 1e-6;
				case CustomYieldInstruction custom:
					try
					{
						return !custom.keepWaiting;
					}
					catch (Exception e)
					{
						// As in Unity, a wait that throws ends its coroutine with the error logged.
						Debug.LogException(e);
						done = true;
						return false;
					}
				case Coroutine other:
					return other.done;
				case AsyncOperation op:
					return op.isDone;
				default:
					return true;
			}
		}

		private void Step()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					done = true;
					return;
				}
				if (!moved)
				{
					stack.Pop();
					done = stack.Count == 0;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested && !(current is CustomYieldInstruction))
				{
					stack.Push(nested);
					continue;
				}
				waiting = current;
				waitFrame = Time.frameCount;
				if (current is WaitForSeconds wait)
				{
					resumeAt = Time.scaledClock + wait.seconds;
				}
				return;
			}
		}
	}
}
