using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class GameComponentTests : Engine
{
	[Fact]
	public void SpriteBundleReadsAndClearsTheSpriteName()
	{
		// No game scene holds a SpriteBundle: the test builds one on a sprite.
		GameObject sprite = new GameObject("Bundle");
		sprite.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "coin_icon" };
		SpriteBundle bundle = sprite.AddComponent<SpriteBundle>();
		bundle.OnGetSpriteName();
		Assert.Equal("coin_icon", bundle.spriteName);
		bundle.OnClearSpriteName();
		Assert.Equal("", bundle.spriteName);
	}

	private class Recorder : Local, ISocialPlatform
	{
		public string reported;

		void ISocialPlatform.ReportProgress(string id, double progress, Action<bool> callback)
		{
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
