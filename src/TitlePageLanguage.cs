/*
 * Lets the title screen choose among four languages. Prev and Next move LanguageNo within 1 to 4
 * and change only the label. SaveClick writes the choice to SettingFile.txt and applies it.
 * Applying picks one of four parallel string arrays, each with 17 entries in the same order, and
 * passes it to TitleLanguageAssign. Start restores the saved choice, or English when no file
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitlePageLanguage : MonoBehaviour {

    //Language No.
    //English=1
    //ChineseT=2
    //ChineseS=3
    //Japanese=4
    public int LanguageNo;
    /// <summary>
    /// Shows the name of the selected language, which may not yet be saved or applied.
    /// </summary>
    public Text LanguageDisplay;

    public string[] Language = new string[] { "" };

    /// <summary>
    /// Entries are matched by position, so the other arrays must keep this order.
    /// </summary>
    string[] English = new string[] { "Intro.", "About", "Play", "Record", "Setting", "Quit", 
                                    
                                    "We are PrideRa, a new mobile application development team.\n\nPlease support us by rating this app or subscribing our facebook page, if you like this game.\n\nFacebook Page: PelteTo\nEmail: pridera@gmail.com\n\nThis game is licenced and produced by PrideRa.",
                                    
                                    "Back", "Prev.", "Next", "Prev.", "Next", "Save", "Occupant", "Survivor",
                                    
                                    "Cancel","Tutorial"};


    string[] Tchinese = new string[] { "說明", "關於", "開始", "記錄", "設置", "離開", "We are PrideRa, a new mobile application development team.\n\nPlease support us by rating this app or subscribing our facebook page, if you like this game.\n\nFacebook Page: PelteTo\nEmail: pridera@gmail.com\n\nThis game is licenced and produced by PrideRa.", "返回", "上一個", "下一個", "上一頁", "下一頁", "儲存", "佔領者", "倖存者" ,  "取消","教學"};

    string[] Schinese = new string[] { "说明", "关于", "开始", "记录", "设置", "离开", "We are PrideRa, a new mobile application development team.\n\nPlease support us by rating this app or subscribing our facebook page, if you like this game.\n\nFacebook Page: PelteTo\nEmail: pridera@gmail.com\n\nThis game is licenced and produced by PrideRa.", "返回", "上一个", "下一个", "上一页", "下一页", "储存", "占领者", "幸存者" ,  "取消" , "教学"};

    string[] Japanese = new string[] { "説明", "私達", "始める", "レコード", "オプション", "終わる", "We are PrideRa, a new mobile application development team.\n\nPlease support us by rating this app or subscribing our facebook page, if you like this game.\n\nFacebook Page: PelteTo\nEmail: pridera@gmail.com\n\nThis game is licenced and produced by PrideRa.", "戻る", "前", "次", "前", "次のページ", "セーブ", "占有者", "生存者" ,  "キャンセル" , "遊び方"};


	void Start () {

        //Load LanguageNo from SettingFile
        if (System.IO.File.Exists(Application.persistentDataPath + "/SettingFile.txt"))
        {
            // Only the first line is read, and it must hold an integer; otherwise int.Parse throws
            // and Start ends before any labels are set.
            LanguageNo = int.Parse(System.IO.File.ReadAllLines(Application.persistentDataPath + "/SettingFile.txt")[0]);
        }
        else
        {
            LanguageNo = 1; //set default language
        }
        LanguageUpdate();
        SwitchLanguage();
	}

    public void PrevClick()
    {
        // Stops at 1; the label changes, but the strings stay the same until SaveClick.
        if (LanguageNo > 1)
        {
            LanguageNo -= 1;
        }
        SwitchLanguage();
    }

    public void NextClick()
    {
        // Stops at 4; for example, pressing Next at 4 keeps Japanese shown.
        if (LanguageNo < 4)
        {
            LanguageNo += 1;
        }
        SwitchLanguage();
    }

    /// <summary>
    /// Saves LanguageNo as the first line of the settings file, which the title and the stages
    /// read, then relabels the title.
    /// </summary>
    public void SaveClick()
    {
        // Overwrites the whole file with just the number, for example "3".
        System.IO.File.WriteAllText(Application.persistentDataPath + "/SettingFile.txt", LanguageNo.ToString());
        LanguageUpdate();
    }

    void SwitchLanguage()
    {
        switch (LanguageNo)
        {
            case 1: LanguageDisplay.text = "English"; break;
            case 2: LanguageDisplay.text = "繁體"; break;
            case 3: LanguageDisplay.text = "简体"; break;
            case 4: LanguageDisplay.text = "日本語"; break;
            // Any value outside 1 to 4, such as 0 read from the file, shows English.
            default: LanguageDisplay.text = "English"; break;
        }
    }

    public void LanguageUpdate()
    {
        SwitchLanguage();
        switch (LanguageNo)
        {
            case 1: Language = English; break;
            case 2: Language = Tchinese; break;
            case 3: Language = Schinese; break;
            case 4: Language = Japanese; break;
            default: Language = English; break;
        }
        // TitleLanguageAssign must be on this same GameObject, because GetComponent searches only
        // here.
        GetComponent<TitleLanguageAssign>().LanguageUpdate(Language);
    }
}
