/*
 * Runs the room-to-room navigation of a point-and-click scene. Each numbered room is a Canvas
 * named "stage" plus its number, and exactly one is enabled at a time. The current room, its
 * background image path and the puzzle flags all live in PlayerPrefs, which other scripts can
 * read. Every move follows the same order: switch canvases, write "nowstage" and a default
 * "stagebg", show or hide the direction arrows with vectol_check, then let stage_state_check
 * adjust that room's sprites and possibly replace the background. A timed chain of callbacks plays
 * the bomb sequence in room 18.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class StageChanger : MonoBehaviour {
	
	/// <summary>
	/// Clips for the bomb sequence, played with PlayOneShot. Ordinary moves instead play the
	/// AudioSource's own clip.
	/// </summary>
	public AudioClip bom;
	public AudioClip shu;
	
	/// <summary>
	/// Exit table indexed by room number, with row 0 empty so that rooms 1 to 27 index directly.
	/// Each row is {left, bottom, right}, and 0 means no exit that way; for example room 1 goes
	/// left to 2, has no bottom exit and goes right to 4. vectol_check uses these zeros to hide the
	/// arrows. The bottom entry for room 17 is overridden in OnClick_bot.
	/// </summary>
	public int[][] stagecontrol = new int[][] {
		new int[3],
		new int[]{2, 0, 4},     //1
        new int[]{3, 0, 1},     //2
        new int[]{4, 0, 2},     //3
        new int[]{1, 0, 3},     //4
        new int[]{0, 1, 0},     //5
        new int[]{0, 1, 0},     //6
        new int[]{0, 2, 0},     //7
        new int[]{0, 2, 0},     //8
        new int[]{0, 8, 0},     //9
        new int[]{0, 4, 0},     //10
        new int[]{14, 0, 12},    //11
        new int[]{11, 0, 13},    //12
        new int[]{12, 0, 14},    //13
        new int[]{13, 0, 11},    //14
        new int[]{0, 11, 0},     //15
        new int[]{0, 15, 0},     //16
        new int[]{0, 11, 0},    //17
        new int[]{0, 11, 0},    //18
        new int[]{0, 12, 0},    //19
        new int[]{0, 12, 0},    //20
        new int[]{0, 13, 0},    //21
        new int[]{0, 21, 0},    //22
        new int[]{0, 14, 0},    //23
        new int[]{0, 23, 0},    //24
        new int[]{0, 23, 0},    //25
        new int[]{0, 23, 0},    //26
        new int[]{0, 26, 0},    //27
	};
	
	/// <summary>
	/// Restores the saved room when the scene loads. It normalises a few flags first, then runs the
	/// same background, arrow and room-state steps as a move.
	/// </summary>
	void Start() {
		int item8 = PlayerPrefs.GetInt("Item_8", 0);
		int stage = PlayerPrefs.GetInt("nowstage", 1);
		

		// Room 6 is never restored; a reload in room 6 falls back to room 1.
		if(stage == 6) {
			PlayerPrefs.SetInt("nowstage", 1);
			stage = 1;
		}
		// Resuming in room 17 marks all three of its entry flags.
		if(stage == 17) {
			PlayerPrefs.SetInt("Stage_state_17_1", 1);
			PlayerPrefs.SetInt("Stage_state_17_2", 1);
			PlayerPrefs.SetInt("Stage_state_17_3", 1);
		}
		// Item_8 equal to 2 is the value Stage18_godown writes when the bomb is used. Here it is
		// moved to 1 so this block runs only once for that value, and it sets room 1 to state 4
		// and room 18 to state 1.
		if(item8 == 2) {
			PlayerPrefs.SetInt("Stage_State_1", 4);
			PlayerPrefs.SetInt("Stage_State_18", 1);
			PlayerPrefs.SetInt("Item_8", 1);
		}
		// Builds the background path from the room number padded to three digits, a literal "0",
		// and the room state, which defaults to 1. Room 14 in state 2 gives "back01402".
		int stageState = PlayerPrefs.GetInt("Stage_State_" + stage, 1);
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back" + stage.ToString("D3") + "0" + stageState);
		
		// Only the Canvas component is toggled, not the GameObject. GameObject.Find only returns
		// active objects, so keeping the object active lets later lookups by name keep working.
		GameObject.Find("stage"+stage).GetComponent<Canvas>().enabled = true;
		
		// stage_state_check must run after the generic "stagebg" write, because for several rooms
		// it overwrites that key.
		vectol_check(stage);
		stage_state_check(stage);
		
		PlayerPrefs.Save();

	}
	

	/// <summary>
	/// Handles the bottom arrow. It repeats stage_change_fnc inline and also clears the overlay
	/// flag.
	/// </summary>
	public void OnClick_bot() {
		int stage = PlayerPrefs.GetInt("nowstage", 1);
		// Reads the bottom entry of the current row, for example 9 leads to 8 and 16 leads to 15.
		int next = stagecontrol[stage][1];
		// Room 17 can be entered from 11, 22 or 14. Each entry method records Stage_kind_17 as 1,
		// 2 or 3, and this switch sends the player back the way they came. Any other kind keeps
		// the table's 11.
		if(stage == 17) {
			int stage17Kind = PlayerPrefs.GetInt("Stage_kind_17", 1);
			switch(stage17Kind) {
			case 1:
				next = 11;
				break;
			case 2:
				next = 22;
				break;
			case 3:
				next = 14;
				break;
			}
		}
		
		// Disables the current canvas before enabling the next one, so only one room is visible.
		GameObject.Find("stage"+stage).GetComponent<Canvas>().enabled = false;

		GameObject.Find("stage"+next).GetComponent<Canvas>().enabled = true;
		
		// Saves the new room before stage_state_check runs, so the room checks and a reload both
		// see the new number.
		PlayerPrefs.SetInt("nowstage", next);
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back" + next.ToString("D3") + "0" + PlayerPrefs.GetInt("Stage_State_" + next, 1));
		// Resets the overlay on every arrow move. Room 3 may set it again in stage_state_check,
		// which runs afterwards.
		PlayerPrefs.SetInt("stagebg_over_show", 0);
		PlayerPrefs.Save();
		
		vectol_check(next);
		stage_state_check(next);
		
		// Plays the component's assigned clip as the movement sound.
		GetComponent<AudioSource>().Play() ;
	}
	
	/// <summary>
	/// Same steps as OnClick_bot but with the right column and no special cases. For example 1
	/// leads to 4 and 11 leads to 12.
	/// </summary>
	public void OnClick_right() {
		int stage = PlayerPrefs.GetInt("nowstage", 1);
		// There is no check here for a 0 entry.
		int next = stagecontrol[stage][2];

		GameObject.Find("stage"+stage).GetComponent<Canvas>().enabled = false;

		GameObject.Find("stage"+next).GetComponent<Canvas>().enabled = true;

		PlayerPrefs.SetInt("nowstage", next);
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back" + next.ToString("D3") + "0" + PlayerPrefs.GetInt("Stage_State_" + next, 1));
		PlayerPrefs.SetInt("stagebg_over_show", 0);
		PlayerPrefs.Save();
		
		vectol_check(next);
		stage_state_check(next);
		
		GetComponent<AudioSource>().Play() ;
	}
	/// <summary>
	/// Mirror of OnClick_right using the left column. Rooms 1 to 4 and 11 to 14 each form a ring,
	/// for example 1, 2, 3, 4 and back to 1.
	/// </summary>
	public void OnClick_left() {
		int stage = PlayerPrefs.GetInt("nowstage", 1);
		int next = stagecontrol[stage][0];
		
		GameObject.Find("stage"+stage).GetComponent<Canvas>().enabled = false;
		
		GameObject.Find("stage"+next).GetComponent<Canvas>().enabled = true;

		PlayerPrefs.SetInt("nowstage", next);
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back" + next.ToString("D3") + "0" + PlayerPrefs.GetInt("Stage_State_" + next, 1));
		PlayerPrefs.SetInt("stagebg_over_show", 0);
		PlayerPrefs.Save();
		
		vectol_check(next);
		stage_state_check(next);
		
		GetComponent<AudioSource>().Play() ;
	}
	
	/// <summary>
	/// Enables each arrow Image exactly when the matching table entry is non-zero. Rows 5 to 10 and
	/// 15 to 27 show only the bottom arrow.
	/// </summary>
	public void vectol_check(int nowstage) {
		if(stagecontrol[nowstage][0] != 0) {
			GameObject.Find("/ItemVectol/vectol_left").GetComponent<Image>().enabled = true;
		} else {
			GameObject.Find("/ItemVectol/vectol_left").GetComponent<Image>().enabled = false;
		}
		if(stagecontrol[nowstage][1] != 0) {
			GameObject.Find("/ItemVectol/vectol_bot").GetComponent<Image>().enabled = true;
		} else {
			GameObject.Find("/ItemVectol/vectol_bot").GetComponent<Image>().enabled = false;
		}
		if(stagecontrol[nowstage][2] != 0) {
			GameObject.Find("/ItemVectol/vectol_right").GetComponent<Image>().enabled = true;
		} else {
			GameObject.Find("/ItemVectol/vectol_right").GetComponent<Image>().enabled = false;
		}
	}
	
	/// <summary>
	/// Applies the saved puzzle state of the room just entered. Rooms without a block keep the
	/// default background and their current sprites. Some blocks also reset that room's state on
	/// every entry, which undoes progress made during an earlier visit.
	/// </summary>
	public void stage_state_check(int nowstage) {
		//------------------------------
		// 1
		//------------------------------
		if(nowstage == 1) {
			// State 4 (written by Start after the bomb) shows the upward link, and state 5
			// (written by after_bomb) shows the link to room 6. Any other value hides both.
			int stage1State = PlayerPrefs.GetInt("Stage_State_1", 1);
			
			if(stage1State == 4) {
				GameObject.Find("/stage1/stage01_goup").GetComponent<Image>().enabled = true;
			} else {
				GameObject.Find("/stage1/stage01_goup").GetComponent<Image>().enabled = false;
			}
			if(stage1State == 5) {
				GameObject.Find("/stage1/stage01_to6").GetComponent<Image>().enabled = true;
			} else {
				GameObject.Find("/stage1/stage01_to6").GetComponent<Image>().enabled = false;
			}
		}
		//------------------------------
		// 3
		//------------------------------
		if(nowstage == 3) {
			// Locker states 1 and 2 set an overlay image rather than replacing the background.
			// State 3 replaces the base background, choosing by whether Item_3 is still 0.
			int lockerState3 = PlayerPrefs.GetInt("locker_state3", 0);
			int item1 = PlayerPrefs.GetInt("Item_1", 0);
			int item3 = PlayerPrefs.GetInt("Item_3", 0);
			
			if(lockerState3 == 1) {
				PlayerPrefs.SetInt("stagebg_over_show", 1);
				PlayerPrefs.SetString("stagebg_over", "haikei/img1024x1024/back00303");
			}
			if(lockerState3 == 2) {
				PlayerPrefs.SetInt("stagebg_over_show", 1);
				PlayerPrefs.SetString("stagebg_over", "haikei/img1024x1024/back00304");
			}
			if(lockerState3 == 3) {
				if(item3 == 0) {
					PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00305");
				} else {
					PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00306");
				}
			}
			
			// The handle is hidden only when Item_1 is 2. Stage09_item01 itself only raises Item_1
			// to 1.
			if(item1 == 2) {
				GameObject.Find("/stage3/stage03_handle").GetComponent<Image>().enabled = false;
			}
			PlayerPrefs.Save();
		}
		//------------------------------
		// 7
		//------------------------------
		if(nowstage == 7) {
			// Every visit closes the box, hides the item and forces state 1 with its background.
			GameObject.Find("/stage7/stage07_box").GetComponent<Image>().enabled = true;
			GameObject.Find("/stage7/stage07_item02").GetComponent<Image>().enabled = false;
			
			PlayerPrefs.SetInt("Stage_State_7", 1);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00701");
			PlayerPrefs.Save();
		}
		//------------------------------
		// 9
		//------------------------------
		if(nowstage == 9) {
			// Resets the state to 1 on every entry, so Stage09_item01, which needs state 2, only
			// works after the cover is opened during the current visit.
			PlayerPrefs.SetInt("Stage_State_9", 1);
			PlayerPrefs.Save();
			GameObject.Find("/stage9/stage09_cover").GetComponent<Image>().enabled = true;
			GameObject.Find("/stage9/stage09_item01").GetComponent<Image>().enabled = false;
		}
		//------------------------------
		// 10
		//------------------------------
		if(nowstage == 10) {
			// The item8 sprite is always hidden here. State 1 shows the key and the unopened box,
			// and any other state shows the open box.
			int stage10State = PlayerPrefs.GetInt("Stage_State_10", 1);
			GameObject.Find("/stage10/stage10_item8").GetComponent<Image>().enabled = false;
			
			if(stage10State == 1) {
				GameObject.Find("/stage10/stage10_key").GetComponent<Image>().enabled = true;
				GameObject.Find("/stage10/stage10_box").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxnot").GetComponent<Image>().enabled = true;
				GameObject.Find("/stage10/stage10_boxclose").GetComponent<Image>().enabled = false;
			} else {
				GameObject.Find("/stage10/stage10_key").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage10/stage10_box").GetComponent<Image>().enabled = true;
				GameObject.Find("/stage10/stage10_boxnot").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxclose").GetComponent<Image>().enabled = false;
			}
			
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01001");
			PlayerPrefs.Save();
		}
		//------------------------------
		// 13
		//------------------------------
		if(nowstage == 13) {
			// The chair is visible only while room 13 is still in state 1.
			int stage13State = PlayerPrefs.GetInt("Stage_State_13", 1);
			if(stage13State == 1) {
				GameObject.Find("/stage13/stage13_chair").GetComponent<Image>().enabled = true;
			} else {
				GameObject.Find("/stage13/stage13_chair").GetComponent<Image>().enabled = false;
			}
		}
		//------------------------------
		// 14
		//------------------------------
		if(nowstage == 14) {
			// The background depends on rooms 13, 25 and 14 together, checked in that priority.
			// For example, room 13 in state 2, room 25 in state 1 and room 14 in state 2 gives
			// back01404.
			int stage25State = PlayerPrefs.GetInt("Stage_State_25", 1);
			int stage13State = PlayerPrefs.GetInt("Stage_State_13", 1);
			int stage14State = PlayerPrefs.GetInt("Stage_State_14", 1);
			int item6 = PlayerPrefs.GetInt("Item_6", 0);
			
			if(stage13State==1) {
				if(stage25State==1) {
					PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01401");
				} else {
					PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01402");
				}
			} else if(stage25State==1) {
				if(stage14State==1) {
					PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01403");
				} else {
					PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01404");
				}
			} else if(stage14State==1) {
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01405");
			} else {
				// Reached only when rooms 13, 25 and 14 have all left state 1. The unlocked door
				// (lock state 2 or more) picks 07 or 08 by whether Item_6 is held, and otherwise
				// 06 is used.
				int doorLockState = PlayerPrefs.GetInt("tobira_lock_state", 0);
				if(doorLockState >= 2) {
					if(item6 == 0) { 
						PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01407");
					} else {
						PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01408");
					}
				} else {
					PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01406");
				}
			}
			
			// In room 14 the chair appears only when room 14 is in state 1 and room 13 is not. The
			// panel shows once room 14 leaves state 1.
			if(stage14State==1) {
				if(stage13State==1) {
					GameObject.Find("/stage14/stage14_chair").GetComponent<Image>().enabled = false;
				} else {
					GameObject.Find("/stage14/stage14_chair").GetComponent<Image>().enabled = true;
				}
				GameObject.Find("/stage14/stage14_panel").GetComponent<Image>().enabled = false;
			} else {
				GameObject.Find("/stage14/stage14_chair").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage14/stage14_panel").GetComponent<Image>().enabled = true;
			}
		}
		//------------------------------
		// 16
		//------------------------------
		if(nowstage == 16) {
			// Item_4 still at 0 shows the item and background 01; once taken, the item is hidden
			// and background 02 is used.
			int item4 = PlayerPrefs.GetInt("Item_4", 0);
			if(item4 == 0) {
				GameObject.Find("/stage16/stage16_item4").GetComponent<Image>().enabled = true;
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01601");
			} else {
				GameObject.Find("/stage16/stage16_item4").GetComponent<Image>().enabled = false;
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01602");
				
			}
		}
		//------------------------------
		// 20
		//------------------------------
		if(nowstage == 20) {
			// The light flag is cleared on every entry. State 2 shows the light without the cover,
			// and the item5 sprite is hidden in both branches.
			int stage20State = PlayerPrefs.GetInt("Stage_State_20", 1);
			PlayerPrefs.SetInt("Stage20_light", 0);
			PlayerPrefs.Save();
			if(stage20State == 2) {
				GameObject.Find("/stage20/stage20_cover").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage20/stage20_light").GetComponent<Image>().enabled = true;
				GameObject.Find("/stage20/stage20_item5").GetComponent<Image>().enabled = false;
			} else {
				GameObject.Find("/stage20/stage20_cover").GetComponent<Image>().enabled = true;
				GameObject.Find("/stage20/stage20_light").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage20/stage20_item5").GetComponent<Image>().enabled = false;
			}
		}
		//------------------------------
		// 21
		//------------------------------
		if(nowstage == 21) {
			// State 1 shows the chair and hides the way to 22; any other state swaps them.
			// Stage13_to21 writes state 1 just before entering.
			int stage21State = PlayerPrefs.GetInt("Stage_State_21",1);
			if(stage21State == 1) {
				GameObject.Find("/stage21/stage21_chair").GetComponent<Image>().enabled = true;
				GameObject.Find("/stage21/stage21_to22").GetComponent<Image>().enabled = false;
			} else {
				GameObject.Find("/stage21/stage21_chair").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage21/stage21_to22").GetComponent<Image>().enabled = true;
			}
		}
		
		//------------------------------
		// 23
		//------------------------------
		if(nowstage == 23) {
			// The door lock state defaults to 0 here, so with no saved value the barred branch is
			// taken.
			int doorLockState = PlayerPrefs.GetInt("tobira_lock_state", 0);
			int item6 = PlayerPrefs.GetInt("Item_6",0);
			int stage25State = PlayerPrefs.GetInt("Stage_State_25",1);
				
			if(stage25State == 1) {
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02301");
			} else {
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02302");
			}
				
			// Lock state 2 or more hides the bar, the overlay and the links to 24 and 25. Lower
			// values show the bar, the overlay and the link to 26, but Stage23_to26 still checks
			// the lock itself.
			if(doorLockState >= 2) {
				GameObject.Find("/stage23/stage23_bar").GetComponent<Image>().enabled    = false;
				GameObject.Find("/stage23/stage23_overray").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage23/stage23_to24").GetComponent<Image>().enabled  = false;
				GameObject.Find("/stage23/stage23_to25").GetComponent<Image>().enabled  = false;

			} else {
				GameObject.Find("/stage23/stage23_bar").GetComponent<Image>().enabled    = true;
				GameObject.Find("/stage23/stage23_overray").GetComponent<Image>().enabled = true;
				GameObject.Find("/stage23/stage23_to26").GetComponent<Image>().enabled = true;
			}
			// While Item_6 is 0 the single bar is shown, and the grab sprite appears only once the
			// lock is at 2 or more. After pickup both are hidden.
			if(item6 == 0) {
				if(doorLockState >= 2) {
					GameObject.Find("/stage23/stage23_getbar").GetComponent<Image>().enabled = true;
				}
				GameObject.Find("/stage23/stage23_barone").GetComponent<Image>().enabled = true;
			} else {
				GameObject.Find("/stage23/stage23_getbar").GetComponent<Image>().enabled = false;
				GameObject.Find("/stage23/stage23_barone").GetComponent<Image>().enabled = false;
			}
		}
		//------------------------------
		// 24
		//------------------------------
		if(nowstage == 24) {
			// The button is shown only for lock state exactly 1; 0 and 2 or more hide it.
			int stage25State = PlayerPrefs.GetInt("Stage_State_25", 1);
			int doorLockState = PlayerPrefs.GetInt("tobira_lock_state",0);
			if(stage25State == 1) {
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02401");
			} else {
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02402");
			}
			if(doorLockState == 1) {
				GameObject.Find("/stage24/stage24_btn").GetComponent<Image>().enabled = true;
			} else {
				GameObject.Find("/stage24/stage24_btn").GetComponent<Image>().enabled = false;
			}
			// Clears the overlay because this room can also be reached through stage_change_fnc,
			// which leaves it unchanged.
			PlayerPrefs.SetInt("stagebg_over_show", 0);
			PlayerPrefs.Save();
		}
		//------------------------------
		// 25
		//------------------------------
		if(nowstage == 25) {
			// Chooses background 01 or 02 by whether room 25 is still in state 1, the same test
			// rooms 14, 23 and 24 use.
			int stage25State = PlayerPrefs.GetInt("Stage_State_25", 1);
			if(stage25State == 1) {
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02501");
			} else {
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02502");
			}
		}
		//------------------------------
		// 26
		//------------------------------
		if(nowstage == 26) {
			// The bom sprite is hidden on entry. The link to 27 is shown only while Item_7 is
			// still 0.
			int item7 = PlayerPrefs.GetInt("Item_7", 0);
			GameObject.Find("/stage26/bom").GetComponent<Image>().enabled = false;
			if(item7 == 0) {
				GameObject.Find("/stage26/stage26_to27").GetComponent<Image>().enabled = true;
			} else {
				GameObject.Find("/stage26/stage26_to27").GetComponent<Image>().enabled = false;
			}
		}
		//------------------------------
		// 27
		//------------------------------
		if(nowstage == 27) {
			// Shows the item and background 01 until Item_7 is taken, then background 02.
			int item7 = PlayerPrefs.GetInt("Item_7", 0);
			if(item7 == 0) {
				GameObject.Find("/stage27/stage27_item7").GetComponent<Image>().enabled = true;
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02701");
			} else {
				GameObject.Find("/stage27/stage27_item7").GetComponent<Image>().enabled = false;
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02702");
			}
		}
	}
	
	/// <summary>
	/// Ending sequence. It hides the bottom arrow, starts growing the background, and hands the
	/// scene change to FadeManager.
	/// </summary>
	public void ClearGame() {
		GameObject.Find("/ItemVectol/vectol_bot").GetComponent<Image>().enabled = false;
		RectTransform rectTransform = GameObject.Find("/StageBg/Background").GetComponent<RectTransform>();
		// DOTween.Init arguments: no recycling by default, safe mode on, and log errors only.
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly) ;
		// Animates the background's sizeDelta to 1300 by 1300 over 3 seconds. That is longer than
		// the 2.0 passed to LoadLevel.
		rectTransform.DOSizeDelta(new Vector2(1300, 1300), 3.0f);
		FadeManager.Instance.LoadLevel("End", 2.0F);
	}
	
	
	
	/// <summary>
	/// Each StageNN method below is a hotspot handler. It calls stage_change_fnc with its own
	/// source and target, plays the move sound, then refreshes the arrows and room state for the
	/// target.
	/// </summary>
	public void Stage01_goup() {
		int n = 5;
		PlayerPrefs.SetInt("Stage_State_5", 1);
		stage_change_fnc(1, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// Room 6 is not restored on reload; Start sends it back to 1.
	/// </summary>
	public void Stage01_to6() {
		int n = 6;
		stage_change_fnc(1, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage02_tap_kougu() {
		int n = 7;
		stage_change_fnc(2, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}

	public void Stage02_tap_bike() {
		int n = 8;
		stage_change_fnc(2, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage08_tap_bike() {
		int n = 9;
		stage_change_fnc(8, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage04_tap_box() {
		int n = 10;
		stage_change_fnc(4, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	
	public void Stage05_goup() {
		int n = 11;
		stage_change_fnc(5, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// Uses room 18's saved state for the background, unlike most handlers, which pass 1.
	/// </summary>
	public void Stage11_godown() {
		int n = 18;
		int stage18State = PlayerPrefs.GetInt("Stage_State_18", 1);
		stage_change_fnc(11, n, stage18State);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// Records kind 1 so that the bottom arrow in room 17 returns to 11. The canvas must be
	/// switched before stage17_reset hides that room's buttons.
	/// </summary>
	public void Stage11_panel() {
		int n = 17;
		PlayerPrefs.SetInt("Stage_kind_17", 1);
		PlayerPrefs.SetInt("Stage_state_17_1", 1);
		stage_change_fnc(11, n, 1);
		// Clears the button sprites in room 17 on every entry, including the entries from 22 and
		// 14.
		stage17_reset();
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage11_tree() {
		int n = 15;
		stage_change_fnc(11, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// Passes room 20's saved state so that the default background matches the light or cover
	/// chosen in stage_state_check.
	/// </summary>
	public void Stage12_to20() {
		int n = 20;
		int stage20State = PlayerPrefs.GetInt("Stage_State_20", 1);
		stage_change_fnc(12, n, stage20State);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage12_to19() {
		int n = 19;
		stage_change_fnc(12, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// Forces room 21 into state 1 before entering, so the chair is always shown on arrival from
	/// 13.
	/// </summary>
	public void Stage13_to21() {
		int n = 21;
		PlayerPrefs.SetInt("Stage_State_21", 1);
		stage_change_fnc(13, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage14_to23() {
		int n = 23;
		stage_change_fnc(14, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// Kind 3 makes the bottom arrow in room 17 return to 14.
	/// </summary>
	public void Stage14_to17() {
		int n = 17;
		PlayerPrefs.SetInt("Stage_kind_17", 3);
		PlayerPrefs.SetInt("Stage_state_17_3", 1);
		stage_change_fnc(14, n, 1);
		stage17_reset();
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage15_tree() {
		int n = 16;
		stage_change_fnc(15, n, 1);
		PlayerPrefs.Save();
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	
	
	/// <summary>
	/// With item 8 selected, the bomb sequence starts instead of moving. The arrow and hotspot are
	/// hidden until after_bomb2 restores them, and Item_8 and the selection are saved immediately.
	/// Otherwise the player moves to room 1 using its saved state.
	/// </summary>
	public void Stage18_godown() {
		int selectitem = PlayerPrefs.GetInt("selectitem", 0);
		if(selectitem == 8) {
			GetComponent<AudioSource>().PlayOneShot(shu) ;
			GameObject.Find("/ItemVectol/vectol_bot").GetComponent<Image>().enabled = false;
			GameObject.Find("/stage18/stage18_godown").GetComponent<Image>().enabled = false;
			GameObject.Find("/stage18/bom").GetComponent<Animation>().Play("bom");
			GameObject.Find("/stage18/bom").GetComponent<Image>().enabled = true;
			PlayerPrefs.SetInt("Item_8", 2);
			PlayerPrefs.SetInt("selectitem", 0);
			PlayerPrefs.Save();
			// Invoke finds play_bom by its string name, so renaming that method silently breaks
			// the chain. The whole sequence takes about 1.7 + 0.5 + 1.5 = 3.7 seconds.
			Invoke("play_bom", 1.7f);
		} else {
			int n = 1;
			int stage1State = PlayerPrefs.GetInt("Stage_State_1", 1);
			stage_change_fnc(18, n, stage1State);
			GetComponent<AudioSource>().Play();
			vectol_check(n);
			stage_state_check(n);
		}
	}
	
	/// <summary>
	/// Plays the explosion clip and fades the flash image to full opacity over 0.5 seconds, then
	/// chains to after_bomb.
	/// </summary>
	void play_bom() {
		GetComponent<AudioSource>().PlayOneShot(bom) ;
		GameObject.Find("/stage18/stage18_bomb").GetComponent<Image>().DOFade(1.0f, 0.5f).OnComplete(after_bomb);
	}
	/// <summary>
	/// While the flash is opaque, it switches the background and sets room 1 to state 5 and room 18
	/// to state 3. It then fades the flash out over 1.5 seconds before restoring the controls.
	/// </summary>
	void after_bomb() {
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01803");
		PlayerPrefs.SetInt("Stage_State_1", 5);
		PlayerPrefs.SetInt("Stage_State_18", 3);
		PlayerPrefs.Save();
		GameObject.Find("/stage18/stage18_bomb").GetComponent<Image>().DOFade(0.0f, 1.5f).OnComplete(after_bomb2);
	}
	/// <summary>
	/// Re-enables the arrow and hotspot that Stage18_godown hid.
	/// </summary>
	void after_bomb2() {
		GameObject.Find("/ItemVectol/vectol_bot").GetComponent<Image>().enabled = true;
		GameObject.Find("/stage18/stage18_godown").GetComponent<Image>().enabled = true;
	}
	
	
	public void Stage21_to22() {
		int n = 22;
		stage_change_fnc(21, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// Kind 2 makes the bottom arrow in room 17 return to 22.
	/// </summary>
	public void Stage22_to17() {
		int n = 17;
		PlayerPrefs.SetInt("Stage_kind_17", 2);
		PlayerPrefs.SetInt("Stage_state_17_2", 1);
		stage_change_fnc(22, n, 1);
		stage17_reset();
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	public void Stage23_to24() {
		int n = 24;
		stage_change_fnc(23, n, 1);
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	/// <summary>
	/// stage_change_fnc does not touch the overlay flag, so this handler and the next two clear it
	/// themselves.
	/// </summary>
	public void Stage23_to25() {
		int n = 25;
		stage_change_fnc(23, n, 1);
		PlayerPrefs.SetInt("stagebg_over_show", 0);
		PlayerPrefs.Save();
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	public void Stage23_to26() {
		int n = 26;
		// Defaults to 1, unlike stage_state_check's 0. With no saved value the move is ignored,
		// and lock state 2 or more is required.
		int doorLockState = PlayerPrefs.GetInt("tobira_lock_state",1);
		if(doorLockState >= 2) {
			stage_change_fnc(23, n, 1);
			PlayerPrefs.SetInt("stagebg_over_show", 0);
			PlayerPrefs.Save();
			GetComponent<AudioSource>().Play();
			vectol_check(n);
			stage_state_check(n);
		}
	}
	public void Stage26_to27() {
		int n = 27;
		stage_change_fnc(26, n, 1);
		PlayerPrefs.SetInt("stagebg_over_show", 0);
		PlayerPrefs.Save();
		GetComponent<AudioSource>().Play();
		vectol_check(n);
		stage_state_check(n);
	}
	
	
	/// <summary>
	/// If Item_1 has not been collected, it opens the cover, sets state 2 and reveals the item.
	/// Otherwise it shows the emptied background with both sprites hidden. The state is not changed
	/// in that case.
	/// </summary>
	public void Stage09_cover() {
		int item01 = PlayerPrefs.GetInt("Item_1", 0);
		if(item01 == 0) {
			PlayerPrefs.SetInt("Stage_State_9", 2);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00902");
			GameObject.Find("/stage9/stage09_cover").GetComponent<Image>().enabled = false;
			GameObject.Find("/stage9/stage09_item01").GetComponent<Image>().enabled = true;
			PlayerPrefs.Save();
			GetComponent<AudioSource>().Play();
		} else {
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00903");
			GameObject.Find("/stage9/stage09_cover").GetComponent<Image>().enabled = false;
			GameObject.Find("/stage9/stage09_item01").GetComponent<Image>().enabled = false;
			PlayerPrefs.Save();
			GetComponent<AudioSource>().Play();
		}
	}
	public void Stage09_item01() {
		int n = PlayerPrefs.GetInt("Stage_State_9", 1);
		int item01 = PlayerPrefs.GetInt("Item_1", 0);
		// Pickup succeeds only when the item is not yet held and the cover was opened during this
		// visit. It moves to state 3 and sets Item_1 to 1.
		if(item01 == 0 && n == 2 ) {
			PlayerPrefs.SetInt("Stage_State_9", 3);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00903");
			GameObject.Find("/stage9/stage09_item01").GetComponent<Image>().enabled = false;
			PlayerPrefs.SetInt("Item_1", 1);
			PlayerPrefs.Save();
			GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Shared move used by the hotspot handlers. It saves the new room, swaps the canvases and
	/// writes the generic background for the given state, then saves. Callers run vectol_check and
	/// stage_state_check afterwards.
	/// </summary>
	public void stage_change_fnc(int now_stage,int next_stage, int stage_state) {
		PlayerPrefs.SetInt("nowstage", next_stage);
		GameObject.Find("stage" + now_stage).GetComponent<Canvas>().enabled = false;
		GameObject.Find("stage" + next_stage).GetComponent<Canvas>().enabled = true;
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back" + next_stage.ToString("D3") + "0" + stage_state);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Shows the cover in room 17 and hides buttons 1 to 9 in each of the four colour groups, 36
	/// Images in all.
	/// </summary>
	public void stage17_reset() {
		GameObject.Find("/stage17/stage17_cover").GetComponent<Image>().enabled = true;
		for(int i = 1; i < 10; i++) {
			GameObject.Find("/stage17/wh_btn/btn"  + i).GetComponent<Image>().enabled = false;
			GameObject.Find("/stage17/red_btn/btn" + i).GetComponent<Image>().enabled = false;
			GameObject.Find("/stage17/bl_btn/btn"  + i).GetComponent<Image>().enabled = false;
			GameObject.Find("/stage17/yel_btn/btn" + i).GetComponent<Image>().enabled = false;
		}
	}
}
