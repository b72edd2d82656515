/*
 * Runs one puzzle room in a Unity scene. Initialize finds the room layout and its five detail
 * layouts, caches their child objects by string key, and binds each clickable object to a handler.
 * Handlers write to the shared Globals flag, count and item tables and then call
 * ChangeImagesByFlag, which moves objects in or out based only on those tables. OnChangeRoom
 * closes the detail views, resets any unsolved puzzle and redraws. Two puzzles keep their progress
 * in static fields here: a six-press button order in order and count_button, and three dials in
 * panel. Initialize must run before the other methods, because they all read the layouts and
 * dictionaries it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class Room2 : MonoBehaviour
{
    /// <summary>
    /// Detail views opened from the room. Initialize fills them from Control.subLayouts, and
    /// OnChangeRoom deactivates all five.
    /// </summary>
    public static GameObject detailLayout1, detailLayout2, detailLayout3, detailLayout4, detailLayout5;

    /// <summary>
    /// Child objects of the room layout, looked up by string key. The handlers and
    /// ChangeImagesByFlag use the indexer directly, so a missing key throws KeyNotFoundException
    /// instead of being skipped. The GO_detail dictionaries below do the same for the five detail
    /// views.
    /// </summary>
    public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();    
    public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();

    /// <summary>
    /// Number of presses accepted so far in the button puzzle, from 0 to 6. A wrong press sets it
    /// back to 0.
    /// </summary>
    public static int count_button = 0;
    /// <summary>
    /// Presses stored at indexes 1 to 6, so order[n] holds the button of the nth accepted press;
    /// index 0 is never written. The winning sequence is 1,1,1,2,2,1.
    /// </summary>
    public static int[] order = new int[7];
    /// <summary>
    /// Dial values at indexes 1 to 3, each cycling from 1 to 7; index 0 is never read. The starting
    /// 1,1,1 matches what R2_PanelQuestResetPanel sets before the solve.
    /// </summary>
    public static int[] panel = new int[] { 0, 1, 1, 1 };

    /// <summary>
    /// Needs all six room layouts present in Control.subLayouts, because each lookup below throws
    /// if its key is absent. It only caches objects and binds handlers; it does not call
    /// ChangeImagesByFlag itself.
    /// </summary>
    public static void Initialize()
    {
        detailLayout1 = Control.subLayouts["Room2Detail1"];
        detailLayout2 = Control.subLayouts["Room2Detail2"];
        detailLayout3 = Control.subLayouts["Room2Detail3"];
        detailLayout4 = Control.subLayouts["Room2Detail4"];
        detailLayout5 = Control.subLayouts["Room2Detail5"];

        GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room2"]);
        GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
        GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
        GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
        GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
        GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);

        // Hands HintPop.UPCoin two callbacks: one grants this coin and the other activates the
        // TitlePop layout. Which one runs is decided inside HintPop.
        ClickEvent.SetOnClickEvent(GO["hint_coin2"], () =>
        {
            HintPop.UPCoin(HintPop.coinGet, () => { HintCoin2Get(); }, () => { Control.subLayouts["TitlePop"].SetActive(true); });
        }, UIButtonMessage.Trigger.OnClick);

        ClickEvent.SetOnClickEvent(GO["hint_coin6"], () =>
        {
            HintPop.UPCoin(HintPop.coinGet, () => { HintCoin6Get(); }, () => { Control.subLayouts["TitlePop"].SetActive(true); });
        }, UIButtonMessage.Trigger.OnClick);

        // The elevator doors are reached by path under the room layout instead of through GO.
        // Door1 opens the elevator; door2, shown only after elevatorOpen is set, leaves for stage
        // 3.
        ClickEvent.SetOnClickEvent(Control.subLayouts["Room2"].transform.Find("elevator/room2_elevator_door1"), () =>
        {
            OnClick_ElevatorOpen();
        });

        ClickEvent.SetOnClickEvent(Control.subLayouts["Room2"].transform.Find("elevator/room2_elevator_door2"), () =>
        {
            OnClick_MoveStage3();
        });

        // Every detail opener follows the same three steps: switch the arrows to detail mode,
        // start an event with a bare text command, then activate the detail layout.
        ClickEvent.SetOnClickEvent(GO["room2_book_fire"],()=>
        {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new[] { "text" });
            detailLayout1.SetActive(true);
        },UIButtonMessage.Trigger.OnClick);
        // Which page is visible depends on bookOpen and item6Use in ChangeImagesByFlag. Page1
        // shows until the book is opened, then pages 2 and 3 show, and page3 goes once item6Use is
        // set.
        ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_page1"], () =>
        {
            OnClickDetail_BookOpen();
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_page3"], () =>
        {
            OnClickDetail_ScissorsUse();
        }, UIButtonMessage.Trigger.OnClick);

        ClickEvent.SetOnClickEvent(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand"), () =>
        {
            GameScript.SetDetailModeArrow();    
            GameScript.StartEventMode(new[] { "text" });
            detailLayout2.SetActive(true);
        });
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_match_box1"],() =>
        {
            OnClickDetail_MatchBoxOpen();
        },UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_scissors"], () =>
        {
            OnClickDetail_ScissorsGet();
        }, UIButtonMessage.Trigger.OnClick);


        // All four hourglass stages open the same detail view. The lambdas never read i, which
        // only builds the key while the loop runs, so no per-iteration copy is needed.
        for (int i = 1; i <= 4; i++)
        {
            ClickEvent.SetOnClickEvent(GO["room2_hourglass" + (i)], () =>
             {
                 GameScript.SetDetailModeArrow();
                 GameScript.StartEventMode(new[] { "text" });
                 detailLayout3.SetActive(true);
             }, UIButtonMessage.Trigger.OnClick);
        }
        // The left trophy, the zoomed hourglass and plate1 each go to their own handler, which
        // decides by the selected item and the flags.
        ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_trophy_left"], () =>
        {
            OnClickDetail_TrophyGet();
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_hourglass1"], () =>
        {
            OnClickDetail_HammerUse_Hourglass();
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_plate1"], () =>
        {
            OnClickDetail_DriverUse();
        }, UIButtonMessage.Trigger.OnClick);
        // Plates 2 to 4 replace the hourglass view with the plate view. Plate1 instead goes to
        // OnClickDetail_DriverUse.
        for (int i = 2; i <= 4; i++)
        {
            ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_plate" + (i)], () =>
             {
                 GameScript.SetDetailModeArrow();
                 GameScript.StartEventMode(new[] { "text" });
                 detailLayout3.SetActive(false);
                 detailLayout4.SetActive(true);
             }, UIButtonMessage.Trigger.OnClick);
        }
        // The hole accepts item 17. The sandpaper is only visible between the dial solve and
        // item19Get, so only then can it be clicked.
        ClickEvent.SetOnClickEvent(GO_detail4["room2detail4_plate_hole"], () =>
        {
            OnClickDetail_QuestPanelUse();
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail4["room2detail4_sandpaper"], () =>
        {
            OnClickDetail_SandPaperGet();
        }, UIButtonMessage.Trigger.OnClick);
        for (int i = 1; i <= 3; i++)
        {
            // A C# for loop shares one i across all iterations. A lambda that captured i directly
            // would see 4 after the loop and index panel past its last slot. The copy gives each
            // handler its own 1, 2 or 3.
            int i_copy = i;
            ClickEvent.SetOnClickEvent(Control.subLayouts["Room2Detail4"].transform.Find("quest_panel/button" + (i_copy)), () =>
            {
                // R2_PanelQuestClickPanel checks the same flag again, so this guard only saves the
                // call.
                if(!Globals.flags["R2_PanelQuestClear"]){
                    R2_PanelQuestClickPanel(i_copy);
                }
            });
        }

        // quest_panel2 and quest_panel3 replace the hourglass view with the button puzzle view.
        for (int i = 2; i <= 3; i++)
        {
            ClickEvent.SetOnClickEvent(GO_detail3["room2detail3_quest_panel" + (i)], () =>
            {
                GameScript.SetDetailModeArrow();
                GameScript.StartEventMode(new[] { "text" });
                detailLayout3.SetActive(false);
                detailLayout5.SetActive(true);
            }, UIButtonMessage.Trigger.OnClick);
        }

        // The handlers stay attached, and R2_ButtonQuestClickCard ignores clicks after the clear.
        for (int i = 1; i <= 2; i++)
        {
            // Same reason as the dial loop: without this copy, every handler would pass 3, the
            // value i holds after the loop. R2_ButtonQuestClickCard would record nothing for 3.
            int i_copy = i;
            ClickEvent.SetOnClickEvent(GO_detail5["button" + (i_copy)], () =>
            {
                R2_ButtonQuestClickCard(i_copy);
            }, UIButtonMessage.Trigger.OnClick);
        }

        ClickEvent.SetOnClickEvent(GO_detail5["room2detail5_moon"], () =>
        {
            OnClickDetail_MoonGet();
        }, UIButtonMessage.Trigger.OnClick);

        // These remarks change no state, so they need no redraw.
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_stand_case"], () =>
        {
            GameScript.StartEventMode(new[]{
                "text いろいろなマッチが飾られてます@ kyouka_warai"
            });
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_match1"], () =>
        {
            GameScript.StartEventMode(new[]{
                "text プラスチックでできた偽物のマッチ箱です…@ kyouka_komari",
            });
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_match2"], () =>
        {
            GameScript.StartEventMode(new[]{
                "text プラスチックでできた偽物のマッチ箱です…@ kyouka_komari",
            });
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_match3"], () =>
        {
            GameScript.StartEventMode(new[]{
                "text プラスチックでできた偽物のマッチ箱です…@ kyouka_komari",
            });
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_match4"], () =>
        {
            GameScript.StartEventMode(new[]{
                "text プラスチックでできた偽物のマッチ箱です…@ kyouka_komari",
            });
        }, UIButtonMessage.Trigger.OnClick);

        // Before item6Use this click does nothing at all, not even a remark.
        ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_page2"], () =>
        {
            if(!Globals.flags["item6Use"]){
                return;
            }
            GameScript.StartEventMode(new[]{
                "text 何もないですね@ kyouka_hohoemi",
            });
        }, UIButtonMessage.Trigger.OnClick);


        // Plays the voiced scene while storyEvent2 is unset. This method never sets storyEvent2
        // itself; the script it starts contains a flag line for it, followed by a redraw command.
        // Whether the scene plays only once depends on that script line.
        ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_book"], () =>
        {
            if (!Globals.flags["storyEvent2"])
            {
                GameScript.StartEventMode(new[]{
                    "voice 13",
                    "textbig もっと暮らしにマッチを@ kyouka_komari",
                    "voice 14",
                    "textbig マッチの使い方の提案みたいですね。@ kyouka_niga",
                    "voice 15",
                    "textbig どんなことが紹介されてるんでしょう？@ kyouka_komari",
                    "voice 16",
                    "textbig …@ kyouka_hohoemi",
                    "voice 17",
                    "textbig ごはんをマッチで炊いてみよう。@ kyouka_hohoemi",
                    "voice 18",
                    "textbig マッチを擦り続けてごはんを炊くのは、大変そうですね…@ kyouka_niga",
                    "flag storyEvent2 true",
                    "changeimagesbyflag()",
                });
            }
        }, UIButtonMessage.Trigger.OnClick);
    }

    /// <summary>
    /// Returns the room to its overview state: all five detail views closed, unsolved puzzles
    /// reset, room-mode arrows set and a full redraw. A solved puzzle is kept as it is: the button
    /// order stays and the dials are set to the winning 3,7,6.
    /// </summary>
    public static void OnChangeRoom()
    {
        detailLayout1.SetActive(false);
        detailLayout2.SetActive(false); 
        detailLayout3.SetActive(false);
        detailLayout4.SetActive(false);
        detailLayout5.SetActive(false);

        // Despite its name, this call sets no images. It clears count_button and order while the
        // button puzzle is unsolved, so a half-entered sequence does not survive a room change.
        R2_ButtonQuestSetImage();
        R2_PanelQuestResetPanel();

        // Arrows go back to room mode after the detail views close, undoing the detail-mode switch
        // each opener makes.
        GameScript.SetRoomModeArrow();
        ChangeImagesByFlag();   
    }

    void Loop()
    {
    }

    /// <summary>
    /// Rebuilds the visible state of the room and its detail views from Globals alone, so it can be
    /// called after any change. Most groups move every one of their objects in or out explicitly on
    /// each call instead of depending on what was shown before.
    /// </summary>
    public static void ChangeImagesByFlag()
    {
        // Coin 2 sits at (300, -60) until collected, then is parked at (1500, 0).
        if (!Globals.coinFlags["hintCoin2Get"]) { GO["hint_coin2"].transform.localPosition = new Vector3(300f, -60f, 0f); }
        else { GO["hint_coin2"].transform.localPosition = new Vector3(1500, 0f, 0f); }

        // Coin 6 shows at (-190, 275) only after the room 1 panel puzzle is cleared in either
        // version and before the coin is collected. Both before that point and after collection it
        // is parked at (1500, 0).
        if (!Globals.flags["R1_PanelQuestClear_ver1"] && !Globals.flags["R1_PanelQuestClear_ver2"]) { GO["hint_coin6"].transform.localPosition = new Vector3(1500, 0f, 0f); }
        else if (!Globals.coinFlags["hintCoin6Get"]) { GO["hint_coin6"].transform.localPosition = new Vector3(-190, 275, 0f); }
        else { GO["hint_coin6"].transform.localPosition = new Vector3(1500, 0f, 0f); }

        // Before the room 1 panel puzzle is cleared, the show case is in and the elevator out;
        // afterwards it is the reverse. The else-if below tests the exact complement, so one of
        // the two branches always runs.
        if (Globals.flags["R1_PanelQuestClear_ver1"] == false && Globals.flags["R1_PanelQuestClear_ver2"] == false)
        {
            GameScript.ObjectMoveIn(GO["show_case"]);
            GameScript.ObjectMoveOut(GO["elevator"]);

            // lightOn decides which stand lights are lit. At 0, all three show their 1 sprite; at
            // 1, the first switches to its 2 sprite; at 2, the first two do; at 3 or more, all
            // three do and the case is removed. A negative value matches no branch and leaves
            // these objects as they were.
            if (Globals.count["lightOn"] == 0)
            {
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_case"));

                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light11"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light12"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light21"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light22"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light31"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light32"));
            }
            else if (Globals.count["lightOn"] == 1)
            {
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_case"));

                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light11"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light12"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light21"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light22"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light31"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light32"));
            }
            else if (Globals.count["lightOn"] == 2)
            {
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_case"));

                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light11"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light12"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light21"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light22"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light31"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light32"));
            }
            else if (Globals.count["lightOn"] >= 3)
            {
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_case"));

                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light11"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light12"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light21"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light22"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light31"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("show_case/room2_stand_light32"));
            }
        }

        else if (Globals.flags["R1_PanelQuestClear_ver1"] || Globals.flags["R1_PanelQuestClear_ver2"])
        {   
            // elevatorOpen swaps door1 for door2, whose click leaves the stage.
            GameScript.ObjectMoveOut(GO["show_case"]);
            GameScript.ObjectMoveIn(GO["elevator"]);

            if (Globals.flags["elevatorOpen"] == false)
            {
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("elevator/room2_elevator_door1"));
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("elevator/room2_elevator_door2"));
            }
            else
            {
                GameScript.ObjectMoveOut(Control.subLayouts["Room2"].transform.Find("elevator/room2_elevator_door1"));
                GameScript.ObjectMoveIn(Control.subLayouts["Room2"].transform.Find("elevator/room2_elevator_door2"));  
            }
        }

        //砂時計(盤面)
        if (!Globals.flags["item13Use_Hole"])
        {
            // The board hourglass shows stage 1 until item13Use_Hole, then stage 2 until
            // item13Use_Hourglass, then stage 3; stage 4 is moved out in every branch. Because
            // Hole is tested first, an Hourglass flag set earlier has no visible effect until Hole
            // is also set.
            GameScript.ObjectMoveIn(GO["room2_hourglass1"]);
            GameScript.ObjectMoveOut(GO["room2_hourglass2"]);
            GameScript.ObjectMoveOut(GO["room2_hourglass3"]);
            GameScript.ObjectMoveOut(GO["room2_hourglass4"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room2_hourglass1"]);
            if (!Globals.flags["item13Use_Hourglass"])
            {
                GameScript.ObjectMoveIn(GO["room2_hourglass2"]);
                GameScript.ObjectMoveOut(GO["room2_hourglass3"]);
                GameScript.ObjectMoveOut(GO["room2_hourglass4"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO["room2_hourglass2"]);
                GameScript.ObjectMoveIn(GO["room2_hourglass3"]);
                GameScript.ObjectMoveOut(GO["room2_hourglass4"]);
            }
        }

        //トロフィー右(盤面)
        if (!Globals.flags["item18Use"])
        {
            // The right trophy steps through stages. Stage 1 shows until item18Use and stage 2
            // until item17Use. Stage 3 shows while the dial puzzle is unsolved, and stage 4 from
            // the solve until item19Get. After item19Get it returns to stage 3.
            GameScript.ObjectMoveIn(GO["room2_trophy_right1"]);
            GameScript.ObjectMoveOut(GO["room2_trophy_right2"]);
            GameScript.ObjectMoveOut(GO["room2_trophy_right3"]);
            GameScript.ObjectMoveOut(GO["room2_trophy_right4"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room2_trophy_right1"]);
            if (!Globals.flags["item17Use"])
            {
                GameScript.ObjectMoveIn(GO["room2_trophy_right2"]);
                GameScript.ObjectMoveOut(GO["room2_trophy_right3"]);
                GameScript.ObjectMoveOut(GO["room2_trophy_right4"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO["room2_trophy_right2"]);
                if (!Globals.flags["R2_PanelQuestClear"])
                {
                    GameScript.ObjectMoveIn(GO["room2_trophy_right3"]);
                    GameScript.ObjectMoveOut(GO["room2_trophy_right4"]);
                }
                else
                {
                    if (!Globals.flags["item19Get"])
                    {
                        GameScript.ObjectMoveOut(GO["room2_trophy_right3"]);
                        GameScript.ObjectMoveIn(GO["room2_trophy_right4"]);
                    }
                    else
                    {
                        GameScript.ObjectMoveIn(GO["room2_trophy_right3"]);
                        GameScript.ObjectMoveOut(GO["room2_trophy_right4"]);
                    }
                }
            }
        }

		//トロフィー左（盤面）
		if (!Globals.flags["item2Get"])
        {
             // The left trophy shows until item2Get is set by OnClickDetail_TrophyGet.
             GameScript.ObjectMoveIn(GO["room2_trophy_left"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO["room2_trophy_left"]);
        }

		//本
		if (!Globals.flags["bookOpen"])
        {
            // Example: with bookOpen set and item6Use unset, page2 and page3 are in and page1 is
            // out. After item6Use, page3 goes too.
            GameScript.ObjectMoveIn(GO_detail1["room2detail1_page1"]);
            GameScript.ObjectMoveOut(GO_detail1["room2detail1_page2"]);
            GameScript.ObjectMoveOut(GO_detail1["room2detail1_page3"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO_detail1["room2detail1_page1"]);
            GameScript.ObjectMoveIn(GO_detail1["room2detail1_page2"]);
            if (!Globals.flags["item6Use"])
            {
                GameScript.ObjectMoveIn(GO_detail1["room2detail1_page3"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO_detail1["room2detail1_page3"]);
            }
        }

		//スタンド底文字(拡大)
        if (Globals.count["lightOn"] <= 2)
        {
            // The stand case stays in while lightOn is 2 or less. OnClickDetail_MatchBoxOpen
            // refuses to open below the same threshold.
            GameScript.ObjectMoveIn(GO_detail2["room2detail2_stand_case"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO_detail2["room2detail2_stand_case"]);
        }

        //マッチ箱(拡大)
        if (!Globals.flags["matchBoxOpen"])
        {
            // The scissors show only between opening the match box and taking them.
            GameScript.ObjectMoveIn(GO_detail2["room2detail2_match_box1"]);
            GameScript.ObjectMoveOut(GO_detail2["room2detail2_match_box2"]);
            GameScript.ObjectMoveOut(GO_detail2["room2detail2_scissors"]);
        }
        else
        {
            GameScript.ObjectMoveOut(GO_detail2["room2detail2_match_box1"]);
            GameScript.ObjectMoveIn(GO_detail2["room2detail2_match_box2"]);
            if (!Globals.flags["item6Get"])
            {
                GameScript.ObjectMoveIn(GO_detail2["room2detail2_scissors"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO_detail2["room2detail2_scissors"]);
            }
        }



		//砂時計（拡大）
		if (!Globals.flags["item13Use_Hole"])
        {
			// The zoomed hourglass follows the board stages. It shows sand1 before item13Use_Hole,
			// sand2 with quest_panel1 after it, and then hourglass2 with its _bac layer once
			// item13Use_Hourglass is set. From there, quest_panel2 shows until the button puzzle
			// is solved, quest_panel3 until item14Get, and quest_panel4 after that.
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_hourglass1"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_hourglass2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_hourglass2_bac"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_sand1"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_sand2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel1"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel3"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel4"]);
        }
        else if (!Globals.flags["item13Use_Hourglass"])
        {
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_hourglass1"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_hourglass2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_hourglass2_bac"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_sand1"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_sand2"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_quest_panel1"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel3"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel4"]);
        }
        else
        {
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_hourglass1"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_hourglass2"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_hourglass2_bac"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_sand1"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_sand2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel1"]);
            if (!Globals.flags["R2_ButtonQuestClear"])
            {
				GameScript.ObjectMoveIn(GO_detail3["room2detail3_quest_panel2"]);
				GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel3"]);
				GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel4"]);
            }
            else
            {
				GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel2"]);
                if (!Globals.flags["item14Get"])
                {
					GameScript.ObjectMoveIn(GO_detail3["room2detail3_quest_panel3"]);
					GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel4"]);
                }
                else
                {
					GameScript.ObjectMoveOut(GO_detail3["room2detail3_quest_panel3"]);
					GameScript.ObjectMoveIn(GO_detail3["room2detail3_quest_panel4"]);
                }
			}
		}


		//ネジ、板（拡大）
		if (!Globals.flags["item18Use"])
        {
			// Plates 1 to 5 follow the same flag chain as the right trophy on the board. The
			// difference is the last step: after item19Get, plate5 shows instead of an earlier
			// plate coming back.
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_plate1"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate2"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate3"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate4"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate5"]);
        }
        else
        {
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate1"]);
            if (!Globals.flags["item17Use"])
            {
				GameScript.ObjectMoveIn(GO_detail3["room2detail3_plate2"]);
				GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate3"]);
				GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate4"]);
				GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate5"]);
            }
            else
            {
				GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate2"]);
                if (!Globals.flags["R2_PanelQuestClear"])
                {
					GameScript.ObjectMoveIn(GO_detail3["room2detail3_plate3"]);
					GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate4"]);
					GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate5"]);
                }
                else
                {
					GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate3"]);
                    if (!Globals.flags["item19Get"])
                    {
						GameScript.ObjectMoveIn(GO_detail3["room2detail3_plate4"]);
						GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate5"]);
                    }
                    else
                    {
						GameScript.ObjectMoveOut(GO_detail3["room2detail3_plate4"]);
						GameScript.ObjectMoveIn(GO_detail3["room2detail3_plate5"]);
                    }
                }
            }
        }


		//トロフィー左（拡大）
		if (!Globals.flags["item2Get"])
        {
			// Same item2Get test as on the board, so both views lose the trophy together.
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_trophy_left"]);
        }
        else 
        {
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_trophy_left"]);
        }

		//板ボタン（拡大）
		if (!Globals.flags["item17Use"])
        {
			// Until item17Use only the hole is shown; after it, the dial panel shows. The
			// sandpaper is in only between the dial solve and item19Get.
			GameScript.ObjectMoveIn(GO_detail4["room2detail4_plate_hole"]);
			GameScript.ObjectMoveOut(GO_detail4["quest_panel"]);
			GameScript.ObjectMoveOut(GO_detail4["room2detail4_sandpaper"]);
        }
        else
        {
			GameScript.ObjectMoveOut(GO_detail4["room2detail4_plate_hole"]);
			GameScript.ObjectMoveIn(GO_detail4["quest_panel"]);
            if (!Globals.flags["R2_PanelQuestClear"])
            {
				GameScript.ObjectMoveOut(GO_detail4["room2detail4_sandpaper"]);
            }
            else
            {
                if (!Globals.flags["item19Get"])
                {
					GameScript.ObjectMoveIn(GO_detail4["room2detail4_sandpaper"]);
                }
                else
                {
					GameScript.ObjectMoveOut(GO_detail4["room2detail4_sandpaper"]);
                }
            }
        }

        //ガラス（拡大）
        if (!Globals.flags["R2_ButtonQuestClear"])
        {
            // The glass is removed once the button puzzle is solved. OnClickDetail_MoonGet also
            // returns early until that flag is set.
            GameScript.ObjectMoveIn(GO_detail5["room2detail5_glass"]);
        }
        else
        {
			GameScript.ObjectMoveOut(GO_detail5["room2detail5_glass"]);
        }

		//月（拡大）
		if (!Globals.flags["item14Get"])
        {
			// The moon stays until item14Get is set by OnClickDetail_MoonGet.
			GameScript.ObjectMoveIn(GO_detail5["room2detail5_moon"]);
        }
        else
        {
			GameScript.ObjectMoveOut(GO_detail5["room2detail5_moon"]);
        }
    }

    /// <summary>
    /// Marks coin 2 as collected and adds one to the shared hint coin count. The redraw then parks
    /// the coin at (1500, 0). HintCoin6Get does the same for coin 6.
    /// </summary>
    public static void HintCoin2Get(){
        Globals.coinFlags["hintCoin2Get"] = true;
        Globals.coinCount["hintCoin"]++;
        Sound.PlaySE("Sound/hintcoin", 1, 1f);
        GameScript.StartEventMode(new[] { "textonly ヒントコインを入手しました@" });
        ChangeImagesByFlag();
    }

    public static void HintCoin6Get(){
        Globals.coinFlags["hintCoin6Get"] = true;
        Globals.coinCount["hintCoin"]++;
        Sound.PlaySE("Sound/hintcoin", 1, 1f);
        GameScript.StartEventMode(new[] { "textonly ヒントコインを入手しました@" });
        ChangeImagesByFlag();
    }

    /// <summary>
    /// Item pickups here share one pattern. When itemAll is set they refuse with a full-inventory
    /// text. Otherwise they add the item, set its Get flag, redraw, show the ItemGet window with
    /// the item_get_&lt;n&gt; sprite and play the pickup sound. For this one: item 2, flag
    /// item2Get, sprite item_get_2.
    /// </summary>
    public static void OnClickDetail_TrophyGet()
    {
        if (!Globals.flags["itemAll"])
        {
            GameScript.GetItem(2);
            // The flag is set before the redraw so that the redraw already hides the trophy from
            // both views.
            Globals.flags["item2Get"] = true;
            ChangeImagesByFlag();
            ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_2");
            Control.subLayouts["ItemGet"].SetActive(true);
            Sound.PlaySE("Sound/item_get", 1, 1f);

            GameScript.StartEventMode(new[] { 
                "text このトロフィー、すごく重いです@ kyouka_niga",
                "changeimagesbyflag()",
            });
        } else
        {
            GameScript.StartEventMode(new[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
        }
    }

    /// <summary>
    /// The box opens only once lightOn reaches 3; below that the click is ignored without a
    /// message. Example: lightOn 2 returns here; lightOn 3 sets matchBoxOpen, and the redraw shows
    /// match_box2 and the scissors.
    /// </summary>
    public static void OnClickDetail_MatchBoxOpen()
    {
        if (Globals.count["lightOn"] <= 2)
        {
            return;
        }

        Globals.flags["matchBoxOpen"] = true;
        ChangeImagesByFlag();
    }

    /// <summary>
    /// Pickup pattern with item 6. Setting item6Get makes the redraw remove the scissors from the
    /// open match box.
    /// </summary>
    public static void OnClickDetail_ScissorsGet()
    {
        if (!Globals.flags["itemAll"])
        {
            GameScript.GetItem(6);
            Globals.flags["item6Get"] = true;
            ChangeImagesByFlag();
            ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_6");
            Control.subLayouts["ItemGet"].SetActive(true);
            Sound.PlaySE("Sound/item_get", 1, 1f);

            GameScript.StartEventMode(new[] { "text 小さなハサミですね@ kyouka_warai",
            "changeimagesbyflag()"});
        }
        else
        {
            GameScript.StartEventMode(new[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
        }
    }

    /// <summary>
    /// Needs no item. The redraw swaps page1 for pages 2 and 3.
    /// </summary>
    public static void OnClickDetail_BookOpen()
    {
		Globals.flags["bookOpen"] = true;
        ChangeImagesByFlag();
        Sound.PlaySE("Sound/paper", 1, 1f);
    }

    public static void OnClickDetail_ScissorsUse()
    {
        // The scissors cut only when item6 is the selected item. Any other selection, or none,
        // shows the dotted-line remark. Item 7 and the flags are given at once, so a game quit
        // while a text still waits keeps them; the event script only shows them.
        if (Globals.selectedItem == 6)
        {
        if (!Globals.flags["itemAll"])
        {
                GameScript.LostItem(6);
                Globals.flags["item6Use"] = true;
                GameScript.GetItem(7);
                Globals.flags["item7Get"] = true;
                GameScript.StartEventMode(new[] {
                    "se item_get",
                    "itemgetwindow 7",
                    "text とりあえず、切っておきましょうか@ kyouka_warai",
				    "changeimagesbyflag()",
                });
                // Reports a clear event labelled 7 after the exchange.
                dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "7");
        }
        else
        {
            GameScript.StartEventMode(new[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
        }
        }
        else
        {
            GameScript.StartEventMode(new[] { "text この点線はなんでしょうか？@ kyouka_komari" });
        }
        
    }

    /// <summary>
    /// Sets elevatorOpen so the redraw swaps door1 for door2. Nothing in this class clears the flag
    /// again.
    /// </summary>
    public static void OnClick_ElevatorOpen()
    {
        Globals.flags["elevatorOpen"] = true;
        ChangeImagesByFlag();
        Sound.PlaySE("Sound/elevator", 1, 1f);
    }

    /// <summary>
    /// Leaves the room. The stage and room numbers are written to Globals first, then the texture
    /// and layout calls run, then this room is redrawn and a blackout event starts.
    /// </summary>
    public static void OnClick_MoveStage3()
    {
        Globals.nowStage = 3;
        Globals.nowRoom = 8;
        detailLayout1.SetActive(false);

        GameScript.ChangeTexture();
        GameScript.SetActiveRoomLayout();
        ChangeImagesByFlag();
        GameScript.StartEventMode(new string[] { "blackout()" });
    }

    /// <summary>
    /// Item 13 on the zoomed hourglass. The item is removed only when item13Use_Lid and
    /// item13Use_Hole are both already set, so it stays in the inventory while either is unset.
    /// Example: Hole set and Lid unset, so the hourglass breaks and item 13 is kept.
    /// </summary>
    public static void OnClickDetail_HammerUse_Hourglass()
    {
        if (Globals.selectedItem == 13)
        {
			if (Globals.flags["item13Use_Lid"] && Globals.flags["item13Use_Hole"])
            {
				GameScript.LostItem(13);
			}
			Globals.flags["item13Use_Hourglass"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/glass_break", 1, 1f);
			GameScript.StartEventMode(new[] {
                "text ご、ごめんなさい！@ kyouka_ikari"
			});
		}
		else
		{
            // Without item 13 selected, the remark shown depends on room5Visit.
            if (!Globals.flags["room5Visit"])
            {
                GameScript.StartEventMode(new[] { "text ガラスでできた砂時計ですね@ kyouka_hohoemi" });
            }
            else
            {
				GameScript.StartEventMode(new[] { "text なんでしょう、あの機械…！？@ kyouka_odoroki" });
			}
		}
    }

	/// <summary>
	/// Returns silently until the button puzzle is solved, the same flag that removes the glass.
	/// After that it follows the pickup pattern with item 14.
	/// </summary>
	public static void OnClickDetail_MoonGet()
	{
		if (!Globals.flags["R2_ButtonQuestClear"])
        {
			return;
		}

		if (!Globals.flags["itemAll"])
		{
            GameScript.GetItem(14);
			Globals.flags["item14Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_14");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);

			GameScript.StartEventMode(new[] {
				"text これは何でしょう？@ kyouka_komari",
			"changeimagesbyflag()"
			});
		}
		else
		{
			GameScript.StartEventMode(new[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}
	}

	/// <summary>
	/// Item 18 on plate1 consumes the item and sets item18Use. The redraw then advances both the
	/// plate and the right trophy to their second stage.
	/// </summary>
	public static void OnClickDetail_DriverUse()
    {
        if (Globals.selectedItem == 18)
        {
			GameScript.LostItem(18);
			Globals.flags["item18Use"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(new[] {
				"text 外れました♪@ kyouka_warai"
			});
		}
		else
		{
			GameScript.StartEventMode(new[] { "text ネジで止められてますね@ kyouka_ikari" });
		}
	}

    /// <summary>
    /// Item 17 fits the hole in the plate view. Setting item17Use makes the redraw replace the hole
    /// with the dial panel.
    /// </summary>
    public static void OnClickDetail_QuestPanelUse()
    {
        if (Globals.selectedItem == 17)
        {
			GameScript.LostItem(17);
			Globals.flags["item17Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/mono_in", 1, 1f);
			GameScript.StartEventMode(new[] {
				"text ピッタリはまりました@ kyouka_warai"
			});
		}
		else
		{
			GameScript.StartEventMode(new[] { "text この窪みは何でしょう？@ kyouka_hohoemi" });
		}
    }

	/// <summary>
	/// Pickup pattern with item 19. Setting item19Get moves the plate to stage 5 and returns the
	/// right trophy to stage 3.
	/// </summary>
	public static void OnClickDetail_SandPaperGet()
	{
		if (!Globals.flags["itemAll"])
		{
			GameScript.GetItem(19);
			Globals.flags["item19Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_19");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);

			GameScript.StartEventMode(new[] { "text 紙やすりみたいですね@ kyouka_warai",
		    "changeimagesbyflag()"});
		}
		else
		{
			GameScript.StartEventMode(new[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}
	}


	/// <summary>
	/// Clears the sequence only while the puzzle is unsolved, so calls after the solve keep the
	/// winning order. Resetting count_button inside the loop has the same effect as resetting it
	/// once together with order[1..6].
	/// </summary>
	public static void R2_ButtonQuestSetImage()
    {
        if (!Globals.flags["R2_ButtonQuestClear"])
        {   
			for (int i = 1; i <= 6; i++)
			{
				count_button = 0;
				order[i] = 0;
			}
        }
    }

	/// <summary>
	/// Records a press of button 1 or 2 in the next slot of order and then judges it. Any other
	/// number records nothing, but the judge still runs on the current state. Example: presses 1,1
	/// give count_button 2 and order[1..2] = 1,1.
	/// </summary>
	public static void R2_ButtonQuestClickCard(int buttonNumber)
	{
		if (!Globals.flags["R2_ButtonQuestClear"])
		{
            for (int i = 1; i <= 2; i++)
            {
                if(buttonNumber == i){
                    count_button++;
                    order[count_button] = buttonNumber;
                }
            }
           
			R2_ButtonQuestClearJudge();
		}
	}

	/// <summary>
	/// Checks only the latest press against the sequence 1,1,1,2,2,1 and wipes the whole sequence
	/// on a mismatch, so the wrong press does not start a new attempt. Example: presses 1,1,2 reach
	/// count 3 with order[3] = 2, which is not 1, so everything returns to 0. Since a mismatch
	/// resets at once, count_button never passes 6.
	/// </summary>
	public static void R2_ButtonQuestClearJudge()
	{
        if(count_button == 1){
            if(order[1] != 1){
                R2_ButtonQuestSetImage();
            }
    }
        else if(count_button == 2){
            if(order[2] != 1){
                R2_ButtonQuestSetImage();
            }
        }
		else if (count_button == 3)
		{
			if (order[3] != 1)
			{
                R2_ButtonQuestSetImage();
            }
        }
		else if (count_button == 4)
		{
			if (order[4] != 2)
			{
                R2_ButtonQuestSetImage();
            }
        }
		else if (count_button == 5)
		{
			if (order[5] != 2)
			{
                R2_ButtonQuestSetImage();
            }
        }
		else if (count_button == 6)
		{
			if (order[6] != 1)
			{
                R2_ButtonQuestSetImage();
            }
        }
		// After a reset every slot is 0, so this test passes only on the sixth correct press in a
		// row.
		if (order[1] == 1 && order[2] == 1 && order[3] == 1 && order[4] == 2 && order[5] == 2 && order[6] == 1)
		{
			// Setting the flag also makes R2_ButtonQuestClickCard ignore later presses and keeps
			// OnChangeRoom from wiping the order.
			Globals.flags["R2_ButtonQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/answer", 1, 1f);
			GameScript.StartEventMode(new[] { "text 正解のようです♪@ kyouka_warai" });
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "13");
        }
    }

	/// <summary>
	/// Before the solve, each call restarts the dials at 1,1,1 and discards partial turns. After
	/// the solve, they are pinned at the winning 3,7,6. Either way the sprites are redrawn to
	/// match.
	/// </summary>
	public static void R2_PanelQuestResetPanel()
    {
        if (!Globals.flags["R2_PanelQuestClear"])
		{
			panel[1] = 1; panel[2] = 1; panel[3] = 1;
			R2_PanelQuestSetPanelImage();
		}
        else{
			panel[1] = 3; panel[2] = 7; panel[3] = 6;
			R2_PanelQuestSetPanelImage();
		}
    }
    /// <summary>
    /// Advances one dial by one step, wrapping from 7 back to 1, then redraws and judges. Example:
    /// from the start, dial 1 needs two clicks to reach 3, dial 2 six to reach 7 and dial 3 five to
    /// reach 6. One more click on dial 2 then wraps it to 1.
    /// </summary>
    public static void R2_PanelQuestClickPanel(int panelNumber)
    {
        if(!Globals.flags["R2_PanelQuestClear"])
        {
            panel[panelNumber] += 1;
            if (panel[panelNumber] > 7)
            {
                panel[panelNumber] = 1;
            }
            R2_PanelQuestSetPanelImage();
            R2_PanelQuestClearJudge();
        }
    }

    /// <summary>
    /// Each sprite name joins the dial number and its value, so dial 2 showing 7 uses
    /// room2detail4_button27. Each dial therefore needs a sprite for each value from 1 to 7.
    /// </summary>
    public static void R2_PanelQuestSetPanelImage()
    {
        ImageUtils.ChangeSprite(Control.subLayouts["Room2Detail4"].transform.Find("quest_panel/button1"), "room2detail4_button1" + panel[1]);
        ImageUtils.ChangeSprite(Control.subLayouts["Room2Detail4"].transform.Find("quest_panel/button2"), "room2detail4_button2" + panel[2]);
        ImageUtils.ChangeSprite(Control.subLayouts["Room2Detail4"].transform.Find("quest_panel/button3"), "room2detail4_button3" + panel[3]);
    }

    /// <summary>
    /// Passes on the click that completes 3,7,6. The flag then blocks further dial clicks, and the
    /// redraw brings out the sandpaper and the next plate and trophy stages.
    /// </summary>
    public static void R2_PanelQuestClearJudge()
    {
        if(panel[1]==3 && panel[2] == 7 && panel[3] == 6)
        {
            Globals.flags["R2_PanelQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/register", 1, 1f);   
			GameScript.StartEventMode(new[] { "text 何か出てきました！@ kyouka_odoroki" });
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "17");
        }
    }
}
