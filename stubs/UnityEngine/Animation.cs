// Stand-in for the Unity engine (UnityEngine.Animator, RuntimeAnimatorController): nothing moves; the controller and the parameters set are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		// A trigger stays set until a state consumes it; with no states here it stays set until Rebind.
		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}

		public void Rebind()
		{
			parameters.Clear();
		}
	}
}
