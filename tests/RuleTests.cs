/*
 * Pins the rules the job tests rely on, calling GameManager and UIManager1 directly as well as
 * through command lines: level unlocking, coin rewards per level, objective advance, first result
 * counting, purchases and repairs without coins, the plane crash throttle, container damage, and
 * enemy firing range and rate.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: progress, rewards, objectives, results and enemy fire.</summary>
public class RuleTests : Play
{
    /// <summary>
    /// Finishing level 3 with 3 unlocked raises it to 4; level 1 below an unlock of 3 leaves 3;
    /// level 9 stays 9.
    /// </summary>
    [Theory]
    [InlineData(3, 3, 4)]
    [InlineData(1, 3, 3)]
    [InlineData(9, 9, 9)]
    public void UnlockNextLevelRaisesOnlyOnTheHighestUnlockedLevel(int level, int unlocked, int expected)
    {
        Start(level);
        PlayerPrefs.SetInt("UnlockLevels", unlocked);
        Ui.UnlockNextLevel();
        Assert.Equal(expected, PlayerPrefs.GetInt("UnlockLevels"));
    }

    /// <summary>
    /// Reward per level on top of 5000 coins; the next level button shows only below level 9.
    /// </summary>
    [Theory]
    [InlineData(0, 10000)]
    [InlineData(1, 15000)]
    [InlineData(2, 15000)]
    [InlineData(3, 20000)]
    [InlineData(4, 20000)]
    [InlineData(5, 20000)]
    [InlineData(6, 20000)]
    [InlineData(7, 25000)]
    [InlineData(8, 25000)]
    [InlineData(9, 35000)]
    public void CoinsByLevel(int level, int reward)
    {
        Start(level);
        PlayerPrefs.SetInt("Coins", 5000);
        Gm.GameOver(true);
        Assert.Equal(5000 + reward, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(level < 9, Ui.nextLevelBtn.activeSelf);
    }

    [Fact]
    public void UpdateObjectiveIgnoresCallsWithoutUpdateOnce()
    {
        Begin(0);
        // Without a preceding update-once trigger the call leaves Briefcase active.
        Gm.UpdateObjective();
        Assert.Equal("Briefcase", Gm.activeObjective.name);
    }

    [Fact]
    public void OnlyTheFirstResultCounts()
    {
        Begin(0);
        // The loss comes first, so the later win shows no dialog and pays no coins.
        Gm.GameOver(false);
        Gm.GameOver(true);
        Assert.False(Shown(Ui.gameWinDailog));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void GroupWithAMemberLeftDoesNotAdvance()
    {
        Begin(0);
        // Enemy2 is never hit, so after 4 seconds EnemyBase is still the objective and no win
        // shows.
        Do("touch Briefcase", "hit Enemy1", "hit Enemy1", "hit EnemyCar", "hit EnemyCar", "wait 4");
        Assert.Equal("EnemyBase", Gm.activeObjective.name);
        Assert.False(Shown(Ui.gameWinDailog));
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(9, 0)]
    public void KillsAdvanceTheObjectiveExceptOnLevel9(int level, int objectives)
    {
        Begin(level);
        // A new group named like the active objective gets one enemy, which is reported dead and
        // then detached, so the group is empty when objCount is checked 3.1 seconds later; level 9
        // does not advance.
        var group = new GameObject(Gm.activeObjective.name);
        var enemy = new GameObject("Enemy");
        enemy.transform.SetParent(group.transform);
        Gm.updateSubObjective(enemy);
        enemy.transform.SetParent(null);
        Do("wait 3.1");
        Assert.Equal(objectives, Gm.objCount);
    }

    [Fact]
    public void BazookaUnpaidOrDeclinedLosesTheLevel()
    {
        // Coins are 0 after Begin, so paying fails just as declining does; both lose between 2.4
        // and 4.6 seconds after the answer, and BazookaUpgraded stays 0.
        foreach (var answer in new[] { "UnlockBazooka", "DontUnlockBazooka" })
        {
            Begin(4);
            Do("touch Bazooka", "tap " + answer, "wait 2.4");
            Assert.False(Shown(Ui.gameLoseDailog));
            Do("wait 2.2");
            Assert.True(Shown(Ui.gameLoseDailog));
            Assert.Equal(0, PlayerPrefs.GetInt("BazookaUpgraded"));
        }
    }

    [Fact]
    public void RepairWithTooFewCoinsOrCancelled()
    {
        Begin(5);
        // With 0 coins the repair shows cantRepairTextBox and the dialog closes unrepaired within
        // 2.1 seconds; cancelling closes it at once.
        Do("tap ShowRepairPlaneDialog", "tap RepairPlane");
        Assert.True(Ui.cantRepairTextBox.activeSelf);
        Do("wait 2.1");
        Assert.False(Shown(Ui.repairPlaneDialog) || Ui.repaired);
        Do("tap ShowRepairPlaneDialog", "tap CancelRepairPlane");
        Assert.False(Shown(Ui.repairPlaneDialog));
    }

    [Fact]
    public void PlaneCrashesOnlyAboveHalfThrottle()
    {
        Begin(5);
        // Throttle 0.4 is below the 0.5 with which DeathsLoseTheLevel does lose the plane; here it
        // stays active past 2.1 seconds.
        Do("throttle 0.4", "crash Sea", "wait 2.1");
        Assert.True(Gm.activePlayer.activeSelf);
        Assert.False(Shown(Ui.gameLoseDailog));
    }

    [Fact]
    public void ContainersTakeDamageLikeCars()
    {
        Begin(4);
        // 30000 coins pays the bazooka exactly; two hits on the container detach it and spawn one
        // Blast, as with EnemyCar.
        PlayerPrefs.SetInt("Coins", 30000);
        Do("touch Bazooka", "tap UnlockBazooka", "wait 4.1", "hit Container", "hit Container");
        Assert.Null(Find("Container").transform.parent);
        Assert.Equal(1, Count("Blast(Clone)"));
    }

    [Theory]
    [InlineData(19, true)]
    [InlineData(21, false)]
    public void GroundedEnemyComparesTheSquaredDistance(float distance, bool fires)
    {
        Begin(0);
        var sniper = Find("Sniper").transform.position;
        // The soldier is placed straight behind the sniper along z; the firing range lies between
        // 19 and 21 units.
        Gm.activePlayer.transform.position = sniper - new Vector3(0, 0, distance);
        Do("wait 1.1");
        Assert.Equal(fires, Find("Sniper").GetComponent<Animator>().GetBool("Shoot"));
    }

    [Fact]
    public void EnemiesFireTwoFireRatesApart()
    {
        Begin(0);
        // The touch fires 2 bullets; none more at 0.95 seconds, and the next 2 by 1.05 seconds.
        Do("touch Briefcase", "wait 1", "touch Enemy1");
        Assert.Equal(2, Count("EnemyBullet(Clone)"));
        Do("wait 0.95");
        Assert.Equal(2, Count("EnemyBullet(Clone)"));
        Do("wait 0.1");
        Assert.Equal(4, Count("EnemyBullet(Clone)"));
    }
}
