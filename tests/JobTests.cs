/*
 * Plays whole jobs of the game from a fresh level start: each test calls Start or Begin from Play,
 * feeds command lines such as tap, touch, hit, crash, press, throttle and wait through Do, then
 * asserts on GameManager, UIManager1, PlayerPrefs, objects found by name and the console lines
 * captured in log. Timed behaviour is pinned by waiting just short of a delay, asserting nothing
 * happened yet, then waiting a little more and asserting it did. Play's constructor clears
 * PlayerPrefs, so coins and unlocks start at zero unless a test sets them.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>One test a job of DESIGN.md, played from the start.</summary>
public class JobTests : Play
{
    [Fact]
    public void StartLevel()
    {
        // Start alone leaves the opening dialogs up, so the level is checked in its paused state:
        // time scale 0 and the soldier, child 0 of player, still inactive while the soldier camera
        // and on-foot controls are already set.
        Start(0);
        var soldier = Gm.player.GetChild(0);
        Assert.Equal("Level0", Gm.activeLevel.name);
        Assert.Same(soldier.gameObject, Gm.activePlayer);
        Assert.Equal(-5, soldier.position.z);
        Assert.True(Gm.mainCam.GetComponent<SmoothFollow>().enabled);
        Assert.False(Gm.mainCam.GetComponent<RCC_Camera>().enabled);
        Assert.True(Shown(Gm.controlsCanvas[0]) && Shown(Gm.commonControl));
        Assert.Equal("Briefcase", Gm.activeObjective.name);
        Assert.True(Gm.activeObjective.activeSelf);
        Assert.True(Shown(Ui.startingStoryDialog) && Shown(Ui.helpDailog) && Shown(Ui.missionDailog));
        Assert.Equal("Mission 1: Briefcase, then EnemyBase", Ui.missionText.text);
        Assert.Equal(0, Time.timeScale);
        Assert.False(soldier.gameObject.activeSelf);
        Assert.Contains("ad: native ad hidden", log.ToString());
    }

    [Fact]
    public void BeginPlay()
    {
        // Begin closes the three opening dialogs; the restart tap afterwards checks that the help
        // dialog does not come back.
        Begin(0);
        Assert.False(Shown(Ui.helpDailog) || Shown(Ui.startingStoryDialog) || Shown(Ui.missionDailog));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Gm.GetComponent<Timer>().stop);
        Assert.True(Gm.activePlayer.activeSelf);
        Do("tap RestartGame");
        Assert.False(Shown(Ui.helpDailog));
    }

    [Fact]
    public void TimerRunsOut()
    {
        Begin(0);
        // Waiting MissionTime - 1 and then 1.1 more brackets the time limit: no loss one second
        // early, a loss 0.1 second after it.
        Do("wait " + (GamePlay.MissionTime - 1));
        Assert.False(Shown(Ui.gameLoseDailog));
        Do("wait 1.1");
        Assert.True(Shown(Ui.gameLoseDailog));
    }

    [Fact]
    public void WeaponPickupTurnsWeaponControlsOn()
    {
        // On level 2 the weapon controls start hidden; touching Weapon both shows canvas 0 and
        // moves the objective on to EnemyBase.
        Begin(2);
        Assert.False(Shown(Gm.controlsCanvas[0]));
        Do("touch Weapon");
        Assert.True(Shown(Gm.controlsCanvas[0]));
        Assert.Equal("EnemyBase", Gm.activeObjective.name);
    }

    [Fact]
    public void LastPickupWinsAfterHalfASecond()
    {
        Begin(5);
        // On level 5 the briefcase is the last pickup: the win dialog is still hidden at 0.4
        // seconds and shown at 0.6, so the win lands about half a second after the touch.
        Do("touch Briefcase", "wait 0.4");
        Assert.False(Shown(Ui.gameWinDailog));
        Do("wait 0.2");
        Assert.True(Shown(Ui.gameWinDailog));
    }

    [Fact]
    public void BazookaBought()
    {
        Begin(4);
        Do("touch Bazooka");
        Assert.True(Shown(Ui.buyBazookaDialog));
        // Coins go from 40000 to 10000, a price of 30000, and the unlock completes between 3.9 and
        // 4.1 seconds after the tap.
        PlayerPrefs.SetInt("Coins", 40000);
        Do("tap UnlockBazooka", "wait 3.9");
        Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
        Assert.False(Ui.bazookaUnlocked);
        Do("wait 0.2");
        Assert.True(Ui.bazookaUnlocked);
        Assert.False(Shown(Ui.buyBazookaDialog));
        Assert.Equal("EnemyBase", Gm.activeObjective.name);
        // After a restart and closing the mission dialog, the objective is still EnemyBase.
        Do("tap RestartGame", "tap DeActiveMissionDailog");
        Assert.Equal("EnemyBase", Gm.activeObjective.name);
    }

    [Fact]
    public void ShootingEnemies()
    {
        Begin(0);
        // The briefcase is touched first so the enemy group becomes the objective; one hit leaves
        // Enemy1 at 50 health, and a second kills it and plays the hit effect at its x.
        Do("touch Briefcase", "hit Enemy1");
        var enemy = Find("Enemy1").GetComponent<EnemyController>();
        Assert.Equal(50, enemy.enemyHealth);
        Do("hit Enemy1");
        Assert.True(enemy.GetComponent<Animator>().GetBool("EnemyDead"));
        Assert.Equal(enemy.transform.position.x, Find("HitEffect").transform.position.x);
        Assert.True(Find("HitEffect").GetComponent<ParticleSystem>().isPlaying);
        // The dead enemy is gone after 2 seconds; once the rest of the group is killed, objCount
        // is still 1 at 2.9 seconds and becomes 2 by 3.1.
        Do("wait 2");
        Assert.Null(Find("Enemy1"));
        KillGroup();
        Do("wait 2.9");
        Assert.Equal(1, Gm.objCount);
        Do("wait 0.2");
        Assert.Equal(2, Gm.objCount);
    }

    [Fact]
    public void ShootingCars()
    {
        Begin(0);
        // Two hits blow up the car: one Blast clone, its first child's material becomes Burnt, and
        // it is detached from EnemyBase, which keeps 2 children.
        Do("touch Briefcase", "hit EnemyCar", "hit EnemyCar");
        var car = Find("EnemyCar").transform;
        Assert.Equal(1, Count("Blast(Clone)"));
        Assert.Equal("Burnt", car.GetChild(0).GetComponent<MeshRenderer>().material.name);
        Assert.Null(car.parent);
        Assert.Equal(2, Find("EnemyBase").transform.childCount);
    }

    [Fact]
    public void EnemiesFireAtTheSoldier()
    {
        Begin(0);
        // No enemy bullets fly before the soldier touches Enemy1; the touch fires 2 bullets and
        // also puts Enemy2 in range, turned to face y = 180.
        Do("touch Briefcase", "wait 1");
        Assert.Equal(0, Count("EnemyBullet(Clone)"));
        Do("touch Enemy1");
        Assert.Equal(2, Count("EnemyBullet(Clone)"));
        var enemy = Find("Enemy2");
        Assert.True(enemy.GetComponent<Animator>().GetBool("PlayerInRange"));
        Assert.Equal(180, enemy.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void GroundedEnemy()
    {
        Begin(0);
        var sniper = Find("Sniper").GetComponent<EnemyFireGrounded>();
        // The sniper is given a second before the touch, then shoots one bullet with the Gun sound
        // and stops when the soldier leaves.
        Do("wait 1", "touch Sniper");
        Assert.True(sniper.GetComponent<Animator>().GetBool("Shoot"));
        Assert.Equal(1, Count("EnemyBullet(Clone)"));
        Assert.Contains("sound: Gun", log.ToString());
        Do("leave Sniper");
        Assert.False(sniper.GetComponent<Animator>().GetBool("Shoot"));
        // One ReduceEnemyHealth(60) leaves the slider at 40, and the third call kills: Dead
        // animation, canvas and collider off, one Blast, and the object is removed within 3
        // seconds.
        sniper.ReduceEnemyHealth(60);
        Assert.Equal(40, sniper.healthSlider.value);
        sniper.ReduceEnemyHealth(60);
        sniper.ReduceEnemyHealth(60);
        Assert.True(sniper.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(sniper.mainCanvas.activeSelf || sniper.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(1, Count("Blast(Clone)"));
        Do("wait 3");
        Assert.Null(Find("Sniper"));
    }

    [Fact]
    public void Vehicles()
    {
        Begin(1);
        // Touching the car shows GetInVehicle; pressing it makes the car the active player, moves
        // it to the x of player position 1, hands it to RCC_Camera and shows vehicle controls
        // without the common ones.
        Do("touch Car");
        Assert.NotNull(Find("GetInVehicle"));
        var soldier = Gm.activePlayer;
        var car = Find("Car");
        Do("press GetInVehicle");
        Assert.False(soldier.activeSelf);
        Assert.Same(car, Gm.activePlayer);
        Assert.Equal("Briefcase", Gm.activeObjective.name);
        Assert.Equal(Gm.playerPositions.GetChild(1).position.x, car.transform.position.x);
        Assert.Same(car.GetComponent<RCC_CarControllerV3>(), Gm.mainCam.GetComponent<RCC_Camera>().playerCar);
        Assert.True(Shown(Gm.controlsCanvas[2]) && !Shown(Gm.commonControl));
        Assert.NotNull(Find("GetOutVehicle"));
        // After 0.1 seconds the hidden soldier's Rigidbody is fully frozen; getting out puts the
        // soldier at the x of the car's first child and restores the on-foot camera and controls.
        Do("wait 0.1");
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ
            | RigidbodyConstraints.FreezeRotation, soldier.GetComponent<Rigidbody>().constraints);
        Do("press GetOutVehicle");
        Assert.Same(soldier, Gm.activePlayer);
        Assert.True(soldier.activeSelf);
        Assert.Equal(car.transform.GetChild(0).position.x, soldier.transform.position.x);
        Assert.True(Gm.mainCam.GetComponent<SmoothFollow>().enabled);
        Assert.True(Shown(Gm.controlsCanvas[0]) && Shown(Gm.commonControl));
    }

    /// <summary>
    /// Each row sends a different player into the sea: the plane at throttle 0.5 on level 5, the
    /// soldier on level 0 and the car on level 1; the loss dialog appears between 1.9 and 2.1
    /// seconds after the crash.
    /// </summary>
    [Theory]
    [InlineData(5, "throttle 0.5")]
    [InlineData(0, "wait 0")]
    [InlineData(1, "touch Car", "press GetInVehicle")]
    public void DeathsLoseTheLevel(int level, params string[] before)
    {
        Begin(level);
        Do(before);
        Do("crash Sea", "wait 1.9");
        Assert.False(Shown(Ui.gameLoseDailog));
        Do("wait 0.2");
        Assert.True(Shown(Ui.gameLoseDailog));
    }

    [Fact]
    public void Win()
    {
        // The platform is set before Begin, because Play's constructor resets it to LinuxPlayer
        // for every test.
        Application.platform = RuntimePlatform.Android;
        Begin(0);
        Do("touch Briefcase");
        KillGroup();
        // 3.6 seconds clears the three-second objective advance seen in ShootingEnemies; the win
        // pays 10000 on level 0, unlocks level 1, stops audio source 0 and logs interstitial 3
        // only one second later.
        Do("wait 3.6");
        Assert.True(Shown(Ui.gameWinDailog) && Ui.nextLevelBtn.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Reward : +10000$", Ui.rewardText.text);
        Assert.Contains("sound: Win", log.ToString());
        Assert.False(Ui.stopAudios[0].enabled);
        Assert.DoesNotContain("ad: interstitial 3", log.ToString());
        Do("wait 1");
        Assert.Contains("ad: interstitial 3", log.ToString());
    }

    [Fact]
    public void Lose()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        Begin(0);
        // GameOver(false) is called directly, with no in-game cause; interstitial 4 is logged one
        // second later.
        Gm.GameOver(false);
        Assert.True(Shown(Ui.gameLoseDailog));
        Assert.Contains("sound: Lose", log.ToString());
        Assert.False(Ui.stopAudios[0].enabled);
        Do("wait 1");
        Assert.Contains("ad: interstitial 4", log.ToString());
    }

    [Fact]
    public void PauseAndResume()
    {
        Begin(0);
        // Pausing logs interstitial 2 at once, and waiting past MissionTime while paused does not
        // lose the level.
        Do("tap PauseGame");
        Assert.True(Shown(Ui.pauseDailog));
        Assert.False(Ui.stopAudios[0].enabled);
        Assert.Contains("ad: interstitial 2", log.ToString());
        Do("wait " + (GamePlay.MissionTime + 1));
        Assert.False(Shown(Ui.gameLoseDailog));
        Do("tap ResumeGame");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Ui.stopAudios[0].enabled && !Shown(Ui.pauseDailog));
    }

    [Fact]
    public void RestartNextLevelAndMainMenu()
    {
        Begin(5);
        Do("touch Briefcase", "wait 0.6");
        // Ui is read from GameManager.instance on each use, so the manager that handled the win is
        // kept in won to check its loading dialog after NextLevel, whose screen text names level
        // 6.
        var won = Ui;
        Assert.Contains("level 6", Do("tap NextLevel"));
        Assert.True(Shown(won.LoadingDailog));
        Assert.True(won.LoadingSlider.value > 0);
        Assert.Equal(6, PlayerPrefs.GetInt("CurrentLevel"));
        // The restart loads level 6, the value saved in CurrentLevel, and the MainMenu tap's
        // screen text starts with MainMenu.
        Do("tap DeActiveMissionDailog", "tap RestartGame");
        Assert.Equal(6, Gm.currentLevel);
        Assert.True(Shown(Ui.missionDailog));
        Assert.StartsWith("MainMenu", Do("tap MainMenu"));
    }

    [Fact]
    public void RepairPlane()
    {
        Begin(5);
        Do("tap ShowRepairPlaneDialog");
        PlayerPrefs.SetInt("Coins", 150000);
        // Coins go from 150000 to 50000, a repair price of 100000; the repair and cancel buttons
        // hide at once and repaired turns true between 3.9 and 4.1 seconds.
        Do("tap RepairPlane", "wait 3.9");
        Assert.Equal(50000, PlayerPrefs.GetInt("Coins"));
        Assert.False(Ui.repairBtn.activeSelf || Ui.cancelBtn.activeSelf || Ui.repaired);
        Do("wait 0.2");
        Assert.True(Ui.repaired);
        Assert.False(Shown(Ui.repairPlaneDialog));
    }

    [Fact]
    public void PlaneAsPlayer()
    {
        // Level 5 starts with the plane as player: wheels hidden, plane camera on instead of
        // SmoothFollow, plane controls on canvas 1.
        Start(5);
        Assert.NotNull(Gm.activePlayer.GetComponent<PlaneController>());
        Assert.False(Ui.planeWheels[0].activeSelf || Ui.planeWheels[1].activeSelf);
        Assert.True(Gm.mainCam.GetComponent<PlaneCameraSmoothFollow>().enabled);
        Assert.False(Gm.mainCam.GetComponent<SmoothFollow>().enabled);
        Assert.True(Shown(Gm.controlsCanvas[1]) && Shown(Gm.commonControl));
    }

    [Fact]
    public void ChangeCamTarget()
    {
        Start(0);
        var target = Gm.player.GetChild(0);
        // ChangeCamTarget sets the target and copies its CamStats distance, height and both
        // dampings into SmoothFollow.
        Gm.ChangeCamTarget(target);
        var follow = Gm.mainCam.GetComponent<SmoothFollow>();
        Assert.Same(target, follow.target);
        var stats = target.GetComponent<CamStats>();
        Assert.Equal((stats.distance, stats.height, stats.rotationDamping, stats.heightDamping),
            (follow.distance, follow.height, follow.rotationDamping, follow.heightDamping));
    }

    [Fact]
    public void FxSplash()
    {
        Begin(0);
        var shell = Find("Shell").GetComponent<FxSplash>();
        // Crashing the shell hides its mesh, stops the trail, plays the splash and removes the
        // shell within 2 seconds.
        Do("crash Shell");
        Assert.False(shell.GetComponent<MeshRenderer>().enabled);
        Assert.False(shell.Ps_Trail.isPlaying);
        Assert.True(shell.Ps_Splash.isPlaying);
        Do("wait 2");
        Assert.Null(Find("Shell"));
    }

    [Fact]
    public void DisableShoots()
    {
        Begin(0);
        // One tap deactivates each object listed in disableShoot.
        Do("tap DisableShoots");
        Assert.All(Gm.disableShoot, g => Assert.False(g.activeSelf));
    }
}
