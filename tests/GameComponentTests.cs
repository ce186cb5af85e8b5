/*
 * Two small components are checked. SpriteBundle, in a city 2 level, takes the counter's sprite
 * from Game.spriteDict and clears its own name when asked. GKAchievementReporter reports through
 * Social.Active, which is swapped for a recorder and restored in finally so later tests see the
 * platform that was there before.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class GameComponentTests : Engine
{
	[Fact]
	public void SpriteBundleReadsAndClearsTheSpriteName()
	{
		// A level of city 2 swaps the counter's sprite for the bundle's sprite of the name its SpriteBundle holds.
		GameStart.ToLevel(2, 1);
		PlayerLoop.Run(1f);
		SpriteBundle bundle = UnityEngine.Object.FindObjectOfType<SpriteBundle>();
		Assert.Equal("counter", bundle.spriteName);
		Assert.Same(Game.spriteDict[2]["counter"], bundle.GetComponent<SpriteRenderer>().sprite);
		bundle.OnClearSpriteName();
		Assert.Equal("", bundle.spriteName);
	}

	private class Recorder : Local, ISocialPlatform
	{
		public string reported;

		void ISocialPlatform.ReportProgress(string id, double progress, Action<bool> callback)
		{
			// The double progress 100 prints as "100", so the expected text is "first_dish=100".
			reported = id + "=" + progress;
		}
	}

	[Fact]
	public void AchievementReporterReportsProgressThroughSocial()
	{
		Recorder recorder = new Recorder();
		ISocialPlatform previous = Social.Active;
		Social.Active = recorder;
		try
		{
			GKAchievementReporter.ReportAchievement("first_dish", 100f, true);
			Assert.Equal("first_dish=100", recorder.reported);
		}
		finally
		{
			Social.Active = previous;
		}
	}
}
