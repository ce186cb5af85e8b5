/// <summary>
/// Scene identifiers whose ToString() names are passed to SceneManager.LoadScene.
/// </summary>
public enum SceneNames
{
	AgreementScene,
	Splash,
	MainMenu,
	City1
}
