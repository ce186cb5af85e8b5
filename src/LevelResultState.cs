/*
 * A menu state for the level result screen. Entering shows the screen with the current coin
 * balance, and back loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelResultState : MenuState
{
	public GameObject levelResultScreen;
	public Text totalBalanceLabel;

	void Awake()
	{
		enabled = false;
		stateID = StateID.LevelResultState;
	}

	public override void OnEnter()
	{
		enabled = true;
		levelResultScreen.SetActive(true);
		totalBalanceLabel.text = GameManager.TC.ToString();
	}

	public override void OnExit()
	{
		enabled = false;
		levelResultScreen.SetActive(false);
	}

	public override void OnBack()
	{
		ExitInGame();
	}

	public void ExitInGame()
	{
		// The timescale is reset first because Time.timeScale survives scene loads, so a paused
		// level would leave the menu frozen.
		Time.timeScale = 1f;
		Global.isGamePlayState = false;
		Global.loadLevelSelectionScreen = true;
		Global.previousSceneName = SceneManager.GetActiveScene().name;
		SceneManager.LoadScene(SceneNames.MainMenu.ToString());
	}
}
