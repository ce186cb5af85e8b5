/*
 * Base for menu states: subclasses set stateID and override OnEnter and OnExit, and OnBack goes to
 * backID unless it is NullStateID.
 */
using UnityEngine;

public class MenuState : MonoBehaviour
{
	protected StateID stateID;
	public StateID backID;

	public StateID ID
	{
		get { return stateID; }
	}

	public virtual void OnEnter()
	{
	}

	public virtual void OnExit()
	{
	}

	public virtual void OnBack()
	{
		if (backID != StateID.NullStateID)
		{
			MenuSystem.instance.changeState(backID, false);
		}
	}
}
