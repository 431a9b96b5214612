/*
 * Runs the stage 17 button puzzle: nine buttons in three colour layers (red, bl, yel), chosen by
 * Stage_kind_17, with on/off states stored under keys such as red_btn_state1 to red_btn_state9.
 * Tapping a white button turns it on in the current layer, and tapping a coloured one turns it
 * off. Each change reruns that colour's check, which chimes, and then lock_check, which sets
 * tobira_lock_state to 1 once all three layers match. While that flag is not 0, the four tap
 * methods do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic17 : MonoBehaviour
{
	/// <summary>
	/// Chime played through this object's AudioSource when one colour's states match its pattern.
	/// </summary>
	public AudioClip piko;
	public void Stage17_cover()
	{
		// Stage_kind_17 picks the layer (1 red, 2 bl, 3 yel), and each layer has its own cover
		// state key, so each cover opens only once.
		int num = PlayerPrefs.GetInt("Stage_kind_17", 1);
		int tap_state = PlayerPrefs.GetInt("Stage_state_17_" + num, 1);

		if (tap_state == 1)
		{
			PlayerPrefs.SetInt("Stage_state_17_" + num, 2);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01702");
			PlayerPrefs.Save();
			this.gameObject.GetComponent<AudioSource>().Play();

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			//red
			if (num == 1)
			{
				// Rebuilds the nine buttons from saved states: when a state is 1 the coloured
				// button shows and its white twin hides, otherwise the white one shows.
				for (int i = 1; i < 10; i++)
				{
					if (PlayerPrefs.GetInt("red_btn_state" + i, 0) == 1)
					{
						GameObject.Find("/stage17/red_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = true; 
						GameObject.Find("/stage17/wh_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = false;
					}
					else
					{
						GameObject.Find("/stage17/wh_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = true;

					}

				}
			}
			//bl
			if (num == 2)
			{
				for (int i = 1; i < 10; i++)
				{
                    if (PlayerPrefs.GetInt("bl_btn_state" + i, 0) == 1)
					{
						GameObject.Find("/stage17/bl_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = true;
						GameObject.Find("/stage17/wh_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = false;
					}
					else
					{
						GameObject.Find("/stage17/wh_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = true;

					}

				}
			}
			//yel
			if (num == 3)
			{
				for (int i = 1; i < 10; i++)
				{
					if (PlayerPrefs.GetInt("yel_btn_state" + i, 0) == 1)
					{
						GameObject.Find("/stage17/yel_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = true;
						GameObject.Find("/stage17/wh_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = false;
					}
					else
					{
						GameObject.Find("/stage17/wh_btn/btn" + i).GetComponent<UnityEngine.UI.Image>().enabled = true;

					}

				}
			}
		}

	}

	//白からタップ 
	public void tap_btn_wh(int tap_num)
	{
		int num = PlayerPrefs.GetInt("Stage_kind_17", 1);
		int tobiralock = PlayerPrefs.GetInt("tobira_lock_state", 0);

		if (tobiralock == 0)//開いていなかったら
		{

			// This object is the white button, so it hides itself and shows the coloured button at
			// the same index.
			this.gameObject.GetComponent<AudioSource>().Play();
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			if (num == 1)//赤色
			{
				// The state must be written before lock_check_red, because the checks read it back
				// from PlayerPrefs.
				PlayerPrefs.SetInt("red_btn_state" + tap_num, 1);
				GameObject.Find("/stage17/red_btn/btn" + tap_num).GetComponent<UnityEngine.UI.Image>().enabled = true;
				lock_check_red();
			}

			if (num == 2)//黒
			{
				PlayerPrefs.SetInt("bl_btn_state" + tap_num, 1);
				GameObject.Find("/stage17/bl_btn/btn" + tap_num).GetComponent<UnityEngine.UI.Image>().enabled = true;
				lock_check_bl();
			}
			if (num == 3)//黄色
			{
				PlayerPrefs.SetInt("yel_btn_state" + tap_num, 1);
				GameObject.Find("/stage17/yel_btn/btn" + tap_num).GetComponent<UnityEngine.UI.Image>().enabled = true;
				lock_check_yel();
			}
			PlayerPrefs.Save();
			lock_check();
		}

	}

	//赤からタップ
	public void tap_btn_red(int tap_num)
	{

		int tobiralock = PlayerPrefs.GetInt("tobira_lock_state", 0);

		if (tobiralock == 0)//開いていなかったら
		{
			this.gameObject.GetComponent<AudioSource>().Play();

			// Clears only the red state for this index and shows the white button again; it does
			// not consult Stage_kind_17.
			PlayerPrefs.SetInt("red_btn_state" + tap_num, 0);
			PlayerPrefs.Save();

			GameObject.Find("/stage17/wh_btn/btn" + tap_num).GetComponent<UnityEngine.UI.Image>().enabled = true;

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			lock_check_red();
			lock_check();

		}
	}

	public void tap_btn_bl(int tap_num)
	{

		int tobiralock = PlayerPrefs.GetInt("tobira_lock_state", 0);

		if (tobiralock == 0)//開いていなかったら
		{
			this.gameObject.GetComponent<AudioSource>().Play();

			PlayerPrefs.SetInt("bl_btn_state" + tap_num, 0);
			PlayerPrefs.Save();

			GameObject.Find("/stage17/wh_btn/btn" + tap_num).GetComponent<UnityEngine.UI.Image>().enabled = true;

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			lock_check_bl();
			lock_check();

		}
	}

	public void tap_btn_yel(int tap_num)
	{

		int tobiralock = PlayerPrefs.GetInt("tobira_lock_state", 0);

		if (tobiralock == 0)//開いていなかったら
		{
			this.gameObject.GetComponent<AudioSource>().Play();

			PlayerPrefs.SetInt("yel_btn_state" + tap_num, 0);
			PlayerPrefs.Save();

			GameObject.Find("/stage17/wh_btn/btn" + tap_num).GetComponent<UnityEngine.UI.Image>().enabled = true;

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			lock_check_yel();
			lock_check();

		}
	}

	/// <summary>
	/// Compares 27 stored states, nine per colour, with the three patterns; index 0 of each array
	/// is unused because i starts at 1.
	/// </summary>
	public void lock_check()
	{
		int[] red_lock = { 0,0,1,0,1,1,1,0,1,0};
		int[] bl_lock = { 0,1,1,1,1,0,1,1,1,1 };
		int[] yel_lock = { 0,1,0,1,0,1,0,1,0,1 };

		// A single mismatch clears check, and missing keys default to 0, so they count as off.
		int check = 1;

		for (int i = 1; i < 10; i++)
		{
			if (red_lock[i] != PlayerPrefs.GetInt("red_btn_state" + i, 0)) { check = 0; }
			if (bl_lock[i] != PlayerPrefs.GetInt("bl_btn_state" + i, 0)) { check = 0; }
			if (yel_lock[i] != PlayerPrefs.GetInt("yel_btn_state" + i, 0)) { check = 0; }
		}

		// The flag is reset first, so a layout that stops matching returns to 0. Once it is 1 the
		// tap methods return early, leaving the buttons fixed, and StageLogic24 requires that 1.
		PlayerPrefs.SetInt("tobira_lock_state", 0);

		if (check == 1)
		{
			PlayerPrefs.SetInt("tobira_lock_state", 1);
		}

		PlayerPrefs.Save();

	}

    /// <summary>
    /// Tests only the red layer and plays piko on a match without changing any state; its array
    /// must stay equal to red_lock in lock_check.
    /// </summary>
    public void lock_check_red()
	{
		int[] red_lock = { 0, 0, 1, 0, 1, 1, 1, 0, 1, 0 };
		int check_red = 1;

		for (int i = 1; i < 10; i++)
		{
			if (red_lock[i] != PlayerPrefs.GetInt("red_btn_state" + i, 0)) { check_red = 0; }
        }
		if(check_red == 1)
		{
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(piko);

        }

	}

	/// <summary>
	/// Same test for the bl layer; its array must match bl_lock in lock_check.
	/// </summary>
	public void lock_check_bl()
	{
		int[] bl_lock = { 0, 1, 1, 1, 1, 0, 1, 1, 1, 1 };
		int check_bl = 1;

		for (int i = 1; i < 10; i++)
		{
			if (bl_lock[i] != PlayerPrefs.GetInt("bl_btn_state" + i, 0)) { check_bl = 0; }
		}
		if(check_bl == 1)
		{
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(piko);

        }

	}

	/// <summary>
	/// Same test for the yel layer; its array must match yel_lock in lock_check.
	/// </summary>
	public void lock_check_yel()
	{
		int[] yel_lock = { 0, 1, 0, 1, 0, 1, 0, 1, 0, 1 };
		int check_yel = 1;

		for (int i = 1; i < 10; i++)
		{
			if (yel_lock[i] != PlayerPrefs.GetInt("yel_btn_state" + i, 0)) { check_yel = 0; }
		}

		if (check_yel == 1)
		{
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(piko);

        }

	}


}
