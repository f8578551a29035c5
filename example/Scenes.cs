/*
 * Builds the five scenes as closures that Engine.Load runs when its index is loaded. Each builder
 * makes its objects through the helpers below and adds every component through Attach, which
 * records it in the shared Attached list. After the builder returns, the wrapper in Scene fills
 * the recorded scripts' still-null fields, so the references are in place before Engine.Load wakes
 * the scene.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build scenes as the editor would load them: 0 SystemStart, 1 Title, 2 Survivor, 3 Occupant,
/// 4 Tutorial. Each object is named for the host's commands and carries the scripts of src/ with
/// the values a scene gives them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The scripts of the scene being built, whose unset labels and objects are made afterwards.
    /// </summary>
    private static readonly List<Component> Attached = new List<Component>();

    /// <summary>
    /// Only registers the builders; none runs until Engine.Load is asked for its index, and
    /// registering an index again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Scene(0, "SystemStart", () =>
        {
            GameObject System = new GameObject("System");
            // SaveManager shares this object because SystemStart.Start fetches it with
            // GetComponent to load the records.
            Attach<SystemStart>(System);
            Attach<SaveManager>(System);
        });
        Scene(1, "Title", () =>
        {
            GameObject Title = new GameObject("Title");
            Attach<TitlePageLanguage>(Title);
            Attach<TitleLanguageAssign>(Title);
            Attach<Rotate>(new GameObject("Logo"));
        });
        Scene(2, "Survivor", () =>
        {
            Stage();
            StageButtons();
            EnemyManager Enemies = Attach<EnemyManager>(new GameObject("EnemyManager"));
            // The prefab is set up once here; its scripts also enter Attached, so their unset
            // fields are filled, and CloneTo copies them shallowly, so every clone shares those
            // filled objects.
            Enemies.Enemy = Enemy(Engine.Prefab("Enemy"), 1, 0);
            Enemies.SpawnTime = 5.0f;
            Enemies.MaxAreaEdge = 200;
            ObstacleManager Obstacles = Attach<ObstacleManager>(new GameObject("ObstacleManager"));
            Obstacles.Lv1Obstacle = Obstacle(Engine.Prefab("Lv1Obstacle"), 1);
            Obstacles.Lv2Obstacle = Obstacle(Engine.Prefab("Lv2Obstacle"), 2);
            Obstacles.Lv3Obstacle = Obstacle(Engine.Prefab("Lv3Obstacle"), 3);
            Obstacles.SpawnTime = 5.0f;
            Obstacles.MaxNumber = 30;
            Obstacles.MaxAreaEdge = 200;
            Attach<WallScript>(new GameObject("Wall")).SpawnTime = 10.0f;
            Items();
        });
        Scene(3, "Occupant", () =>
        {
            Stage();
            StageButtons();
            // Occupant's enemies are scene objects at level 5 with 2 MaxHp, not spawns of a
            // prefab.
            Enemy(new GameObject("Enemy1"), 5, 2);
            Enemy(new GameObject("Enemy2"), 5, 2);
            Helper("Helper1");
            Helper("Helper2");
            Items();
        });
        Scene(4, "Tutorial", () =>
        {
            Stage();
            Button_Tut Buttons = Attach<Button_Tut>(new GameObject("Buttons"));
            Buttons.Canvas = new GameObject("Canvas");
            // The tutorial canvas gets an Animator of its own, where the stages reuse the one on
            // GameEvent.
            Attach<Animator>(Buttons.Canvas);
            Buttons.GameController = new GameObject("GameController");
            Buttons.UpgradeBoard = Hidden("UpgradeBoard");
            StepSystem Steps = Attach<StepSystem>(new GameObject("Steps"));
            Steps.Arrow1 = Hidden("Arrow1");
            Steps.Arrow2 = Hidden("Arrow2");
            Steps.Arrow3 = Hidden("Arrow3");
            Steps.Arrow4 = Hidden("Arrow4");
            Steps.Arrow5 = Hidden("Arrow5");
            Steps.MissionBoard = new GameObject("MissionBoard");
            Steps.FinishBoard = Hidden("FinishBoard");
            Obstacle(new GameObject("Obstacle"), 2);
            Steps.Enemy = Enemy(new GameObject("Enemy"), 1, 1);
            Attach<EnemyControl>(Steps.Enemy);
            // Deactivated after its scripts are attached; Engine.Wake skips inactive objects, so
            // they get no Awake when the scene loads.
            Steps.Enemy.SetActive(false);
            Steps.Item2 = Item("Item2", "FullHp");
            Steps.Item2.SetActive(false);
        });
    }

    /// <summary>
    /// The objects every stage has: the language tables first, so their Start runs before the
    /// others read them, then the player and the game events.
    /// </summary>
    private static void Stage()
    {
        GameObject Language = new GameObject("Language");
        Attach<LanguageManager>(Language);
        Attach<LanguageAssign>(Language);

        // The Player tag is how ButtonScript.Awake finds this object, and layer 9 puts its bullets
        // on the side whose hits HelperHealth ignores.
        GameObject Player = new GameObject("Player") { tag = "Player", layer = 9 };
        PlayerUpgrade Upgrade = Attach<PlayerUpgrade>(Player);
        Upgrade.EvolutionBoard = Hidden("PlayerUpgrade.EvolutionBoard");
        PlayerHealth Health = Attach<PlayerHealth>(Player);
        Health.PlayerUpgrade = Upgrade;
        Health.EHpDisplay = Hidden("PlayerHealth.EHpDisplay");
        // EHpDisplay is already set, so the post-build fill skips it and its Text must be added
        // here.
        Attach<Text>(Health.EHpDisplay);
        Attach<CharacterController>(Player);
        Attach<GunIndex>(Player);
        Attach<ItemTimeDisplay>(Player);
        Attach<BaseBulletAttack>(Player);
        // Engine.Each skips disabled Behaviours, so these get no Start or Update; only the base
        // attack runs until a weapon button swaps them.
        Attach<LaserBulletAttack>(Player).enabled = false;
        Attach<SnipeBulletAttack>(Player).enabled = false;
        Attach<TrackBulletAttack>(Player).enabled = false;

        GameObject GameEvent = new GameObject("GameEvent");
        GameEventManager Events = Attach<GameEventManager>(GameEvent);
        Attach<ObjectCount>(GameEvent);
        Attach<Animator>(GameEvent);
        Events.saveSystem = new GameObject("SaveSystem");
        Attach<SaveManager>(Events.saveSystem);
        Events.Joystick = new GameObject("Joystick");
        Attach<Image>(Events.Joystick);
    }

    /// <summary>
    /// The stages' buttons, whose pop-ups share the GameEvent animator with the game's own.
    /// </summary>
    private static void StageButtons()
    {
        ButtonScript Buttons = Attach<ButtonScript>(new GameObject("Buttons"));
        // Found by name, so StageButtons must follow Stage in the builder; ButtonScript.Awake then
        // takes the Animator attached to GameEvent.
        Buttons.Canvas = GameObject.Find("GameEvent");
        Buttons.GameController = new GameObject("GameController");
        Buttons.UpgradeBoard = Hidden("UpgradeBoard");
    }

    /// <summary>
    /// Layer 8 is the enemy side: HelperHealth subtracts damage only when a bullet's Owner has this
    /// layer.
    /// </summary>
    private static GameObject Enemy(GameObject Enemy, int Level, int MaxHp)
    {
        Enemy.tag = "BasicEnemy";
        Enemy.layer = 8;
        EnemyUpgrade Upgrade = Attach<EnemyUpgrade>(Enemy);
        Upgrade.Level = Level;
        Upgrade.MaxHp = MaxHp;
        Upgrade.HpRepair = 1;
        Upgrade.Defence = 1;
        Attach<EnemyHealth>(Enemy);
        Attach<GunIndex>(Enemy);
        Attach<EnemyMovement>(Enemy);
        return Enemy;
    }

    private static void Helper(string Name)
    {
        GameObject Helper = new GameObject(Name) { tag = "BasicHelper", layer = 9 };
        // HelperHealth.Start copies 300 into CurrectHp; three enemy hits of 100 bring it to 0 and
        // destroy the helper.
        Attach<HelperHealth>(Helper).MaxHp = 300;
        Attach<HelperMovement>(Helper);
        Attach<GunIndex>(Helper);
    }

    private static GameObject Obstacle(GameObject Obstacle, int Level)
    {
        Obstacle.tag = "Obstacle";
        Attach<ObstacleScript>(Obstacle).ObstacleLv = Level;
        return Obstacle;
    }

    private static void Items()
    {
        Item("SpeedUp", "SpeedUp");
        Item("AttackUp", "AttackUp");
        Item("DefenceUp", "DefenceUp");
        Item("FullHp", "FullHp");
    }

    private static GameObject Item(string Name, string Type)
    {
        GameObject Item = new GameObject(Name);
        Attach<ItemScript>(Item).ItemType = Type;
        return Item;
    }

    /// <summary>
    /// Inactive from creation, so Engine.Wake passes over it when the scene loads.
    /// </summary>
    private static GameObject Hidden(string Name)
    {
        GameObject Hidden = new GameObject(Name);
        Hidden.SetActive(false);
        return Hidden;
    }

    /// <summary>
    /// Only components added through here are recorded, so only their fields reach the fill in
    /// Scene; one added directly with AddComponent keeps its nulls.
    /// </summary>
    private static T Attach<T>(GameObject Target) where T : Component
    {
        T Script = Target.AddComponent<T>();
        Attached.Add(Script);
        return Script;
    }

    /// <summary>
    /// Registers a build scene whose unset Text, Slider, Image and GameObject fields each get an
    /// object named Component.Field, so every label can be shown.
    /// </summary>
    private static void Scene(int Index, string Name, Action Build)
    {
        Engine.AddScene(Index, Name, () =>
        {
            // Attached is static, so it is emptied before each build to keep an earlier scene's
            // scripts out of the fill.
            Attached.Clear();
            Build();
            foreach (Component Script in Attached.ToArray())
            {
                // Only public instance fields are considered, so private references such as
                // ButtonScript.Anim stay as their scripts set them.
                foreach (FieldInfo Field in Script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    Type Kind = Field.FieldType;
                    // For example TitleLanguageAssign's seventeen Text fields are all null after
                    // building, so each gets an object such as TitleLanguageAssign.Intro with a
                    // Text, and LanguageUpdate can write to it.
                    if (Field.GetValue(Script) == null && (Kind == typeof(GameObject) || Kind == typeof(Text) || Kind == typeof(Slider) || Kind == typeof(Image)))
                    {
                        GameObject Made = new GameObject(Script.GetType().Name + "." + Field.Name);
                        // GameObject fields take the new object itself; the other three kinds take
                        // the component added to it.
                        Field.SetValue(Script, Kind == typeof(GameObject) ? Made : Made.AddComponent(Kind));
                    }
                }
            }
        });
    }
}
