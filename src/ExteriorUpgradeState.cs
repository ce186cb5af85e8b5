using UnityEngine;

public class ExteriorUpgradeState : MenuState
{
	public GameObject exteriorUpgradeScreen;
	public ExteriorUpgradeDetails[] exteriorUpgradeDetails;

	private static ExteriorUpgradeState _instance;

	public static ExteriorUpgradeState instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ExteriorUpgradeState>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		enabled = false;
		stateID = StateID.ExteriorUpgradeState;
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public override void OnEnter()
	{
		enabled = true;
		exteriorUpgradeScreen.SetActive(true);
		MainMenuState.instance.UpdateTreasury();
	}

	public override void OnExit()
	{
		enabled = false;
		exteriorUpgradeScreen.SetActive(false);
	}
}
