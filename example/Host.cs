using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the part of the host that Unity's player does: loads scene 0, runs frames of 0.1 s, and
/// hands on the player's touches and the physics contacts.
/// </summary>
public static class Host
{
    private const float FrameTime = 0.1f;

    /// <summary>
    /// The Animator flags this code sets, shown where they are on.
    /// </summary>
    private static readonly string[] Flags = new string[] { "Continue", "GameOver", "Win" };

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // Scene 0's Start opens the title at the end of the first frame; the second runs the
        // title's Start.
        Engine.Frame(FrameTime);
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Carries out one command: wait SECONDS, load N, click OBJECT METHOD, hit TARGET TAG DAMAGE
    /// [OWNER], touch TARGET OBJECT or show. Returns what it has to say.
    /// </summary>
    public static string Command(string Line)
    {
        string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (Words.Length == 0 ? "" : Words[0])
        {
            case "":
                break;
            case "wait":
                int Frames = (int)Math.Round(float.Parse(Words[1]) / FrameTime);
                for (int i = 0; i < Frames; i++)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            case "load":
                SceneManager.LoadScene(int.Parse(Words[1]));
                Engine.Frame(FrameTime);
                break;
            case "click":
                Find(Words[1]).SendMessage(Words[2]);
                break;
            case "hit":
                GameObject Target = Find(Words[1]);
                int Damage = int.Parse(Words[3]);
                GameObject Owner = Find(Words.Length > 4 ? Words[4] : "Player");
                GameObject Bullet = new GameObject(Words[2]) { tag = Words[2] };
                BaseBullet Shot = Words[2] switch
                {
                    "SnipeBullet" => Bullet.AddComponent<SnipeBullet>(),
                    "Laser" => Bullet.AddComponent<LaserBullet>(),
                    "TrackBullet" => Bullet.AddComponent<TrackBullet>(),
                    _ => Bullet.AddComponent<BaseBullet>(),
                };
                Shot.BulletDamage = Damage;
                Shot.Owner = Owner;
                Engine.Trigger(Target, Bullet);
                GameObject.Destroy(Bullet);
                break;
            case "touch":
                Engine.Trigger(Find(Words[1]), Find(Words[2]));
                break;
            case "show":
                return Show();
            default:
                return "No command " + Words[0];
        }
        return "";
    }

    private static GameObject Find(string Name)
    {
        return GameObject.Find(Name) ?? throw new ArgumentException("No object named " + Name);
    }

    /// <summary>
    /// What a screen would show: each active object, its Text and its Animator flags that are on.
    /// </summary>
    private static string Show()
    {
        StringBuilder Screen = new StringBuilder("Scene: " + Application.loadedLevelName);
        foreach (GameObject Shown in GameObject.FindSceneObjectsOfType(typeof(GameObject)))
        {
            Screen.Append('\n').Append(Shown.name);
            Text Label = Shown.GetComponent<Text>();
            if (Label != null)
            {
                Screen.Append(": ").Append(Label.text.Replace("\n", "\\n"));
            }
            Animator Anim = Shown.GetComponent<Animator>();
            foreach (string Flag in Flags)
            {
                if (Anim != null && Anim.GetBool(Flag))
                {
                    Screen.Append(" [").Append(Flag).Append(']');
                }
            }
        }
        return Screen.ToString();
    }
}
