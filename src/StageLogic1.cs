/*
 * Moves stage 1 through a tap sequence stored in the PlayerPrefs key Stage_State_1, which starts
 * at 1 when absent. Two table taps raise it to 3, and applying selected item 3 raises it to 4.
 * Each step writes a matching background path into stagebg.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic1 : MonoBehaviour
{
	public void Stage01_tap_table()
	{

		int tap_state = PlayerPrefs.GetInt("Stage_State_1", 1);

		// Only states 1 and 2 react, and each reacting tap shifts this object 40 units left and 20
		// down.
		if (tap_state <= 2)
		{
			PlayerPrefs.SetInt("Stage_State_1", (tap_state + 1));
			// The suffix is the new state, so a tap at state 1 gives a path ending in back00102.
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back0010" + (tap_state + 1));
			PlayerPrefs.Save();
			this.gameObject.GetComponent<AudioSource>().Play();

			Vector2 objpos = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
			objpos.x = objpos.x - 40f;
			objpos.y = objpos.y - 20f;
			this.gameObject.GetComponent<RectTransform>().anchoredPosition = objpos;

			// tap_state still holds the value from before the tap, so this runs on the second tap,
			// when the state becomes 3.
			if (tap_state == 2)
			{
				this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage1/stage01_item03_set").GetComponent<UnityEngine.UI.Image>().enabled = true;
            }
        }

	}


	public void Stage01_item_set()
	{

		int tap_state = PlayerPrefs.GetInt("Stage_State_1", 1);
		int selectitem = PlayerPrefs.GetInt("selectitem", 0);

		// Needs the state 3 left by two table taps and item 3 as the selection; Item_3 then moves
		// to 2.
		if (tap_state == 3 && selectitem == 3)
		{
			PlayerPrefs.SetInt("Stage_State_1", 4);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back0010" + (tap_state+1));
			PlayerPrefs.SetInt("Item_3", 2);
			PlayerPrefs.SetInt("selectitem", 0);
			PlayerPrefs.Save();
			this.gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("/stage1/stage01_goup").GetComponent<UnityEngine.UI.Image>().enabled = true;
		}

	}




}
