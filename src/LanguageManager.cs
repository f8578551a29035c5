/*
 * Holds the UI and tutorial text for four languages as parallel string arrays and publishes the
 * chosen pair through the static Language and Tut_Language fields, which other scripts index into.
 * Start reads the language number from the first line of a settings file, falling back to 1.
 * LanguageUpdate then swaps the static arrays and hands the main one to the LanguageAssign on the
 * same object.
 */
using UnityEngine;
using System.IO;

public class LanguageManager : MonoBehaviour 
{
	/// <summary>
	/// 1 is English, 2 Traditional Chinese, 3 Simplified Chinese and 4 Japanese; any other value
	/// falls back to English.
	/// </summary>
	public int LanguageNo;

					//		ObjectCount.cs				ScoreAndTime.cs		
	public string[] English = new string[] {"Enemy No: ", "Helper No: ", "Score: ",		//0,1,2
											"Level: ", "Hp: ", "Exp: ",					//3,4,5
											"Follow", "Auto", "Target Health: ", //6,7,8
											"Enemy", "Obstacle", "Speed Up: ", "Attack Up: ", //9,10,11,12
											"Defence Up: ", "Hp Repair: ", "Max Hp: ", "Defence: ", "Attack: ",//13,14,15,16,17
											"Attack Range: ", "Attack Reload: ", "Speed: ",	"Upgrade point: ",//18,19,20,21
											"Resume Game", "Evolution: ", "Track", "Laser", "Snipe", //22,23,24,25,26,
											"Resume", "Quit", "Game Over!", "Congrats!", "Oh No!!!", //27,28,29,30,31
											"Final Time Used: ", "Final Score: ", "Replay", "Continue", "Upgrade", //32,33,34,35,36
											"Highest Score: ", "Shortest Time: ", "Easy", "Normal", "Difficult", //37,38,39,40,41
											"Objective: Break the record", "Objective: Destroy all the enemies", "Watch Ads", "Watch a ads to continue with a bonus level!!"};//42,43,44,45
	/// <summary>
	/// Traditional Chinese text, in the same order as English. Scripts read entries by fixed index,
	/// such as 0 and 1 for the enemy and helper counts, so every language array must keep the same
	/// order and length.
	/// </summary>
	public string[] Tchinese = new string[] {"敵方數量﹕", "我方數量﹕", "分數﹕",
											"等級﹕", "生命值", "經驗值",
											"跟隨", "自動", "目標生命﹕",
											"敵人", "障礙物", "速度上升﹕", "攻擊加強﹕",
											"防禦加強﹕", "生命回復﹕", "最大生命﹕", "防禦﹕", "攻擊﹕",
											"攻擊距離﹕", "攻擊速度﹕", "移動速度﹕", "技能點﹕",
											"返回遊戲", "機體升級﹕", "追蹤彈", "激光", "狙擊", 
											"返回", "離開", "遊戲結束﹗", "恭喜﹗", "大件事﹗﹗﹗", 
											"總時間﹕", "總得分﹕", "重新開始", "繼續遊戲", "升級", 
											"最高得分﹕", "最短時間﹕", "簡單", "正常", "困難",
											"任務目標：締造新紀錄", "任務目標：消滅所有敵人", "看廣告", "看廣告,並升級一等級！！"};
	/// <summary>
	/// Simplified Chinese text, in the same order as English.
	/// </summary>
	public string[] Schinese = new string[] {"敌方数量﹕", "我方数量﹕", "分数﹕",						
											"等级﹕", "生命值", "经验值",		
											"跟随", "自动", "目标生命﹕",
											"敌人", "障碍物", "速度上升﹕", "攻击加强﹕",
											"防御加强﹕", "生命回复﹕", "最大生命﹕", "防御﹕", "攻击﹕",
											"攻击距离﹕", "攻击速度﹕", "移动速度﹕", "技能点﹕",
											"返回游戏", "机体升级﹕", "追踪弹", "激光", "狙击",
											"返回", "离开", "游戏结束﹗", "恭喜﹗", "大件事﹗﹗﹗", 
											"总时间﹕", "总得分﹕", "重新开始", "继续游戏", "升级", 
											"最高得分﹕", "最短时间﹕ ", "简单", "正常", "困难",
											"任务目标：缔造新纪录", "任务目标：消灭所有敌人", "看广告", "看广告,并升级一等级！ ！"};
	/// <summary>
	/// Japanese text, in the same order as English.
	/// </summary>
	public string[] Japanese = new string[] {"敵の数：", "味方の数：", "得点：",							
											"レベル：", "HP: ", "EXP: ",			
											"従う", "オート", "敵の体力：",
											"敵", "障害物", "速度強化：", "攻撃強化：",
											"防衛強化：", "自動回復：", "HP：", "防衛：", "攻撃：",
											"攻撃距離：", "攻撃速度：", "スピード：", "スキルポイント：",
											"ゲームに戻る", "武器アップグレード：", "追跡銃弾", "レーザー", "スナイプ", 
											"戻る", "終わる", "GAME OVER！", "おめでとう！", "惜しい！", 
											"合計時間：", "合計得点：", "再起動", "続ける", "アップグレード", 
											"最高得点：", "最速時間：", "簡単", "普通", "困難",
											"任務：記録を破れます", "任務：全敵を殲滅します", "見る", "動画を見ると、レベルがアップ。"};


