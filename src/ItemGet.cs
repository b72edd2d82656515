/*
 * Wires the item-get layout. Its close button resumes event mode with a bare text command and
 * hides the layout. Tapping the item starts a text event that describes whichever item the
 * selected bag slot holds. Initialize must run first, since both handlers look up their objects in
 * GO by name.
 */
using UnityEngine;

using System.Collections.Generic;

using com.dornetro.unityLibraries.LS;

public class ItemGet
{
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject> ();

	public static void Initialize ()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["ItemGet"]);
		
		ClickEvent.SetOnClickEvent (GO["item_get_batsu"], delegate() {
			GameScript.StartEventMode("text");
			
			Control.subLayouts ["ItemGet"].SetActive (false);
		}, UIButtonMessage.Trigger.OnClick);
		
		//アイテム説明
		ClickEvent.SetOnClickEvent (GO["item"], delegate() {
			// The switch reads the item id stored at GameScript.selectItemNum, not the slot number
			// itself. Ids outside 1 to 21 match no case, and the tap does nothing.
			switch (Globals.itemBag [GameScript.selectItemNum]) {
			case 1:
				// Each command is "text", then the line to show, then after "@ " a second token
				// that differs per item, such as kyouka_hohoemi; for id 4 the magnifier line runs
				// with that token. Ids 1 and 20 share the same text.
				GameScript.StartEventMode("text マッチ棒です@ kyouka_hohoemi");
				break;
			case 2: // おもしろトロフィー
				GameScript.StartEventMode("text すごく重いトロフィーです@ kyouka_naki");
				break;
			case 3: // 振り子
				GameScript.StartEventMode("text 振り子ですね@ kyouka_hohoemi");
				break;
			case 4: // ルーペ
				GameScript.StartEventMode("text 虫眼鏡です。小さな文字読めます@ kyouka_hohoemi");
				break;
			case 5: // 下敷き
				GameScript.StartEventMode("text 下敷きです@ kyouka_hohoemi");
				break;
			case 6: // 小さなはさみ
				GameScript.StartEventMode("text 小さなハサミです@ kyouka_hohoemi");
				break;
			case 7: // 真っ黒な紙
				GameScript.StartEventMode("text 真黒な紙です@ kyouka_hohoemi");
				break;
			case 8: // 紙を燃やした
				GameScript.StartEventMode("text 紙に火がついてます@ kyouka_odoroki");
				break;
			case 9: // ハート型のボタン
				GameScript.StartEventMode("text ハート型のボタンです@ kyouka_hohoemi");
				break;
			case 10: // 下敷きの静電気
				GameScript.StartEventMode("text 下敷きに静電気がたまっています@ kyouka_ikari");
				break;
			case 11: // 破れた紙
				GameScript.StartEventMode("text 破れた紙です。何か書いてあるようですね@ kyouka_ikari");
				break;
			case 12: // キーペーパー
				GameScript.StartEventMode("text キーペーパーって、鍵の紙って事ですね@ kyouka_warai");
				break;
			case 13: // 金づち
				GameScript.StartEventMode("text ハンマーです。釘抜きもついているタイプですね@ kyouka_hohoemi");
				break;
			case 14: // 月のオブジェ
				GameScript.StartEventMode("text 月の形をしたオブジェです@ kyouka_hohoemi");
				break;
			case 15: // 大きな氷
				GameScript.StartEventMode("text 大きな氷ですね@ kyouka_odoroki");
				break;
			case 16: // 鍵
				GameScript.StartEventMode("text ガラスの鍵です@ kyouka_warai");
				break;
			case 17: // パネル
				GameScript.StartEventMode("text 何かのパネルですね@ kyouka_komari");
				break;
			case 18:
				GameScript.StartEventMode("text ドライバーです@ kyouka_hohoemi");
				break;
			case 19: // 紙やすり
				GameScript.StartEventMode("text 紙やすりです@ kyouka_hohoemi");
				break;
			case 20: // マッチ棒
				GameScript.StartEventMode("text マッチ棒です@ kyouka_hohoemi");
				break;
			case 21:
				GameScript.StartEventMode("text マッチ棒には火がついてます@ kyouka_ikari");
				break;
			}
		}, UIButtonMessage.Trigger.OnClick);
	}
}
