using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EngineTests : Engine
{
	private class Waiter : MonoBehaviour
	{
		public float resumedAt = -1f;

		public IEnumerator Wait(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			resumedAt = Time.time;
		}
	}

	[Fact]
	public void WaitForSecondsResumesOnTimeAndStallsWhileTimeIsStopped()
	{
		Waiter waiter = new GameObject("w").AddComponent<Waiter>();
		waiter.StartCoroutine(waiter.Wait(1f));
		PlayerLoop.Run(0.9f);
		Assert.Equal(-1f, waiter.resumedAt);
		PlayerLoop.Run(0.2f);
		Assert.InRange(waiter.resumedAt, 1f - 1e-4f, 1f + Time.Step);

		waiter.StartCoroutine(waiter.Wait(0.5f));
		Time.timeScale = 0f;
		PlayerLoop.Run(2f);
		Assert.True(waiter.resumedAt < 1.1f);
		Time.timeScale = 1f;
		PlayerLoop.Run(0.6f);
		Assert.True(waiter.resumedAt > 1.4f);
	}

	[Fact]
	public void LoadingASceneDestroysItsObjectsButNotPersistentOnes()
	{
		Load("Demo");
		GameObject kept = new GameObject("Kept");
		Object.DontDestroyOnLoad(kept);
		GameObject title = GameObject.Find("Title");
		Load("Demo");
		Assert.True(title == null);
		Assert.NotNull(GameObject.Find("Title"));
		Assert.True(kept != null);
		Assert.Equal("Demo", SceneManager.GetActiveScene().name);
	}
}
