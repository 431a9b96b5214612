/*
 * Handles the stage 10 box. Its progress is kept in Stage_State_10, which is 1 at start and 2 once
 * item 7 is used, and its content is item 8, tracked in Item_8. Stage10_key and Stage10_boxopen
 * both switch to the open-box view and show stage10_item8 only while Item_8 is still 0, and
 * Stage10_item8 collects it. Stage10_boxclose returns to the closed view, and the same Item_8 test
 * picks the stagebg path so the backdrop matches the images.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic10 : MonoBehaviour
{
	public void Stage10_key()
	{
		int item = PlayerPrefs.GetInt("Item_8", 0);
		int selectitem = PlayerPrefs.GetInt("selectitem", 0);
		int tap_state = PlayerPrefs.GetInt("Stage_State_10", 1);

		// Requires the starting state and item 7 as the current selection; Item_7 then goes to 2
		// and the selection is cleared.
		if (tap_state == 1 && selectitem == 7)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt("Stage_State_10", 2);
			PlayerPrefs.SetInt("Item_7", 2);

			PlayerPrefs.SetInt("selectitem", 0);

			// Item_8 was read before this tap, and 0 means it has not been taken, so the open view
			// shows it.
			if (item == 0)
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01002");
				GameObject.Find("/stage10/stage10_item8").GetComponent<UnityEngine.UI.Image>().enabled = true;
				GameObject.Find("/stage10/stage10_box").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxnot").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxclose").GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
			else
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01003");
				GameObject.Find("/stage10/stage10_item8").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_box").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxnot").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxclose").GetComponent<UnityEngine.UI.Image>().enabled = true;

			}

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			PlayerPrefs.Save();
		}

	}

	public void Stage10_boxopen()
	{
		int item = PlayerPrefs.GetInt("Item_8", 0);
		int tap_state = PlayerPrefs.GetInt("Stage_State_10", 1);

		// This class only ever sets Stage_State_10 to 2, so once the key has been used this block
		// runs on every tap.
		if (tap_state == 2)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02702");

			if (item == 0)
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01002");
				GameObject.Find("/stage10/stage10_item8").GetComponent<UnityEngine.UI.Image>().enabled = true;
				GameObject.Find("/stage10/stage10_boxnot").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxclose").GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
			else
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01003");
				GameObject.Find("/stage10/stage10_item8").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxnot").GetComponent<UnityEngine.UI.Image>().enabled = false;
				GameObject.Find("/stage10/stage10_boxclose").GetComponent<UnityEngine.UI.Image>().enabled = true;

			}

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			PlayerPrefs.Save();

		}

	}


	public void Stage10_boxnotopen()
	{
		this.gameObject.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Runs without any state check and restores the closed stage10_box image with its background.
	/// </summary>
	public void Stage10_boxclose()
	{
		this.gameObject.GetComponent<AudioSource>().Play();
		this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01001");

		GameObject.Find("/stage10/stage10_box").GetComponent<UnityEngine.UI.Image>().enabled = true;
		GameObject.Find("/stage10/stage10_boxnot").GetComponent<UnityEngine.UI.Image>().enabled = false;

	}

	public void Stage10_item8()
	{
		int item = PlayerPrefs.GetInt("Item_8", 0);


		if (item == 0)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
			// Setting Item_8 to 1 makes later openings hide the item and use back01003, the same
			// background this tap sets.
			PlayerPrefs.SetInt("Item_8", 1);

			PlayerPrefs.SetInt("selectitem", 0);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01003");
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;


			PlayerPrefs.Save();

		}

	}

}
