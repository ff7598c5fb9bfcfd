using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class OnScreenDebugLogMessagesTests
{
	static string Shown(OnScreenDebugLogMessages log)
	{
		return (string)typeof(OnScreenDebugLogMessages).GetField("displayMessage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(log);
	}

	[Fact]
	public void KeepsOnlyTheNewestMessagesAndCountsThemAll()
	{
		Host.Reset();
		var log = new GameObject("Log").AddComponent<OnScreenDebugLogMessages>();
		log.numberOfMessagesToShow = 2;
		Debug.Log("one");
		Debug.Log("two");
		Debug.Log("three");
		Assert.Equal("two\nthree\n3\n" + QualitySettings.GetQualityLevel(), Shown(log));

		// DontDestroyOnLoad keeps it through a level change.
		Application.LoadLevel("Mobile Menu");
		Host.Frame();
		Assert.Equal("Mobile Menu", Application.loadedLevelName);
		Assert.True(log);
		Debug.Log("four");
		Assert.StartsWith("three\nfour\n4", Shown(log));
	}
}
