/*
 * Pins down the numbers behind the features with the same Play commands: damage after defence,
 * repair timing, how scores and experience are shown, the level limits, the records kept for each
 * difficulty and the two ways the occupant stage is lost. Most tests load scene 3 and set a field
 * or static directly before sending hits and waits, so each case starts from a known value.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the features rest on.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void DefenceTakesFiveAPointOffAHitWithFiveAtLeast()
    {
        Run("load 3");
        PlayerHealth Health = Get<PlayerHealth>("Player");
        Get<PlayerUpgrade>("Player").Defence = 2;
        Run("hit Player BaseBullet 30 Enemy1");
        // Defence 2 takes 10 off a hit: 30 - 10 = 20.
        Assert.Equal(80, Health.CurrectHp);
        Run("hit Player BaseBullet 8 Enemy1");
        // 8 - 10 falls below the least damage, so 5 is taken.
        Assert.Equal(75, Health.CurrectHp);
        Run("hit Player BaseBullet 10 Enemy1");
        Assert.Equal(70, Health.CurrectHp);
        Health.DefenceUp = true;
        Run("hit Player BaseBullet 30 Enemy1");
        // With DefenceUp on, the hit takes nothing.
        Assert.Equal(70, Health.CurrectHp);

        Run("hit Enemy1 BaseBullet 3");
        // Enemies also lose at least 5: a 3-point hit takes 5 off 300.
        Assert.Equal(295, Get<EnemyHealth>("Enemy1").CurrectHp);
    }

    [Fact]
    public void PlayerRepairsEveryTwoAndAHalfSecondsAndFullyAfterAMinute()
    {
        Run("load 3");
        PlayerHealth Health = Get<PlayerHealth>("Player");
        Get<PlayerUpgrade>("Player").HpRepair = 2;
        Run("hit Player BaseBullet 50 Enemy1", "wait 1.6");
        // With HpRepair 2 each repair restores 10. The first comes within 1.6 seconds of the hit,
        // and the next within 2.6 seconds after that.
        Assert.Equal(60, Health.CurrectHp);
        Run("wait 2.6");
        Assert.Equal(70, Health.CurrectHp);

        Get<PlayerUpgrade>("Player").HpRepair = 0;
        Run("hit Player BaseBullet 20 Enemy1", "wait 59.5");
        // With HpRepair 0 nothing is restored for 59.5 seconds, then within one more second the hp
        // is full.
        Assert.Equal(50, Health.CurrectHp);
        Run("wait 1");
        Assert.Equal(100, Health.CurrectHp);
    }

    [Fact]
    public void TargetHealthShowsOnThePlayersHitsForFiveSeconds()
    {
        Run("load 3");
        PlayerHealth Health = Get<PlayerHealth>("Player");
        Run("hit Enemy1 BaseBullet 55 Enemy2", "wait 0.1");
        // A hit from another enemy does not open the target display.
        Assert.False(Health.EHpDisplay.activeSelf);
        Run("hit Enemy1 BaseBullet 55", "wait 4.8");
        Assert.Equal("Target Health: 250/300", Label("PlayerHealth.EHpDisplay"));
        Run("wait 0.4");
        // The display closes between 4.8 and 5.2 seconds after the player's hit.
        Assert.False(Health.EHpDisplay.activeSelf);
    }

    [Theory]
    [InlineData(1000, "Score: 1000")]
    [InlineData(1500, "Score: 1K")]
    [InlineData(2500000, "Score: 2.50M")]
    public void SurvivorScoreIsShownPlainInKOrInM(int Score, string Shown)
    {
        Run("load 2");
        Get<PlayerUpgrade>("Player").Score = Score;
        Run("wait 0.1");
        Assert.Equal(Shown, Label("GameEventManager.Score"));
    }

    [Fact]
    public void LevelsOpenTheBoardShowKAndStopAtSeventy()
    {
        Run("load 3");
        PlayerUpgrade Upgrade = Get<PlayerUpgrade>("Player");
        Upgrade.TakeExperience(13800);
        Run("wait 1");
        Assert.Equal(10, PlayerUpgrade.Level);
        Assert.True(Upgrade.EvolutionBoard.activeSelf);
        // 13800 reaches level 10 with 300 left, shown in thousands against the need of 3000.
        Assert.Equal("Exp: 0.3K /3K", Label("PlayerUpgrade.ExperienceDisplay"));
        Upgrade.UpgradePoints = 0;
        Run("wait 0.1");
        Assert.Null(Find("PlayerUpgrade.UpgradeButton"));

        Run("click Player PlayerRevive");
        // Reviving costs two levels, and the points are set equal to the new level.
        Assert.Equal(8, PlayerUpgrade.Level);
        Assert.Equal(8, Upgrade.UpgradePoints);
        PlayerUpgrade.Level = 70;
        Upgrade.TakeExperience(500);
        Assert.Equal(500, Upgrade.Score);
        // At level 70 experience adds only score.
        Assert.Equal(0, Upgrade.Experience);
    }

    [Fact]
    public void TutorialEnemyHasFixedStats()
    {
        Run("load 4");
        Get<StepSystem>("Steps").Enemy.SetActive(true);
        Run("wait 0.1");
        EnemyUpgrade Upgrade = Get<EnemyUpgrade>("Enemy");
        // However the tutorial enemy is woken, its level, speed and bullet force are fixed.
        Assert.Equal(30, Upgrade.Level);
        Assert.Equal(10, Upgrade.Speed);
        Assert.Equal(10.0f, Upgrade.BulletForce);
    }

    [Theory]
    [InlineData("Easy")]
    [InlineData("Normal")]
    [InlineData("Difficult")]
    public void EachDifficultyKeepsItsOwnFastestTime(string Difficulty)
    {
        int Chosen = Array.IndexOf(new[] { "Easy", "Normal", "Difficult" }, Difficulty);
        GameEventManager.Min_Time_E = GameEventManager.Min_Time = GameEventManager.Min_Time_H = 1.0f;
        Run("load 3", "click Buttons " + Difficulty, "hit Enemy1 BaseBullet 1000", "hit Enemy2 BaseBullet 1000", "wait 3.5");
        float[] Times = { GameEventManager.Min_Time_E, GameEventManager.Min_Time, GameEventManager.Min_Time_H };
        for (int i = 0; i < 3; i++)
        {
            // Every time starts at 1.0, and only the chosen difficulty's record takes the new,
            // longer win time.
            Assert.Equal(i == Chosen, Times[i] > 1.0f);
        }

        Run("load 3", "click Buttons " + Difficulty, "wait 2", "hit Enemy1 BaseBullet 1000", "hit Enemy2 BaseBullet 1000", "wait 3.5");
        // A slower second win with 2 seconds more leaves that record as it was.
        Assert.Equal(Times[Chosen], new[] { GameEventManager.Min_Time_E, GameEventManager.Min_Time, GameEventManager.Min_Time_H }[Chosen]);
    }

    [Fact]
    public void OccupantIsLostByDeathOrWithNoHelperLeft()
    {
        Run("load 3", "wait 2", "hit Player BaseBullet 1000 Enemy1", "wait 0.2");
        // Dying after 2 seconds shows the time used and pauses the game.
        Assert.Equal("Final Time Used: 00:02", Label("GameEventManager.FinalScore"));
        Assert.True(ButtonScript.Pause);

        // Losing both helpers ends the game with the player still alive.
        Run("load 3", "hit Helper1 BaseBullet 1000 Enemy1", "hit Helper2 BaseBullet 1000 Enemy1", "wait 1.1");
        Assert.True(Get<Animator>("GameEvent").GetBool("GameOver"));
    }
}
