using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host example afresh and plays it as a player does.
public class GameTests {
	StringWriter log;

	/// <summary>
	/// Console output is redirected before booting, so the boot's own log lines, such as the banner
	/// ad, are captured.
	/// </summary>
	void Start () {
		log = new StringWriter();
		Console.SetOut(log);
		Program.Start();
	}

	static void Do (params string[] commands) {
		foreach (string command in commands)
			Program.Command(command);
	}

	// Reaches level n through the mission screen, with "LevelSel" unlocking it.
	void Level (int n) {
		// LevelSel is set after Start because the boot clears PlayerPrefs. The taps open the
		// mission screen, step n−1 times to the next mission and press start; wait 0.1 then runs
		// five frames in the loaded level. For n = 3 that is two next taps.
		Start();
		PlayerPrefs.SetInt("LevelSel", n);
		Do("click 960 420");
		for (int i = 1; i < n; i++)
			Do("click 1830 540");
		Do("click 1400 870", "wait 0.1");
	}

	int Logged (string text) {
		// Split yields one more piece than there are occurrences: "aXbX" split on X gives three
		// pieces, so the count is 2.
		return log.ToString().Split(text).Length - 1;
	}

	static bool Drew (string what) {
		// An entry is the drawn text followed by its rect, so a match is a whole entry or its text
		// up to the rect: "texture musicOn" does not match "texture musicOnX (...)", and a full
		// rect may be given to check a position.
		return Engine.drawn.Exists(drawn => drawn == what || drawn.StartsWith(what + " ("));
	}

	static GameObject Find (string name) {
		// Unlike GameObject.Find, this also finds inactive objects, so their activeSelf can be
		// checked.
		return Engine.objects.Find(gameObject => gameObject.name == name);
	}

	[Fact]
	public void MainMenuShowsBannerAndButtons () {
		Start();
		Assert.Contains("Ad: banner", log.ToString());
		foreach (string texture in new[] { "splash", "musicOn", "soundOn", "missionBtn", "helpBtn", "more" })
			Assert.True(Drew("texture " + texture), texture);
	}

	[Fact]
	public void MusicIconFlipsMusicOn () {
		Start();
		Do("click 1790 95", "wait 0.02");
		Assert.Equal("True", PlayerPrefs.GetString("Music On"));
		Assert.False(Find("musicOff").activeSelf);
		Assert.True(Drew("texture musicOff"));
		Do("click 1790 95", "wait 0.02");
		Assert.Equal("False", PlayerPrefs.GetString("Music On"));
		Assert.True(Find("musicOff").activeSelf);
		Assert.True(Drew("texture musicOn"));
	}

	[Fact]
	public void SoundIconFlipsSoundStatus () {
		Start();
		// isSoundOff is static and survives reboots, so it is set to a known value first.
		MainMenuUI.isSoundOff = false;
		Do("click 1790 290", "wait 0.02");
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		Assert.True(MainMenuUI.isSoundOff);
		Assert.True(Drew("texture soundOff"));
		Do("click 1790 290", "wait 0.02");
		Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
		Assert.True(Drew("texture soundOn"));
	}

	[Fact]
	public void HelpIsLeftByTheNextTapOrKey () {
		Start();
		Do("click 960 600");
		Assert.True(Drew("texture HelpScreen"));
		Do("click 100 900", "wait 0.02");
		Assert.False(Drew("texture HelpScreen"));
		Assert.True(Drew("texture missionBtn"));
		Do("click 960 600", "key Space", "wait 0.02");
		Assert.False(Drew("texture HelpScreen"));
	}

	[Fact]
	public void MoreOpensTheStorePage () {
		Start();
		Do("click 960 770");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", log.ToString());
	}

	[Fact]
	public void MissionSelectionBrowsesClampedLevelsAndGoesBack () {
		Start();
		Unityads.unityAdShow = false;
		Do("click 960 420");
		Assert.Contains("Ad: interstitial", log.ToString());
		Assert.True(Unityads.unityAdShow);
		Do("click 90 540", "wait 0.02");
		Assert.True(Drew("texture mission1"));
		Do("click 1830 540", "click 1830 540", "click 1830 540", "click 1830 540", "click 1830 540", "wait 0.02");
		Assert.True(Drew("texture mission5"));
		Assert.True(Drew("texture startDisable"));
		Do("click 100 50", "wait 0.02");
		Assert.True(Drew("texture missionBtn"));
	}

