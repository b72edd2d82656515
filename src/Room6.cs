/*
 * Runs one room of a point-and-click scene. Initialize caches the room layout and its four
 * close-up layouts from Control.subLayouts, maps each child object by name, and wires click
 * handlers onto those objects. A click either opens a close-up, starts dialogue through
 * GameScript.StartEventMode, or changes entries in Globals.flags. ChangeImagesByFlag turns those
 * flags (knifeTap, item9Use, item12Use, shelfDoorOpen, item13Get) into which sprite variants are
 * moved in or out, and every handler that changes a flag calls it afterwards. Initialize has to
 * run before OnChangeRoom or any handler, since they all read the static fields it fills.
 */
using UnityEngine;


using System.Collections.Generic;

using com.dornetro.unityLibraries.LS;


public class Room6 : MonoBehaviour
{
    /// <summary>
    /// Four close-up layouts read from Control.subLayouts under the names Room6Detail1 to
    /// Room6Detail4. They are toggled with SetActive, and OnChangeRoom hides all of them.
    /// </summary>
    public static GameObject detailLayout1;

    public static GameObject detailLayout2;

    public static GameObject detailLayout3;

    public static GameObject detailLayout4;

    /// <summary>
    /// Name-to-object maps built by GameObjectUtils.FindAllChildrenGameObject. GO covers the main
    /// room layout, and GO_detail1 to GO_detail4 cover the matching close-ups. Lookups use the
    /// Dictionary indexer, so a child renamed in the scene makes its lookup throw
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();

    public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();

    public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();

    public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();

