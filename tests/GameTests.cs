/*
 * Plays scenes through the example's Begin, Run and State, and checks the state line, the
 * Debug.Log lines caught in the console writer and the objects in the scene. The engine list,
 * PlayerPrefs, Constants and the console output are statics shared by all tests, so tests run one
 * at a time. Each "wait N" runs round(N × 10) frames of 0.1 s.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the levels and calls the ads through the example's scene builder, frames and clicks.
public class GameTests
{
	static StringWriter log;

	static void Start(string args)
	{
		// Clears saved values such as "levels", so each play starts from the default of 1.
		PlayerPrefs.DeleteAll();
		Console.SetOut(log = new StringWriter());
		Program.Begin(args.Split(' '));
	}

	// Runs the commands and returns the state line after them.
	static string Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
		return Program.State();
	}

	// How many times Debug.Log wrote the text.
	static int Logged(string text)
	{
		// Splitting on the text gives one more piece than the number of matches, so an empty log
		// gives 0.
		return log.ToString().Split(text).Length - 1;
	}

	static bool Music()
	{
		return GameObject.Find("Main Camera").GetComponent<AudioSource>().isPlaying;
	}

	static bool EnemiesAct()
	{
		// Each enemy carries the one placeholder script that Build adds. With no enemies left, All
		// gives true.
		return GameObject.FindGameObjectsWithTag("Enemies").All(e => e.GetComponent<MonoBehaviour>().enabled);
	}

	[Fact]
	public void Level_start()
	{
		Start("3 Rifle");
		// "wait 0.3" is 3 frames. The first frame also starts every script.
		Assert.Contains("gun Rifle | time 1: 0 |", Do("wait 0.3"));
		Assert.Equal(new[] { false, true, false }, Program.Manager().weapons.Select(w => w.gameObject.activeSelf));
		Assert.True(Music());
		Assert.Contains("time 0: 58 |", Do("wait 2"));
	}

	[Fact]
	public void Win()
	{
		Start("3 Rifle");
		Constants.gunpoints = 5;
		// Level 3 builds 4 enemies, so three kills leave one and the game goes on.
		Assert.Contains("kills 3 | paused False | over False", Do("wait 1", "kill", "kill", "kill"));
		// Sets the clip length, so PlayOneShot keeps the source playing for 1 s of game time.
		Program.Manager().pointsound.length = 1;
		Assert.Contains("kills 4 | paused False | over True | 0: 1 Sec 4 | next True | levels 2", Do("kill", "wait 2"));
		GameManager gm = Program.Manager();
		Assert.Same(gm.gameCompleteimage, gm.game_over_dialog.GetComponent<Image>().sprite);
		Assert.Equal("5", gm.pointcounter.text);
		// The 1 s point sound plays once while the 5 points count up in 0.5 s.
		Assert.Equal(1, GameObject.Find("Main Camera").GetComponents<AudioSource>().Sum(s => s.oneShots));
		Assert.Equal(1, Logged("Chartboost showInterstitial Default"));
		Assert.False(Music());

		// Level 7 also builds 4 enemies. "wait 75.5" is 755 frames before the four kills.
		Start("7 Rifle");
		// Set after Begin, because Start clears PlayerPrefs.
		PlayerPrefs.SetInt("levels", 9);
		Assert.Contains("over True | 1: 15 Sec 4 | next False | levels 9", Do("wait 75.5", "kill", "kill", "kill", "kill"));
	}

	[Fact]
	public void Time_up()
	{
		// Level 4 builds 3 enemies, so one kill leaves two alive.
		Start("4 Rifle");
		// 495 frames after the kill the game is still running.
		Assert.Contains("kills 1 | paused False | over False", Do("kill", "wait 49.5"));
		// The game is over 10 frames after the check above.
		Assert.Contains("kills 1 | paused False | over True | 0: 49 Sec 1 | next False | levels 1", Do("wait 1"));
	}

	[Fact]
	public void Pause_and_resume()
	{
		Start("3 Rifle Android");
		// 20 frames run, then the pause, then 50 frames while paused.
		Assert.Contains("time 0: 59 | kills 0 | paused True", Do("wait 2", "click Pause_button", "wait 5"));
		Assert.False(EnemiesAct());
		Assert.False(Music());
		Assert.Equal(1, Logged("AdMob ShowBannerAd"));
		Assert.Contains("time 0: 58 | kills 0 | paused False", Do("click Resume_button", "wait 1"));
		Assert.True(EnemiesAct());
		Assert.True(Music());
		Assert.Equal(1, Logged("AdMob HideBannerAd"));
		// The two clicks play on their own source, not at the battle loop's volume.
		Assert.Equal(0, GameObject.Find("Main Camera").GetComponent<AudioSource>().oneShots);
	}

	[Fact]
	public void Restart_next_and_main_menu()
	{
		Start("3 Rifle Android");
		// "wait 61" is 610 frames.
		Assert.Contains("level 3 | gun Rifle | time  | kills 1 | paused False | over False", Do("wait 61", "click Restart_gameOver", "kill"));
		Assert.Contains("level 3 | gun Rifle | time  | kills 1 | paused False", Do("click Pause_button", "click Restart_gamepause", "kill"));
		Assert.Equal(2, Logged("Leadbolt loadAd YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID display"));
		Assert.StartsWith("level 4 |", Do("click Next_button", "wait 0.1"));
		Assert.Equal(1, Logged("AdMob LoadInterstitialAd"));
		Assert.Equal("level 0", Do("click Mainmenu_pause"));
	}

	[Fact]
	public void Toggle_ads()
	{
		Start("3 Rifle Android");
		Do("ads Toggle_ads 2", "ads Toggle_ads 4", "ads Toggle_ads 3", "ads Toggle_ads 5", "ads ResetToggles", "ads Toggle_ads 5");
		Assert.Equal(1, Logged("AdMob LoadInterstitialAd"));
		Assert.Equal(2, Logged("Leadbolt loadAd"));

		// Without the Android argument the platform is LinuxPlayer, and the toggles below log
		// nothing.
		Start("3 Rifle");
		Do("ads Toggle_ads 2", "ads Toggle_ads 3");
		Assert.Equal("", log.ToString());
	}

	[Fact]
	public void Other_ads()
	{
		// Build leaves scenes outside 3 to 7 empty, so there is no manager and State gives only
		// "level 0".
		Start("0");
		Do("ads DisplayColonyAds", "ads displayunityads", "wait 0.2");
		// The two coroutines are each stepped once per frame, twice here, and neither has ended
		// yet.
		Assert.Equal(2, Program.coroutines.Count);
		Do("ads InitializeAdsColony", "ads InitializeUnityAds true", "wait 0.1");
		// One more frame after the ad networks are set up, both coroutines end and are dropped.
		Assert.Empty(Program.coroutines);
		Assert.Equal(1, Logged("AdColony ShowVideoAd YOUR_ADCOLONY_ZONE_ID"));
		Assert.Equal(1, Logged("UnityAds Show"));
		Do("ads ShowLeadboltAudioAD", "ads ShowAlertAd", "ads InitializeChartboost", "ads ShowChatboost");
		Assert.Equal(1, Logged("Leadbolt loadAudioAd YOUR_LEADBOLT_AUDIO_SECTION_ID audio"));
		Assert.Equal(1, Logged("Leadbolt loadAd  display"));
		Assert.Equal(1, Logged("Chartboost cacheInterstitial Default"));
		Assert.Equal(1, Logged("Chartboost showInterstitial Default"));
	}
}