	[Fact]
	public void LevelSelUnlocksItsLevelAndTheEarlierOnes () {
		Start();
		PlayerPrefs.SetInt("LevelSel", 3);
		// With LevelSel 3, three next taps reach mission 4, which shows the lock, and start loads
		// nothing; two back taps reach mission 2, which does start. No wait is needed, because the
		// load happens at the end of the tap's mouse-up frame.
		Do("click 960 420", "click 1830 540", "click 1830 540", "click 1830 540", "wait 0.02");
		Assert.True(Drew("texture lock"));
		Do("click 1400 870");
		Assert.Equal(0, Application.loadedLevel);
		Do("click 90 540", "click 90 540", "wait 0.02");
		Assert.False(Drew("texture lock"));
		Do("click 1400 870");
		Assert.Equal(2, Application.loadedLevel);
		Level(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogAndItsButtons () {
		Start();
		Do("key Escape");
		Assert.True(Drew("texture texQuit"));
		Do("key Escape");
		Assert.False(Drew("texture texQuit"));
		Do("key Escape", "click 600 750");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.samplestudio.otherapp&hl=nl", log.ToString());
		Do("click 1580 230", "wait 0.02");
		Assert.False(Drew("texture texQuit"));
		Do("key Escape", "click 1340 750");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PauseMenuShowsThisLevelsTargetsResumesRestartsAndLeaves () {
		Level(3);
		int before = Logged("Ad: interstitial");
		Do("set GameControllerScript.tankDestroyedCount 4", "click 1760 160");
		Assert.Equal(before + 1, Logged("Ad: interstitial"));
		Assert.True(GameControllerScript.isPause);
		Assert.True(Drew("label  Mission Status: \\n\\n  Destroy the enemy tanks  (4 / 20)\\n  Destroy the machine guns  (0 / 7)\\n"));
		Do("click 1160 300");
		Assert.False(GameControllerScript.isPause);
		// Restart reloads level 3 and resets the tank count to 0; the tap at 940 500 goes to the
		// menu.
		Do("click 1760 160", "click 720 300", "wait 0.02");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, GameControllerScript.tankDestroyedCount);
		Do("click 1760 160", "click 940 500", "wait 0.02");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelCompleteAddsXpOnceAndNextSavesLevelSel () {
		Level(1);
		PlayerPrefs.SetInt("XPPoint", 150);
		// Level 1's targets are 9 tanks and 2 machine guns. The stored 150 plus this level's 30
		// gives 180, and after five more frames it is still 180, so the XP is added once.
		Do("set GameControllerScript.xpPoint 30", "set GameControllerScript.tankDestroyedCount 9", "set GameControllerScript.machineGunDestroyedCount 2", "wait 0.1");
		Assert.True(Drew("texture won"));
		Assert.True(Drew("label 180"));
		Assert.False(Drew("texture clockBG"));
		Assert.Equal(180, PlayerPrefs.GetInt("XPPoint"));
		// Next saves LevelSel as the finished level plus one, here 2, and loads it; 580 840
		// restarts and 900 840 leaves for the menu. A higher LevelSel of 4 is not lowered by
		// winning level 1.
		Do("click 1240 840", "wait 0.02");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelSel"));
		Assert.Equal(2, Application.loadedLevel);
		Do("set GameControllerScript.tankDestroyedCount 9", "set GameControllerScript.machineGunDestroyedCount 2", "click 580 840", "wait 0.02");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, GameControllerScript.tankDestroyedCount);
		Do("set GameControllerScript.tankDestroyedCount 9", "set GameControllerScript.machineGunDestroyedCount 2", "click 900 840", "wait 0.02");
		Assert.Equal(0, Application.loadedLevel);
		Level(1);
		PlayerPrefs.SetInt("LevelSel", 4);
		Do("set GameControllerScript.tankDestroyedCount 9", "set GameControllerScript.machineGunDestroyedCount 2", "click 1240 840", "wait 0.02");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelSel"));
	}

	[Fact]
	public void KillTargetsAreExactPerLevel () {
		Level(1);
		// The targets must be met exactly: 10 tanks on level 1 is not a win, and neither are level
		// 1's counts on level 3.
		Do("set GameControllerScript.tankDestroyedCount 10", "set GameControllerScript.machineGunDestroyedCount 2");
		Assert.False(GameControllerScript.gameOver);
		Level(3);
		Do("set GameControllerScript.tankDestroyedCount 9", "set GameControllerScript.machineGunDestroyedCount 2");
		Assert.False(GameControllerScript.gameOver);
		Do("set GameControllerScript.tankDestroyedCount 20", "set GameControllerScript.machineGunDestroyedCount 7");
		Assert.True(Drew("texture won"));
	}

	[Fact]
	public void WinningLevelFourRaisesUnityAdsAndNextGoesToTheMenu () {
		Level(4);
		Unityads.unityAdShow = false;
		Do("set GameControllerScript.tankDestroyedCount 20", "set GameControllerScript.machineGunDestroyedCount 7");
		Assert.True(Unityads.unityAdShow);
		Do("click 1240 840", "wait 0.02");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PlayerDestroyedShowsFailedScreenWithMenuAndRestart () {
		Level(1);
		// Ten bullets at 10 health each take the 100 to 0. Restart clears isPlayerDestroyed, and
		// Menu shows one interstitial.
		for (int i = 0; i < 10; i++)
			Do("touch EnemyBullet");
		Assert.True(Drew("texture failed"));
		Assert.False(Drew("texture pause"));
		Do("click 1120 840", "wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(EnemyBulletCollision.isPlayerDestroyed);
		for (int i = 0; i < 10; i++)
			Do("touch EnemyBullet");
		int before = Logged("Ad: interstitial");
		Do("click 680 840", "wait 0.02");
		Assert.Equal(before + 1, Logged("Ad: interstitial"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MachineGunFiresAlongMinusRightAtMostOncePerFireRate () {
		Level(1);
		// Holding fires at once. The clone moves at 9000 along minus right, which with identity
		// rotation is −9000 on x, starting from gunPosition's z of 3, with its particle at z 3.5.
		// The particle is gone within 0.2 s and the bullet within 0.5 s; about a second of holding
		// makes four bullets, and none come after release.
		Do("hold LeftCommand");
		Rigidbody bullet = Find("bullet(Clone)").rigidbody;
		Assert.Equal(-9000, bullet.velocity.x);
		Assert.Equal(3, bullet.transform.position.z);
		Assert.Equal(3.5f, Find("machineGunParticle(Clone)").transform.position.z);
		Do("wait 0.2");
		Assert.Null(Find("machineGunParticle(Clone)"));
		Assert.Equal(1, Logged("Instantiate bullet"));
		Do("wait 0.3");
		Assert.DoesNotContain(bullet.gameObject, Engine.objects);
		Do("wait 0.5");
		Assert.Equal(4, Logged("Instantiate bullet"));
		Do("release LeftCommand", "wait 1");
		Assert.Equal(4, Logged("Instantiate bullet"));
	}

	[Fact]
	public void DroneIsUsedOncePerLevelAndHidesTheHealthBar () {
		Level(1);
		// 1800 610 is the drone button: it swaps the cameras and hides both the health bar and the
		// button. Restarting through the pause menu brings them back, so the drone can be used
		// once per level load.
		Do("click 1800 610", "wait 0.02");
		Assert.True(Find("DroneCamera").activeSelf);
		Assert.False(Find("DefaultCamera").activeSelf);
		Assert.True(GunScript.isDroneActive && GunScript.isDroneView && GunScript.isDroneButtonActive);
		Assert.False(Drew("texture clockFG"));
		Assert.False(Drew("texture dronebtn"));
		Do("click 1760 160", "click 720 300", "wait 0.02");
		Assert.True(Drew("texture dronebtn"));
		Assert.True(Drew("texture clockFG"));
	}

	[Fact]
	public void HealthBarFollowsMaxHealthAndHidesWhilePaused () {
		Level(1);
		// The rect is (x, y, width, height): at 100 health the width is 520.3, and one bullet of
		// 10 health takes 52 off it.
		Assert.True(Drew("texture clockFG (120, 104, 520.3, -48)"));
		Do("touch EnemyBullet");
		Assert.True(Drew("texture clockFG (120, 104, 468.3, -48)"));
		Do("click 1760 160");
		Assert.False(Drew("texture clockBG"));
	}

	[Fact]
	public void PickupsRefillAndOnlyFenchIsSolid () {
		Level(1);
		FirstPersonControl.maxFuel = 35;
		// The touches run in order. OilDrum refills 35 to 100, AmmoPickup leaves cannonRocket at
		// 90, the bullet takes health to 90 and PowerPickup brings it back to 100. Each pickup
		// object is gone once its frame ends; the Fench's collider stays solid, while a Rock's
		// becomes a trigger.
		Do("touch OilDrum", "touch AmmoPickup", "touch EnemyBullet", "touch PowerPickup", "touch Fench");
		Assert.Equal(100, FirstPersonControl.maxFuel);
		Assert.Equal(90, GameControllerScript.cannonRocket);
		Assert.Equal(100, GameControllerScript.maxHealth);
		Assert.Null(Find("OilDrum"));
		Assert.Null(Find("AmmoPickup"));
		Assert.Null(Find("PowerPickup"));
		Assert.False(Find("Fench").collider.isTrigger);
		Do("touch Rock");
		Assert.True(Find("Rock").collider.isTrigger);
	}

	[Fact]
	public void EnemyBulletsLowerHealthUntilThePlayerIsDestroyed () {
		Level(1);
		// Nine bullets leave 10 health, which is not yet destroyed; the tenth reaches 0. Each
		// bullet object is destroyed by the end of its touch's frame.
		for (int i = 0; i < 9; i++)
			Do("touch EnemyBullet");
		Assert.True(GameControllerScript.isHealthFall);
		Assert.Equal(10, GameControllerScript.maxHealth);
		Assert.Null(Find("EnemyBullet"));
		Assert.False(EnemyBulletCollision.isPlayerDestroyed);
		Do("touch EnemyBullet");
		Assert.True(EnemyBulletCollision.isPlayerDestroyed);
	}

	[Fact]
	public void CannonShellSpeedsUpAlongItsForwardAxis () {
		Level(1);
		Rigidbody shell = Find("cannonShell").rigidbody;
		// 0.1 s is five frames; each adds bulletspeed 50 along z, so 250 in all, and nothing along
		// x.
		float speed = shell.velocity.z;
		Do("wait 0.1");
		Assert.Equal(speed + 5 * 50, shell.velocity.z);
		Assert.Equal(0, shell.velocity.x);
	}
}
