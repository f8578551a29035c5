/*
 * Drives the game through the inherited Play helpers: each test begins with a freshly started host
 * in its own data folder, sends command lines such as load, wait, click, hit and touch, then reads
 * state back through named scene objects, component fields and the game's statics. The base
 * constructor has already called Host.Start, so the title is loaded when a test body starts. Some
 * tests call Host.Start again partway through to show that what was saved to the folder is read
 * back on a new start. Statics such as ButtonScript.Pause and PlayerUpgrade.Level are set directly
 * between commands to force a state.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each thing the game offers a player or a caller, through the example's
/// scenes.
/// </summary>
public class FeatureTests : Play
{
    [Fact]
    public void StartUpLoadsTheRecordsAndOpensTheTitle()
    {
        Assert.Equal("Title", Application.loadedLevelName);
        // With an empty data folder, all four new-game flags read true after start-up.
        Assert.True(SystemStart.SurNewGame && SystemStart.OccNewGame && SystemStart.OccNewGame_E && SystemStart.OccNewGame_H);
        // The score and the survivor flag are set before saving and the score is zeroed
        // afterwards, so the 4200 seen after the restart can only come from the saved record.
        PlayerUpgrade.HighestScore = 4200;
        SystemStart.SurNewGame = false;
        new GameObject("Saver").AddComponent<SaveManager>().SaveData();
        PlayerUpgrade.HighestScore = 0;

        Host.Start();

        Assert.Equal(4200, PlayerUpgrade.HighestScore);
        Assert.False(SystemStart.SurNewGame);
        // Only the survivor flag was changed before saving, so the occupant flag still reads true.
        Assert.True(SystemStart.OccNewGame);
    }

    [Fact]
    public void TitleLanguageIsPickedSavedAndRelabelsTheTitle()
    {
        Assert.Equal("English", Label("TitlePageLanguage.LanguageDisplay"));
        // Stepping back from English leaves it shown, so the picker does not wrap below the start
        // of its list.
        Run("click Title PrevClick");
        Assert.Equal("English", Label("TitlePageLanguage.LanguageDisplay"));
        Run("click Title NextClick", "click Title NextClick", "click Title NextClick", "click Title NextClick");
        Assert.Equal("日本語", Label("TitlePageLanguage.LanguageDisplay"));
        // The title's own labels keep their old text until the choice is saved.
        Assert.Equal("Play", Label("TitleLanguageAssign.Play"));

        Run("click Title SaveClick");

        Assert.Equal("始める", Label("TitleLanguageAssign.Play"));
        // Saving writes the index that was reached as the first line of SettingFile.txt; four
        // steps from English give 4.
        Assert.Equal("4", File.ReadAllLines(Folder + "/SettingFile.txt")[0]);
        // On a new start the picker opens on the saved language.
        Host.Start();
        Assert.Equal("日本語", Label("TitlePageLanguage.LanguageDisplay"));
    }

    [Fact]
    public void EachStageIsLabelledInTheSavedLanguage()
    {
        // Writing 3 as the saved language before any stage loads shows that each stage reads the
        // setting when it loads.
        File.WriteAllText(Folder + "/SettingFile.txt", "3");

        Run("load 3");
        Assert.Equal("简单", Label("LanguageAssign.Easy"));
        Assert.Equal("任务目标：消灭所有敌人", Label("LanguageAssign.Objective"));
        Run("load 2");
        Assert.Equal("任务目标：缔造新纪录", Label("LanguageAssign.Objective"));
        // A label a stage has but does not use reads empty, so no text carries over from the scene
        // loaded before.
        Assert.Equal("", Label("LanguageAssign.Easy"));
        Run("load 4");
        Assert.Equal("离开", Label("LanguageAssign.Finish"));
        Assert.Equal("", Label("LanguageAssign.Objective"));
    }

    [Fact]
    public void TutorialWalksFromTheObstacleToTheFinishBoard()
    {
        Run("load 4", "wait 0.5");
        Assert.NotNull(Find("Arrow1"));
        // A single 40-point hit empties the obstacle's 40 hp and takes the tutorial to step 2.
        Run("hit Obstacle BaseBullet 40", "wait 1");
        Assert.Equal(2, StepSystem.step);
        Assert.NotNull(Find("Arrow3"));
        // Opening the upgrade board and buying attack three times takes the tutorial to step 4.
        Run("click Buttons Upgrade", "click Buttons AddAttack", "click Buttons AddAttack", "click Buttons AddAttack", "wait 0.5");
        Assert.Equal(4, StepSystem.step);
        Run("click Buttons ResumeGame", "wait 1");
        Assert.NotNull(Find("Enemy"));
        // A 500-point hit kills the tutorial enemy; the three-second wait covers the delay before
        // step 6.
        Run("hit Enemy BaseBullet 500", "wait 3");
        Assert.Equal(6, StepSystem.step);
        // Touching Item2 raises the player to level 10 and moves the tutorial on to step 7.
        Run("touch Item2 Player", "wait 1");
        Assert.Equal(10, PlayerUpgrade.Level);
        Assert.Equal(7, StepSystem.step);
        // Choosing Laser and resuming ends the tutorial at step 10, and the finish board replaces
        // the mission board.
        Run("click Buttons Upgrade", "click Buttons Laser", "click Buttons ResumeGame", "wait 0.5");

        Assert.Equal(10, StepSystem.step);
        Assert.NotNull(Find("FinishBoard"));
        Assert.Null(Find("MissionBoard"));
        Assert.Equal("Congratulation! This is the end of the tutorial.", Label("StepSystem.FinishText"));
        Run("click Buttons Finish");
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void TutorialButtonsActOnlyAtTheirSteps()
    {
        // Before their steps come up these buttons have no effect: the board stays closed, Attack
        // stays 0 and the base gun stays enabled.
        Run("load 4", "click Buttons Upgrade", "click Buttons AddAttack", "click Buttons Laser");
        Assert.Null(Find("UpgradeBoard"));
        Assert.Equal(0, Get<PlayerUpgrade>("Player").Attack);
        Assert.True(Get<BaseBulletAttack>("Player").enabled);

        // Pausing works at any step, and here it is read through ButtonScript.Pause.
        Run("click Buttons PauseGame", "wait 0.1");
        Assert.NotNull(Find("GameController"));
        Assert.True(ButtonScript.Pause);
        Run("click Buttons ResumeGame", "click Buttons Continue", "click Buttons Replay");
        Assert.Null(Find("GameController"));
        // After resuming, the pause state is read from Button_Tut.Pause, and Replay reloads the
        // tutorial itself.
        Assert.False(Button_Tut.Pause);
        Assert.True(Get<Animator>("Canvas").GetBool("Continue"));
        Assert.Equal("Tutorial", Application.loadedLevelName);
        Run("click Buttons EndGame");
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void PlayerTakesEnemyHitsDiesAndRevives()
    {
        Run("load 3");
        PlayerHealth Health = Get<PlayerHealth>("Player");
        // Only the hit credited to Enemy1 counts; the hit with no source changes nothing, so 100 -
        // 30 = 70.
        Run("hit Player BaseBullet 30 Enemy1", "hit Player BaseBullet 30");
        Assert.Equal(70, Health.CurrectHp);

        Run("hit Player BaseBullet 1000 Enemy1", "wait 0.1");
        Assert.True(Health.Die);
        // Reviving clears the death and restores the full 100 hp.
        Run("click Player PlayerRevive");
        Assert.False(Health.Die);
        Assert.Equal(100, Health.CurrectHp);
    }

    [Fact]
    public void PlayerLevelsUpOneLevelAFrame()
    {
        Run("load 3");
        PlayerUpgrade Upgrade = Get<PlayerUpgrade>("Player");
        // The score rises at once, while the experience is turned into levels over later frames.
        Upgrade.TakeExperience(1000);
        Assert.Equal(1000, Upgrade.Score);

        Run("wait 0.1");
        Assert.Equal(2, PlayerUpgrade.Level);
        // By the first check one level has been taken, using 300: 1000 - 300 = 700 is left.
        Assert.Equal(700, Upgrade.Experience);
        Run("wait 0.2");
        Assert.Equal(3, PlayerUpgrade.Level);
        // The second level uses 600 more, so 700 - 600 = 100 is shown against the next need of
        // 900.
        Assert.Equal(3, Upgrade.UpgradePoints);
        Assert.Equal("Exp: 100/900", Label("PlayerUpgrade.ExperienceDisplay"));
        Assert.Equal("Level: 3", Label("PlayerUpgrade.LevelDisplay"));
        Assert.NotNull(Find("PlayerUpgrade.UpgradeButton"));
    }

    [Fact]
    public void EnemyTakesPlayerHitsOfEveryKindRepairsAndDies()
    {
        Run("load 3");
        EnemyHealth Health = Get<EnemyHealth>("Enemy1");
        // Each 55-point hit takes 50 off the enemy's 300 hp, whatever the player's bullet kind,
        // and the hit credited to Enemy2 does nothing: 300 - 4 × 50 = 100.
        Run("hit Enemy1 BaseBullet 55", "hit Enemy1 SnipeBullet 55", "hit Enemy1 Laser 55", "hit Enemy1 TrackBullet 55", "hit Enemy1 BaseBullet 55 Enemy2");
        Assert.Equal(100, Health.CurrectHp);
        Run("wait 1.6");
        // After 1.6 seconds the enemy has repaired 5.
        Assert.Equal(105, Health.CurrectHp);

        // The killing hit gives the player 2500 at once, and the enemy is gone only after a delay.
        Run("hit Enemy1 BaseBullet 200");
        Assert.Equal(2500, Get<PlayerUpgrade>("Player").Score);
        Run("wait 2.1");
        Assert.Null(Find("Enemy1"));
    }

    [Fact]
    public void ObstacleGivesItsScoreToTheLastHit()
    {
        Run("load 4");
        ObstacleScript Obstacle = Get<ObstacleScript>("Obstacle");
        Assert.Equal(40, Obstacle.MaxHp);
        // Three hits of 10 leave 10 of the 40 hp and give no score.
        Run("hit Obstacle BaseBullet 10", "hit Obstacle SnipeBullet 10", "hit Obstacle Laser 10");
        Assert.Equal(10, Obstacle.CurrentHp);
        Assert.Equal(0, Get<PlayerUpgrade>("Player").Score);

        // Score is given only by the hit that empties the hp, here a TrackBullet.
        Run("hit Obstacle TrackBullet 10", "wait 0.1");
        Assert.Equal(1200, Get<PlayerUpgrade>("Player").Score);
        Assert.Null(Find("Obstacle"));
    }

    [Fact]
    public void SpawnersFollowTheirTimesCapsLevelsAndPause()
    {
        Run("load 2");
        Get<ObstacleManager>("ObstacleManager").MaxNumber = 4;
        // MaxNumber is lowered before the first spawn; after 5.5 seconds there is one enemy, three
        // obstacles and a wall.
        Run("wait 5.5");
        Assert.Single(GameObject.FindGameObjectsWithTag("BasicEnemy"));
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Obstacle").Length);
        Assert.NotNull(Find("WallScript.Wall"));
        PlayerUpgrade.Level = 25;
        Run("wait 5");
        // An enemy spawned after the level is set takes the player's level, 25.
        Assert.Equal(25, GameObject.FindGameObjectsWithTag("BasicEnemy")[1].GetComponent<EnemyUpgrade>().Level);
        Assert.Null(Find("WallScript.Wall"));
        Run("wait 5");
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Obstacle").Length);

        ButtonScript.Pause = true;
        // While paused no enemy spawns, and the count stays at 3 across five seconds.
        Run("wait 5");
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("BasicEnemy").Length);
        ButtonScript.Pause = false;
        PlayerUpgrade.Level = 50;
        Get<ObstacleManager>("ObstacleManager").MaxNumber = 30;
        Run("wait 5");
        // After resuming one more enemy appears, while the obstacle count stays at 6 even with
        // MaxNumber raised to 30.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("BasicEnemy").Length);
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Obstacle").Length);
    }

    [Fact]
    public void ItemsBoostTheirTakerFor20Seconds()
    {
        Run("load 3");
        // Enemy1 already has the defence boost, so its touch is refused and that item stays at
        // height 0.
        Get<EnemyHealth>("Enemy1").DefenceUp = true;
        Run("touch SpeedUp Player", "touch AttackUp Helper1", "touch DefenceUp Enemy1", "touch FullHp Player", "wait 0.1");
        Assert.True(Get<CharacterController>("Player").SpeedUp);
        Assert.True(Get<GunIndex>("Helper1").AttackUp);
        // A taken item is moved to y -1000 rather than removed, and it is only gone once its 20
        // seconds are over.
        Assert.Equal(-1000.0f, Get<ItemScript>("SpeedUp").transform.position.y);
        Assert.Equal(0.0f, Get<ItemScript>("DefenceUp").transform.position.y);
        // The player is still at full hp, so FullHp is refused and stays.
        Assert.NotNull(Find("FullHp"));
        Run("touch DefenceUp Player", "wait 0.1");
        // Each boost the player holds gets a line with its seconds left.
        Assert.Equal("Defence Up: 20\nSpeed Up: 20\n", Label("ItemTimeDisplay.ItemTime"));

        Run("wait 20");
        Assert.False(Get<CharacterController>("Player").SpeedUp);
        Assert.False(Get<GunIndex>("Helper1").AttackUp);
        Assert.False(Get<PlayerHealth>("Player").DefenceUp);
        Assert.Null(Find("SpeedUp"));
        Get<PlayerHealth>("Player").CurrectHp = 50;
        // Once the player is hurt, FullHp restores 100 and is removed.
        Run("touch FullHp Player", "wait 0.1");
        Assert.Equal(100, Get<PlayerHealth>("Player").CurrectHp);
        Assert.Null(Find("FullHp"));
    }

    [Fact]
    public void SurvivorDeathShowsTheExactScoreAndSavesTheHighest()
    {
        Run("load 2");
        Get<PlayerUpgrade>("Player").TakeExperience(2500000);
        // The wait lets the first enemy spawn, so the killing hit can be credited to a clone; a
        // hit with no source does not count.
        Run("wait 5.5");
        Assert.Equal("Score: 2.50M", Label("GameEventManager.Score"));
        Run("hit Player BaseBullet 1000 Enemy(Clone)", "wait 0.2");

        Assert.True(Get<Animator>("GameEvent").GetBool("GameOver"));
        // In play the score is shortened to 2.50M, while the game-over labels give the exact
        // number.
        Assert.Equal("Score: 2500000", Label("GameEventManager.Score"));
        Assert.Equal("Final Score: 2500000", Label("GameEventManager.FinalScore"));
        PlayerUpgrade.HighestScore = 0;
        Host.Start();
        // The highest score is saved on death and read back on a new start, and the next game over
        // shows it as the record.
        Assert.Equal(2500000, PlayerUpgrade.HighestScore);
        Run("load 2", "wait 5.5", "hit Player BaseBullet 1000 Enemy(Clone)", "wait 0.2");
        Assert.Equal("Highest Score: 2500000", Label("GameEventManager.Record"));
    }

    [Fact]
    public void OccupantWinSavesTheFastestTime()
    {
        Run("load 3", "click Buttons Normal", "wait 3");
        // In the occupant stage the score label shows the time in use as minutes and seconds.
        Assert.Equal("00:03", Label("GameEventManager.Score"));
        Run("hit Enemy1 BaseBullet 1000", "hit Enemy2 BaseBullet 1000", "wait 3.5");

        Assert.True(Get<Animator>("GameEvent").GetBool("Win"));
        // Normal keeps its fastest time in Min_Time; killing both enemies wins, and the win is
        // recorded after more than 3 seconds.
        Assert.True(GameEventManager.Min_Time > 3.0f);
        Assert.Equal("Shortest Time: 00:0" + (int)GameEventManager.Min_Time, Label("GameEventManager.Record"));
        float Saved = GameEventManager.Min_Time;
        GameEventManager.Min_Time = 0.0f;
        Host.Start();
        // The time is saved and read back on a new start, and the occupant's new-game flag is now
        // false.
        Assert.Equal(Saved, GameEventManager.Min_Time);
        Assert.False(SystemStart.OccNewGame);
    }

    [Fact]
    public void CountsShowEverySecondAndHoldWhilePaused()
    {
        Run("load 3", "wait 1");
        Assert.Equal("Enemy No: 2", Label("ObjectCount.EnemyCount"));
        Assert.Equal("Helper No: 2", Label("ObjectCount.HelperCount"));
        ButtonScript.Pause = true;
        Run("hit Helper1 BaseBullet 1000 Enemy1", "wait 2");
        // While paused the label keeps showing the old count although Helper1 is dead.
        Assert.Equal("Helper No: 2", Label("ObjectCount.HelperCount"));
        ButtonScript.Pause = false;
        Run("wait 1");
        // The label catches up within a second after the game resumes.
        Assert.Equal("Helper No: 1", Label("ObjectCount.HelperCount"));
    }

    [Fact]
    public void HelperTakesEnemyHitsAndGoesAtZero()
    {
        Run("load 3");
        HelperHealth Health = Get<HelperHealth>("Helper1");
        Run("hit Helper1 SnipeBullet 100 Enemy1", "hit Helper1 BaseBullet 100");
        // Only the hit credited to Enemy1 counts, leaving 200.
        Assert.Equal(200, Health.CurrectHp);
        Health.DefenceUp = true;
        Run("hit Helper1 BaseBullet 100 Enemy1");
        // With DefenceUp on, a 100-point hit takes nothing.
        Assert.Equal(200, Health.CurrectHp);
        Health.DefenceUp = false;
        Run("hit Helper1 Laser 200 Enemy1", "wait 0.1");
        Assert.Null(Find("Helper1"));
    }

    [Fact]
    public void JoystickIsUntouchableWhilePaused()
    {
        Run("load 2");
        Assert.True(Get<UnityEngine.UI.Image>("Joystick").raycastTarget);
        ButtonScript.Pause = true;
        Run("wait 0.1");
        // The pause takes effect within one wait, and the joystick stops taking touches.
        Assert.False(Get<UnityEngine.UI.Image>("Joystick").raycastTarget);
    }

    [Fact]
    public void LayerSeachFindsEachSide()
    {
        // On the title layer 8 has no objects, and the result is null rather than an empty array.
        Assert.Null(SharedFunction.LayerSeach(8));
        Run("load 3");
        Assert.Equal(2, SharedFunction.LayerSeach(8).Length);
        Assert.Equal(3, SharedFunction.LayerSeach(9).Length);
        Assert.Null(SharedFunction.LayerSeach(7));
    }

    [Fact]
    public void StageButtonsBuyStatsPauseEvolveAndReplay()
    {
        Run("load 2", "click Buttons Upgrade");
        Assert.True(ButtonScript.Pause);
        PlayerUpgrade Upgrade = Get<PlayerUpgrade>("Player");
        Upgrade.UpgradePoints = 12;
        // Eleven clicks with 12 points reach Defence 10 and leave 2, so the eleventh click neither
        // buys nor costs a point.
        Run(Enumerable.Repeat("click Buttons AddDefence", 11).ToArray());
        Run("wait 0.1");
        Assert.Equal("Defence: 10", Label("PlayerUpgrade.DefenceDisplay"));
        Assert.Equal(2, Upgrade.UpgradePoints);
        Run("click Buttons ResumeGame");
        Assert.Null(Find("UpgradeBoard"));
        Assert.False(ButtonScript.Pause);
        Run("click Buttons PauseGame");
        Assert.NotNull(Find("GameController"));
        Assert.True(ButtonScript.Pause);
        Run("click Buttons ResumeGame");
        Assert.Null(Find("GameController"));

        // 13500 experience is enough for level 10, which opens the evolution board.
        Upgrade.TakeExperience(13500);
        Run("wait 1", "click Buttons Track");
        Assert.False(Upgrade.EvolutionBoard.activeSelf);
        // Choosing Track hides the board and swaps the base gun for the tracking one.
        Assert.True(Get<TrackBulletAttack>("Player").enabled);
        Assert.False(Get<BaseBulletAttack>("Player").enabled);

        Run("wait 5", "hit Player BaseBullet 1000 Enemy(Clone)", "wait 0.2", "click Buttons Continue");
        Assert.True(Get<Animator>("GameEvent").GetBool("Continue"));
        GameObject Player = Find("Player");
        Run("click Buttons Replay");
        Assert.Equal("Survivor", Application.loadedLevelName);
        // Replay loads a new Player object and turns the pause off.
        Assert.NotSame(Player, Find("Player"));
        Assert.False(ButtonScript.Pause);
        Run("click Buttons EndGame");
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void LogoTurnsThreeDegreesAFrame()
    {
        float Before = Find("Logo").transform.eulerAngles.y;
        Run("wait 0.2");
        // Two tenths of a second turn the logo by 6 degrees.
        Assert.Equal(Before + 6.0f, Find("Logo").transform.eulerAngles.y);
    }
}
