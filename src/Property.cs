using UnityEngine;

//ゲームの設定スイッチ（開発時のみ切り替える）
public static class Property {
	public static bool auto = false;		//自動プレイ
	public static bool autoReset = false;	//自動プレイでコインが尽きたらリセット
	public static bool autoJewel = false;	//自動プレイでジュエルを作る
	public static bool autoTest = false;	//各ジュエルを作るまでの回数を表示
	public static bool fps = false;			//FPS表示
	public static bool canMake = false;		//全ジュエルを解放
	public static bool reset = false;		//リセットボタン
	public static bool gemplus = false;		//宝石追加ボタン

	public static SystemLanguage language = Application.systemLanguage;

	//PlayerPrefsのキーの頭につける
	public static string SaveVersion() {
		return "v1_";
	}
}
