/*
 * Drives the settings screen by sending click commands to the running program, then checks the
 * scene, audio sources, globals, printed output and the backend store file. Most tests start at
 * the city map with GameStart.ToMap, open settings with OpenSettings, then click handlers by name
 * with numeric arguments. Several tests let a few seconds run and then restart on
 * StandIn.DataFolder, so they can check what the next start reads back. Printed captures console
 * output around a group of commands, and AcceptUntilMainMenu finishes the agreement step that a
 * reset or profile deletion returns to.
 */
using System;
using System.Globalization;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The settings screen's jobs, from the city map by the settings buttons' taps.
public class SettingsTests : Engine
{
	/// <summary>
	/// Built once with ArabicFixer.Fix, both flags false, so a title shaped the same way on screen
	/// can be matched exactly.
	/// </summary>
	private static readonly string ArabicTitle = ArabicSupport.ArabicFixer.Fix("الإعدادات", false, false);

	/// <summary>
	/// Enables SettingScript through a click command, not directly, and returns the component found
	/// on MenuSystem.instance, so it needs a program that has already started.
	/// </summary>
	private static SettingScript OpenSettings()
	{
		Commands.Run("click SettingScript.set_enabled true");
		return MenuSystem.instance.GetComponent<SettingScript>();
	}

	// What the commands print (the stand-ins' output, e.g. the addresses Application.OpenURL opens).
	private static string Printed(params string[] commands)
	{
		// The current writer is kept so the finally block can restore it even if a command throws;
		// otherwise later tests would keep writing into this StringWriter.
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			foreach (string command in commands)
			{
				Commands.Run(command);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		// Returns everything written during all the commands, so one search can cover output from
		// several clicks.
		return printed.ToString();
	}

	// Accepts the agreement that a wipe asks again and runs until Splash has logged in, fetched and opened MainMenu.
	private static void AcceptUntilMainMenu()
	{
		// Blocks until the agreement popup is active, because clicking accept before it shows
		// would find nothing to accept.
		GameStart.RunUntil(() => UnityEngine.Object.FindObjectOfType<AgreementChecker>().agreementPopUp.activeSelf);
		Commands.Run("click AgreementChecker.OnClickAccept");
		GameStart.RunUntil(() => MenuSystem.instance != null && MenuSystem.instance.CurrentStateID == StateID.MainMenuState);
	}

	/// <summary>
	/// Returned as raw text; callers search it for a key paired with the value empty rather than
	/// parsing it.
	/// </summary>
	private static string Backend()
	{
		return File.ReadAllText(Path.Combine(StandIn.DataFolder, "playblazer.json"));
	}

	[Fact]
	public void MusicAndEffectsMuteAtOnceStayOffAcrossStartsAndPlayWhenOn()
	{
		GameStart.ToMap();
		OpenSettings();
		// Argument 1 toggles music and 2 toggles effects; each click flips one source, so clicking
		// 1 again further down turns music back on.
		Commands.Run("click SettingScript.OnClickSettingEvents 1");
		Commands.Run("click SettingScript.OnClickSettingEvents 2");
		Assert.True(SoundManager.instance.bgMusicSource.mute);
		Assert.True(SoundManager.instance.sfxSource.mute);
		// Three seconds pass before restarting on the same data folder, and that restart must
		// bring back both mutes and both off markers.
		PlayerLoop.Run(3);

		GameStart.ToMainMenu(StandIn.DataFolder);
		SettingScript settings = MenuSystem.instance.GetComponent<SettingScript>();
		Assert.True(SoundManager.instance.bgMusicSource.mute && SoundManager.instance.sfxSource.mute);
		Assert.True(settings.bgMusicOff.activeSelf && settings.sfxOff.activeSelf);
		// Switching to LevelResultState checks that an AudioSource belonging to another screen,
		// the star's, also starts muted.
		MenuSystem.instance.changeState(StateID.LevelResultState);
		Assert.True(GameObject.Find("star").GetComponent<AudioSource>().mute);

		// Clicking 1 again must both clear the mute and start the music playing.
		Commands.Run("click SettingScript.OnClickSettingEvents 1");
		Assert.False(SoundManager.instance.bgMusicSource.mute);
		Assert.True(SoundManager.instance.bgMusicSource.isPlaying);
	}

	[Fact]
	public void SplashPlaysTheMenuMusic()
	{
		// One frame after launch on a fresh server is enough for Splash to start the main menu
		// music at volume 1.00.
		GameStart.Launch(null, GameStart.StartServer());
		PlayerLoop.Frame();
		Assert.Contains("audio bgMusicSource: BG_MUSIC_MAIN volume 1.00", Commands.Run("screen"));
	}

	[Fact]
	public void ChosenLanguageIsKeptAndTheTextsAreReadAgainShapedForArabic()
	{
		GameStart.ToMap();
		SettingScript settings = OpenSettings();
		Commands.Run("click SettingScript.OnClickLanguageChange");
		// Entry 11 is expected to give the Arabic title; the one-second wait lets the texts be
		// read again before the screen is read.
		Commands.Run("click SettingScript.OnClickLanguageSelect 11");
		Commands.Run("wait 1");
		string screen = Commands.Run("screen");
		Assert.Contains("text title: " + ArabicTitle, screen);
		// Street names on the map are checked alongside the title, including a locked one at index
		// 16.
		Assert.Contains("text nameText0: Pasta Street", screen);
		Assert.Contains("text lockedNameText16: Taco Street", screen);
		// Choosing a language also closes the selection popup.
		Assert.False(settings.languageSelectPopup.activeSelf);
		PlayerLoop.Run(3);

		GameStart.ToMainMenu(StandIn.DataFolder);
		OpenSettings();
		Assert.Contains("text title: " + ArabicTitle, Commands.Run("screen"));
	}

	// Reset and delete profile run on a returning player's start: the second on the folder, whose save the backend holds.
	[Fact]
	public void ResetWipesProgressKeepsPurchasesClearsTheBackendAndStartsAgain()
	{
		GameStart.ToMap();
		PlayerLoop.Run(3);
		GameStart.ToMap(StandIn.DataFolder);
		// Values set after loading give the wipe something to undo; the purchase count of 2 must
		// survive it.
		GameManager.TC = 5000;
		PlayerExperience.PL = 4;
		Global.noOfPurchasesDone = 2;
		OpenSettings();
		Commands.Run("click SettingScript.OnClickSettingEvents 0");
		// Argument 0 confirms the reset; argument 1 cancels, as CancellingTheResetKeepsEverything
		// shows.
		Commands.Run("click SettingScript.OnClickResetConfirmEvent 0");
		// The reset leads to AgreementScene rather than the map, so the test waits for that scene
		// and its popup.
		GameStart.RunUntil(() => SceneManager.GetActiveScene().name == "AgreementScene" && UnityEngine.Object.FindObjectOfType<AgreementChecker>().agreementPopUp.activeSelf);
		Assert.Equal(0, GameManager.TC);
		Assert.Equal(1, PlayerExperience.PL);
		Assert.Equal(2, Global.noOfPurchasesDone);
		// The backend keeps the key for the first city's data but with the value empty.
		Assert.Contains("\"CITY0_DATA\": \"empty\"", Backend());
		AcceptUntilMainMenu();
		// TC is still 0 after reaching MainMenu again, so the next login does not bring the old
		// progress back.
		Assert.Equal(0, GameManager.TC);
	}

	[Fact]
	public void DeleteProfileMailsThePrivacyAddressWipesAndRestarts()
	{
		GameStart.ToMap();
		PlayerLoop.Run(3);
		GameStart.ToMap(StandIn.DataFolder);
		GameManager.TC = 5000;
		OpenSettings();
		// Argument 4 opens the delete confirmation; the confirm click is captured so the OpenURL
		// line it prints can be read.
		Commands.Run("click SettingScript.OnClickSettingEvents 4");
		string printed = Printed("click SettingScript.OnClickConfirmDeleteProfile");
		Assert.Contains("OpenURL: mailto:privacy%40studio.example?subject=Request%20to%20delete%20game%20data.&body=", printed);
		// The body is escaped with Uri.EscapeDataString, so the expected player line is escaped
		// the same way.
		Assert.Contains(Uri.EscapeDataString("Player: guest " + Playblazer.PBManager.User.id), printed);
		// Unlike a reset, the scene is already AgreementScene straight after the click, with no
		// waiting.
		Assert.Equal("AgreementScene", SceneManager.GetActiveScene().name);
		Assert.Equal(0, GameManager.TC);
		// Here the second city's data is the entry checked for the value empty.
		Assert.Contains("\"CITY1_DATA\": \"empty\"", Backend());
		AcceptUntilMainMenu();
	}

	[Fact]
	public void SupportMailCarriesTheDeviceDetailsAndTheLegalPagesOpen()
	{
		GameStart.ToMap();
		OpenSettings();
		// One capture covers four commands: the support mail (argument 2), a short wait, then the
		// two legal pages.
		string printed = Printed("click SettingScript.SocialButtonClick 2", "wait 0.1", "click SettingScript.GoToPrivacyPolicy", "click SettingScript.GoToTermsOfUse");
		// The subject is empty; each body line is then checked separately, escaped like the rest
		// of the URL.
		Assert.Contains("OpenURL: mailto:support%40studio.example?subject=&body=", printed);
		Assert.Contains(Uri.EscapeDataString("Game version: 1.0"), printed);
		Assert.Contains(Uri.EscapeDataString("Device: " + SystemInfo.deviceModel), printed);
		Assert.Contains(Uri.EscapeDataString("Google ID: " + Social.localUser.id), printed);
		Assert.Contains(Uri.EscapeDataString("Best time to reach me: "), printed);
		Assert.Contains("OpenURL: https://publisher.example/privacy-policy/", printed);
		Assert.Contains("OpenURL: https://www.publisher.example/terms-of-service/", printed);
	}

	[Fact]
	public void GooglePlayAndFacebookButtonsSignInAndOutAndTheLabelsFollow()
	{
		GameStart.ToMap();
		SettingScript settings = OpenSettings();
		// The Google Play sign-out button starts visible, so the player begins signed in there.
		Assert.True(settings.gpsLogOut.activeSelf);
		// Argument 0 toggles Google Play, and a tenth of a second is enough for the sign-in state
		// and buttons to change.
		Commands.Run("click SettingScript.SocialButtonClick 0");
		Commands.Run("wait 0.1");
		Assert.False(Social.localUser.authenticated);
		Assert.True(settings.gpsLogIn.activeSelf && !settings.gpsLogOut.activeSelf);
		Commands.Run("click SettingScript.SocialButtonClick 0");
		Commands.Run("wait 0.1");
		Assert.True(Social.localUser.authenticated && settings.gpsLogOut.activeSelf);

		Commands.Run("click SettingScript.SocialButtonClick 1");
		// Facebook sign-in is given three seconds, far longer than the Google Play toggle.
		Commands.Run("wait 3");
		Assert.True(FB.IsLoggedIn && settings.fbLogOut.activeSelf && !settings.fbLogIn.activeSelf);
		// A second Facebook click does not sign out at once; it opens the logout popup on
		// MenuSystem.
		Commands.Run("click SettingScript.SocialButtonClick 1");
		Commands.Run("wait 0.1");
		Assert.True(MenuSystem.instance.fbLogoutPopUp.activeSelf);
	}

	[Fact]
	public void SeasonalMusicSurvivesScenesPlaysTheAskedLoopAndFades()
	{
		GameStart.ToMainMenu();
		ChristmasMusicManager music = ChristmasMusicManager.instance;
		// The clip is chosen by name: bgChristmasInGameLoop must give clip 0 and bgChristmasLoop
		// clip 1.
		Commands.Run("click ChristmasMusicManager.PlayBGSound bgChristmasInGameLoop");
		Assert.True(music.bgSoundPlay.isPlaying);
		Assert.Same(music.christmasSoundClips[0], music.bgSoundPlay.clip);
		// FadeOut is called directly with 0.01; after 0.5 seconds the volume is about halfway, and
		// after another 0.7 seconds the source is muted.
		music.FadeOut(music.bgSoundPlay, 0.01f);
		PlayerLoop.Run(0.5f);
		Assert.InRange(music.bgSoundPlay.volume, 0.4f, 0.6f);
		PlayerLoop.Run(0.7f);
		Assert.True(music.bgSoundPlay.mute);

		// Playing again clears the mute and raises the volume, which is about half again after 0.5
		// seconds.
		Commands.Run("click ChristmasMusicManager.PlayBGSound bgChristmasLoop");
		PlayerLoop.Run(0.5f);
		Assert.False(music.bgSoundPlay.mute);
		Assert.Same(music.christmasSoundClips[1], music.bgSoundPlay.clip);
		Assert.InRange(music.bgSoundPlay.volume, 0.4f, 0.6f);

		// Loading Splash again must not add a second manager: exactly one exists and it is the
		// same instance.
		Load("Splash");
		PlayerLoop.Frame();
		Assert.Single(UnityEngine.Object.FindObjectsOfType<ChristmasMusicManager>());
		Assert.Same(music, ChristmasMusicManager.instance);
	}

	[Fact]
	public void CancellingTheResetKeepsEverything()
	{
		GameStart.ToMap();
		PlayerExperience.PL = 4;
		SettingScript settings = OpenSettings();
		Commands.Run("click SettingScript.OnClickSettingEvents 0");
		// Argument 1 cancels; after two seconds the confirmation is closed, the scene is still
		// MainMenu and PL keeps the 4 set above.
		Commands.Run("click SettingScript.OnClickResetConfirmEvent 1");
		Commands.Run("wait 2");
		Assert.False(settings.resetConfirmScreen.activeSelf);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Equal(4, PlayerExperience.PL);
	}

	[Fact]
	public void DeletingTheProfileOfflineShowsTheNoInternetPopupAndWipesNothing()
	{
		GameStart.ToMap(serverUp: false);
		GameManager.TC = 5000;
		SettingScript settings = OpenSettings();
		Commands.Run("click SettingScript.OnClickSettingEvents 4");
		// With the server down, confirming deletion shows the no-internet popup instead, and TC
		// keeps its 5000.
		Commands.Run("click SettingScript.OnClickConfirmDeleteProfile");
		Assert.True(settings.errorPopUpForNoInternet.activeSelf);
		Assert.Equal(5000, GameManager.TC);
		Commands.Run("click SettingScript.CloseErrorPopUpForNoInternet");
		Assert.False(settings.errorPopUpForNoInternet.activeSelf);
	}

	// The first start takes the device's language (one the table lacks reads English); later starts keep it.
	[Fact]
	public void FirstStartPicksTheDeviceLanguageOnce()
	{
		// The UI culture is saved so the finally block restores it for the tests that follow.
		CultureInfo device = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
			GameStart.ToMap();
			Assert.Equal("German", Global.oldLanguageSelected);
			OpenSettings();
			// The stored name is German, yet the title reads Settings, the English text.
			Assert.Contains("text title: Settings", Commands.Run("screen"));

			// A different device culture on a restart over the same folder leaves the stored
			// German unchanged.
			CultureInfo.CurrentUICulture = new CultureInfo("ar-SA");
			GameStart.ToMainMenu(StandIn.DataFolder);
			Assert.Equal("German", Global.oldLanguageSelected);
		}
		finally
		{
			CultureInfo.CurrentUICulture = device;
		}
	}

	// The other language button only stores the name; OnLocalize applies it.
	[Fact]
	public void LocalizationOptionTakesEffectThroughOnLocalize()
	{
		GameStart.ToMap();
		SettingScript settings = OpenSettings();
		// No wait is needed here: language and title change on the click itself, and the close
		// button stays shown.
		Commands.Run("click SettingScript.OnClickLocalizationOption 11");
		Assert.Equal("Arabic", Localization.language);
		Assert.Contains("text title: " + ArabicTitle, Commands.Run("screen"));
		Assert.True(settings.settingCloseButton.activeSelf);
	}
}