	/// <summary>
	/// Tutorial messages indexed 0 to 10; the three translated tutorial arrays below follow the
	/// same order.
	/// </summary>
	public string[] Tut_English = new string[] { "Mission", "Use the JoyStick to control the space tank and destroy the blue obstacle!", "Level Up! \n Open the Upgrade Board.",//0,1,2
												 "Upgrade the attack to LV.3 !", "Return to the game.", "Warning!!! \n Attack the enemy", //3,4,5
												"Take the green gear to recover HP.", "Achieve LV. 10! \n Open the Upgrade Board.", "You can select your weapon once for every 10 levels. \n Please select the Laser.",//6,7,8
												"Return to the game", "Congratulation! This is the end of the tutorial."};//9,10
	public string[] Tut_Tchinese = new string[]{"任務", "使用操縱桿控制太空坦克，並把藍色方塊破壞。", "升級了！ \n 請按下升級按鈕。",
												"把攻擊升級至 LV.3 !", "返回遊戲。", "注意！！！ \n 把敵人打倒。",
												"利用綠色齒輪把HP回復。", "到達LV.10 了！\n請按下升級按鈕。", "每次升級10等級後，你可以選擇武器一次。\n 請選擇激光作爲武器。",
												"返回遊戲。", "恭喜! 教學模式已經全部完成。"};
	public string[] Tut_Schinese = new string[]{"任务", "使用操纵杆控制太空坦克，并把蓝色方块破坏。", "升级了！ \n 请按下升级按钮。",
												"把攻击升级至 LV3 !", "返回游戏。", "注意！ ！ ！ \n 把敌人打倒。",
												"利用绿色齿轮把HP回复。", "达到LV10 了!\n请按下升级按钮。", "每次升级10升级后,你可以选择武器一次。 \n 请选择激光作为武器。",
												"返回游戏。", "恭喜! 教学模式已经全部完成。"};
	public string[] Tut_Japanese = new string[]{"任務", "ジョイスティックで 宇宙戦車を 操縦して、青い障害物を 破壊してください。", "レベルアップ！アップグレードボタンを 押してください。",
												"攻撃をLV.3までに強化してください。", "ゲームに戻ります。", "注意！ ！ ！ \n 敵を倒す。",
												"緑の歯車を食べて、HPを回復します。", "LV. 10 に なりました ! \nアップグレードボタンを 押してください。", "レベル が 10の倍数 に なると、宇宙戦車の武器を選べます。\nレーザーを選んてください。",
												"ゲームに戻ります。", "おめでとう！初心者指導は終わりました。"};

	/// <summary>
	/// One-element placeholders until LanguageUpdate assigns a full language. Because they are
	/// static, every script shares the current selection.
	/// </summary>
	public static string[] Language = new string[] {""};
	public static string[] Tut_Language = new string[] {""};

	// Use this for initialization
	void Start () 
	{
		if(File.Exists(Application.persistentDataPath + "/SettingFile.txt"))
		{
			// The language number is the integer on the first line of SettingFile.txt in the
			// persistent data folder.
			LanguageNo = int.Parse(File.ReadAllLines (Application.persistentDataPath + "/SettingFile.txt")[0]);
		}
		else
		{
			// With no settings file, English is used.
			LanguageNo = 1;
		}
		LanguageUpdate ();
	}

	/// <summary>
	/// Public, so it can be called again after LanguageNo changes to switch the text at runtime.
	/// The assignment shares the instance arrays rather than copying them.
	/// </summary>
	public void LanguageUpdate()
	{
		switch(LanguageNo)
		{
		case(1):Language = English;Tut_Language = Tut_English;break;
		case(2):Language = Tchinese;Tut_Language = Tut_Tchinese;break;
		case(3):Language = Schinese;Tut_Language = Tut_Schinese;break;
		case(4):Language = Japanese;Tut_Language = Tut_Japanese;break;
		// Any number outside 1 to 4, including 0 or a negative one, gives English.
		default:Language = English;Tut_Language = Tut_English;break;
		}
		// Requires a LanguageAssign component on the same GameObject, which receives the main text
		// array.
		GetComponent<LanguageAssign> ().LanguageUpdate (Language);
	}
}
