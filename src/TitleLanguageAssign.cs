using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the title screen's labels from the table TitlePageLanguage picked, one label an entry,
/// each named after its English text.
/// </summary>
public class TitleLanguageAssign : MonoBehaviour
{
    public Text Intro,
       About,
       Play,
       Record,
       Setting,
       Quit,

       AboutText,

       Back,
       Prev,
       Next,
       PrevPage,
       NextPage,
       Save,
       Occupant,
       Survivor,

       Cancel,
       Tutorial;

    public void LanguageUpdate(string[] Language)
    {
        Intro.text = Language[0];
        About.text = Language[1];
        Play.text = Language[2];
        Record.text = Language[3];
        Setting.text = Language[4];
        Quit.text = Language[5];

        AboutText.text = Language[6];

        Back.text = Language[7];
        Prev.text = Language[8];
        Next.text = Language[9];
        PrevPage.text = Language[10];
        NextPage.text = Language[11];
        Save.text = Language[12];
        Occupant.text = Language[13];
        Survivor.text = Language[14];

        Cancel.text = Language[15];
        Tutorial.text = Language[16];
    }
}