    /// <summary>
    /// The layouts are read first because the child maps are built from them, and the maps must
    /// exist before any SetOnClickEvent call below looks up an object by name.
    /// </summary>
    public static void Initialize()
    {
        detailLayout1 = Control.subLayouts["Room6Detail1"];
        detailLayout2 = Control.subLayouts["Room6Detail2"];
        detailLayout3 = Control.subLayouts["Room6Detail3"];
        detailLayout4 = Control.subLayouts["Room6Detail4"];
        GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room6"]);
        GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
        GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
        GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
        GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
        // Handlers that open a close-up share one pattern: switch the arrows to detail mode, start
        // an event with a bare "text" entry, then activate the layout.
        ClickEvent.SetOnClickEvent(GO["room6_table"], delegate()
        {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[]{"text"});
            detailLayout1.SetActive(true);
        });
        ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_knife_set"], () =>
        {
            OnClickDetail_KnifeTap();
        });
        // Clicking this chicken hides close-up 1 before showing close-up 2, so only one detail
        // layout stays active on this path.
        ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_chicken3"], delegate()
        {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[]{"text"});
            detailLayout1.SetActive(false);
            detailLayout2.SetActive(true);
        });
        ClickEvent.SetOnClickEvent(GO["room6_shelf"], delegate()
        {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[]{"text"});
            detailLayout3.SetActive(true);
        });
        // The clock, left door and hammer hand off to the OnClickDetail methods, which check the
        // selected item or flags themselves.
        ClickEvent.SetOnClickEvent(GO_detail3["room6detail3_clock"], () =>
        {
            OnClickDetail_HeartUse();
        });
        ClickEvent.SetOnClickEvent(GO_detail3["room6detail3_door_left1"], () =>
        {
            OnClickDetail_ShelfDoorOpen();
        });
        ClickEvent.SetOnClickEvent(GO_detail3["room6detail3_hammer"], () =>
        {
            OnClickDetail_HammerGet();
        });
        // This is the same swap as the chicken handler: close-up 3 is hidden before close-up 4 is
        // opened.
        ClickEvent.SetOnClickEvent(GO_detail3["room6detail3_key_system"], delegate()
        {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[]{"text"});
            detailLayout3.SetActive(false);
            detailLayout4.SetActive(true);
        });
        // ChangeImagesByFlag moves this object in only while item9Use is set and item12Use is not.
        ClickEvent.SetOnClickEvent(GO_detail4["room6detail4_key_system_on"], () =>
        {
            OnClickDetail_KeyPaperUse();
        });
        // This handler and the remaining ones only start a single dialogue event and change no
        // flags.
        ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_chicken1"], delegate()
        {
            GameScript.StartEventMode(new string[]{"text 食べ物には困ってなさそうですね@ kyouka_niga"});
        });
        ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_cake"], delegate()
        {
            GameScript.StartEventMode(new string[]{"text 我慢です…ケーキの誘惑になんて負けません！@ kyouka_ikari"});
        });
        ClickEvent.SetOnClickEvent(GO_detail4["room6detail4_key_system"], delegate()
        {
            // Once item9Use is set, this click returns without starting any event. Before that it
            // starts one dialogue line.
            if(Globals.flags["item9Use"])
            {
                return;
            }
            GameScript.StartEventMode(new string[]{"text この機械、電源が入ってません@ kyouka_komari"});
        });
        ClickEvent.SetOnClickEvent(GO["room6_deer"], delegate()
        {
            GameScript.StartEventMode(new string[]{"text 鹿の剥製です@ kyouka_hohoemi"});
        });
        ClickEvent.SetOnClickEvent(GO_detail2["room6detail2_dish"], delegate()
        {
            GameScript.StartEventMode(new string[]{"text ガチョウの丸焼きさんは一体どこへ…？@ kyouka_odoroki"});
        });
        ClickEvent.SetOnClickEvent(GO["room6_rack"], delegate()
        {
            GameScript.StartEventMode(new string[]{"text チーズとワインって合いますよね@ kyouka_warai"});
        });
    }

    /// <summary>
    /// Resets the view on entering the room. It hides every detail layout, returns the arrows to
    /// room mode, and reapplies the flag-driven sprites so flag changes made elsewhere show up.
    /// </summary>
    public static void OnChangeRoom()
    {
        detailLayout1.SetActive(false);
        detailLayout2.SetActive(false);
        detailLayout3.SetActive(false);
        detailLayout4.SetActive(false);
        GameScript.SetRoomModeArrow();
        ChangeImagesByFlag();
    }

    private void Loop()
    {
    }

    /// <summary>
    /// Each block picks one variant per object group from the current flags. Both branches of every
    /// block call ObjectMoveIn or ObjectMoveOut on the same set of objects, so each object gets a
    /// call whatever the flags are.
    /// </summary>
    public static void ChangeImagesByFlag()
    {
        // room6_chicken2 is moved out in both branches. Only the fade in FadeOut_Chicken moves a
        // chicken2 in, and that one is on close-up 1.
        if(!Globals.flags["knifeTap"])
        {
            GameScript.ObjectMoveIn(GO["room6_knife_set1"]);
            GameScript.ObjectMoveOut(GO["room6_knife_set2"]);
            GameScript.ObjectMoveIn(GO["room6_chicken1"]);
            GameScript.ObjectMoveOut(GO["room6_chicken2"]);
            GameScript.ObjectMoveOut(GO["room6_chicken3"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room6_knife_set1"]);
            GameScript.ObjectMoveIn(GO["room6_knife_set2"]);
            GameScript.ObjectMoveOut(GO["room6_chicken1"]);
            GameScript.ObjectMoveOut(GO["room6_chicken2"]);
            GameScript.ObjectMoveIn(GO["room6_chicken3"]);
        }
        // The key system has three stages: stage 1 before item9Use, stage 2 after item9Use but
        // before item12Use, and stage 3 after both. For example, with item9Use true and item12Use
        // false, clock2 and key_system2 move in while clock1, key_system1 and key_system3 move
        // out. item12Use is read only when item9Use is set.
        if(!Globals.flags["item9Use"])
        {
            GameScript.ObjectMoveIn(GO["room6_clock1"]);
            GameScript.ObjectMoveOut(GO["room6_clock2"]);
            GameScript.ObjectMoveIn(GO["room6_key_system1"]);
            GameScript.ObjectMoveOut(GO["room6_key_system2"]);
            GameScript.ObjectMoveOut(GO["room6_key_system3"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room6_clock1"]);
            GameScript.ObjectMoveIn(GO["room6_clock2"]);
            GameScript.ObjectMoveOut(GO["room6_key_system1"]);
            if(!Globals.flags["item12Use"])
            {
                GameScript.ObjectMoveIn(GO["room6_key_system2"]);
                GameScript.ObjectMoveOut(GO["room6_key_system3"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO["room6_key_system2"]);
                GameScript.ObjectMoveIn(GO["room6_key_system3"]);
            }
        }
        if(!Globals.flags["knifeTap"])
        {
            GameScript.ObjectMoveIn(GO_detail1["room6detail1_knife_set"]);
            GameScript.ObjectMoveIn(GO_detail1["room6detail1_chicken1"]);
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_chicken2"]);
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_chicken3"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_knife_set"]);
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_chicken1"]);
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_chicken2"]);
            GameScript.ObjectMoveIn(GO_detail1["room6detail1_chicken3"]);
        }
        // The same two flags drive close-ups 3 and 4 together: the _on sprites appear in stage 2
        // and the _ok sprites in stage 3. Before item9Use, the heart and all four overlays are
        // moved out.
        if(!Globals.flags["item9Use"])
        {
            GameScript.ObjectMoveOut(GO_detail3["room6detail3_heart"]);
            GameScript.ObjectMoveOut(GO_detail3["room6detail3_key_system_on"]);
            GameScript.ObjectMoveOut(GO_detail3["room6detail3_key_system_ok"]);
            GameScript.ObjectMoveOut(GO_detail4["room6detail4_key_system_on"]);
            GameScript.ObjectMoveOut(GO_detail4["room6detail4_key_system_ok"]);
        }
        else
        {
            GameScript.ObjectMoveIn(GO_detail3["room6detail3_heart"]);
            if(!Globals.flags["item12Use"])
            {
                GameScript.ObjectMoveIn(GO_detail3["room6detail3_key_system_on"]);
                GameScript.ObjectMoveOut(GO_detail3["room6detail3_key_system_ok"]);
                GameScript.ObjectMoveIn(GO_detail4["room6detail4_key_system_on"]);
                GameScript.ObjectMoveOut(GO_detail4["room6detail4_key_system_ok"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO_detail3["room6detail3_key_system_on"]);
                GameScript.ObjectMoveIn(GO_detail3["room6detail3_key_system_ok"]);
                GameScript.ObjectMoveOut(GO_detail4["room6detail4_key_system_on"]);
                GameScript.ObjectMoveIn(GO_detail4["room6detail4_key_system_ok"]);
            }
        }
        // The hammer moves in only while the shelf door is open and item13Get is still false, so
        // once taken it stays out.
        if(!Globals.flags["shelfDoorOpen"])
        {
            GameScript.ObjectMoveIn(GO_detail3["room6detail3_door_left1"]);
            GameScript.ObjectMoveOut(GO_detail3["room6detail3_door_left2"]);
            GameScript.ObjectMoveOut(GO_detail3["room6detail3_hammer"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO_detail3["room6detail3_door_left1"]);
            GameScript.ObjectMoveIn(GO_detail3["room6detail3_door_left2"]);
            if(!Globals.flags["item13Get"])
            {
                GameScript.ObjectMoveIn(GO_detail3["room6detail3_hammer"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO_detail3["room6detail3_hammer"]);
            }
        }
    }

    /// <summary>
    /// Tapping the knife set starts the chicken fade. The knifeTap flag is set only when that fade
    /// completes, inside FadeOut_Chicken.
    /// </summary>
    public static void OnClickDetail_KnifeTap()
    {
        FadeOut_Chicken();
    }

    /// <summary>
    /// Runs an easing named fadeOut_chicken of type QuarticIn, with duration argument 1.5 and
    /// values 1 and 0. Each step repeats the move calls and writes the eased value into chicken2's
    /// UISprite alpha, so chicken2 is visible alongside chicken3 while its alpha drops.
    /// </summary>
    public static void FadeOut_Chicken()
    {
        Easing.EasyStart("fadeOut_chicken", Easing.Type.QuarticIn, 1.5f, 1, 0, delegate(float result)
        {
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_knife_set"]);
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_chicken1"]);
            GameScript.ObjectMoveIn(GO_detail1["room6detail1_chicken2"]);
            GameScript.ObjectMoveIn(GO_detail1["room6detail1_chicken3"]);
            GO_detail1["room6detail1_chicken2"].GetComponent<UISprite>().alpha = result;
        }
        , delegate()
        {
            // On completion, chicken2 is moved out and its alpha is put back to 1, so a later
            // move-in does not show it transparent. Then the flag is set, and ChangeImagesByFlag
            // applies the knifeTap branch, which keeps chicken2 out.
            GameScript.ObjectMoveOut(GO_detail1["room6detail1_chicken2"]);
            GO_detail1["room6detail1_chicken2"].GetComponent<UISprite>().alpha = 1;
            Globals.flags["knifeTap"] = true;
            ChangeImagesByFlag();
        });
    }

    /// <summary>
    /// When item 9 is selected, it is removed through GameScript.LostItem, item9Use is set, the
    /// sprites are refreshed, an alarm sound plays, a three-entry event starts, and an analytics
    /// event is sent through dornetroUnityPlugin2. With any other selection, a hint line shows only
    /// while item9Use is false; after that the click does nothing.
    /// </summary>
    public static void OnClickDetail_HeartUse()
    {
        if(Globals.selectedItem == 9)
        {
            GameScript.LostItem(9);
            Globals.flags["item9Use"] = true;
            ChangeImagesByFlag();
            Sound.PlaySE("Sound/alarm", 1, 1);
            GameScript.StartEventMode("textonly （音声認識システム作動）@", "textonly （スリープモードを解除します）@", "text わわっ、何ですか？？@ kyouka_odoroki");
            dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "11");
        }
        else if(!Globals.flags["item9Use"])
        {
            GameScript.StartEventMode("text この時計、中心に穴が開いてますね@ kyouka_ikari");
        }
    }

    /// <summary>
    /// Using item 12 sets item12Use, which moves the key system to stage 3 and also lets
    /// OnClickDetail_ShelfDoorOpen open the door. Any other selection shows a single line.
    /// </summary>
    public static void OnClickDetail_KeyPaperUse()
    {
        if(Globals.selectedItem == 12)
        {
            Globals.flags["item12Use"] = true;
            ChangeImagesByFlag();
            Sound.PlaySE("Sound/answer", 1, 1);
            GameScript.StartEventMode("text やはりここだったんですね@ kyouka_warai", "text 何としても解約しなきゃ、マッチ１年分なんていりません！@ kyouka_niga");
        }
        else
        {
            GameScript.StartEventMode("text 厳重ですね@ kyouka_naki");
        }
    }

    /// <summary>
    /// The door opens only after item12Use is set. Setting shelfDoorOpen makes ChangeImagesByFlag
    /// swap door_left1 for door_left2 and move the hammer in while item13Get is false.
    /// </summary>
    public static void OnClickDetail_ShelfDoorOpen()
    {
        if(Globals.flags["item12Use"])
        {
            Globals.flags["shelfDoorOpen"] = true;
            ChangeImagesByFlag();
        }
        else
        {
            GameScript.StartEventMode("text 扉に鍵がかかってます@ kyouka_komari");
        }
    }

    /// <summary>
    /// Picking up the hammer is refused while the itemAll flag is set. Otherwise item 13 is added
    /// and item13Get is set so the hammer moves out. The ItemGet layout's child named item gets
    /// sprite item_get_13 and the layout is shown, a sound plays, and an event starts whose second
    /// entry is the string changeimagesbyflag().
    /// </summary>
    public static void OnClickDetail_HammerGet()
    {
        if(!Globals.flags["itemAll"])
        {
            GameScript.GetItem(13);
            Globals.flags["item13Get"] = true;
            ChangeImagesByFlag();
            ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_13");
            Control.subLayouts["ItemGet"].SetActive(true);
            Sound.PlaySE("Sound/item_get", 1, 1);
            GameScript.StartEventMode("text ハンマーです。もう全てを壊しちゃいたい気分です@ kyouka_ikari", "changeimagesbyflag()");
        }
        else
        {
            GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
        }
    }
}
