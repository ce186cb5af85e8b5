using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class GameComponentTests : Engine
{
	[Fact]
	public void GlowScriptPulsesAlphaBetweenHalfAndOne()
	{
		Load("Demo");
		SpriteRenderer sprite = Find<SpriteRenderer>("Glow");
		float low = 1f;
		float high = 0f;
		for (int i = 0; i < 30; i++)
		{
			PlayerLoop.Frame();
			low = Math.Min(low, sprite.color.a);
			high = Math.Max(high, sprite.color.a);
		}
		Assert.InRange(low, 0.39f, 0.5f);
		Assert.InRange(high, 1f, 1.11f);
	}

	[Fact]
	public void ButtonAnimatorPulsesScaleOrBlinksTarget()
	{
		Load("Demo");
		Transform pulse = GameObject.Find("PulseButton").transform.GetChild(0);
		GameObject blink = GameObject.Find("BlinkButton").transform.GetChild(0).gameObject;
		float low = 1f;
		float high = 1f;
		int blinks = 0;
		bool shown = blink.activeSelf;
		for (int i = 0; i < 38; i++)
		{
			PlayerLoop.Frame();
			low = Math.Min(low, pulse.localScale.x);
			high = Math.Max(high, pulse.localScale.x);
			blinks += blink.activeSelf != shown ? 1 : 0;
			shown = blink.activeSelf;
		}
		Assert.InRange(low, 0.76f, 0.8f);
		Assert.InRange(high, 1.2f, 1.24f);
		Assert.Equal(2, blinks);
	}

	[Fact]
	public void GamePlayTimerTicksOncePerSecond()
	{
		int ticks = 0;
		Action tick = () => ticks++;
		GamePlayTimer.scaledTimerEvent += tick;
		try
		{
			Load("Demo");
			PlayerLoop.Run(3.05f);
			Assert.Equal(3, ticks);
		}
		finally
		{
			GamePlayTimer.scaledTimerEvent -= tick;
		}
	}

	[Fact]
	public void SpriteBundleReadsAndClearsTheSpriteName()
	{
		Load("Demo");
		Assert.Equal("clicked SpriteBundle.OnGetSpriteName", Commands.Run("click SpriteBundle.OnGetSpriteName"));
		SpriteBundle bundle = Find<SpriteBundle>("Bundle");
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
