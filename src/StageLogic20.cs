/*
 * Drives stage 20 in three steps kept in PlayerPrefs. Item 2 on the cover raises Stage_State_20 to
 * 2 and shows the light, item 4 on the light sets the Stage20_light flag, and a tap on
 * stage20_item5 then collects item 5. Each step checks what the step before it left, so they run
 * only in that order.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic20 : MonoBehaviour
{
	public void Stage20_cover()
	{
		int light = PlayerPrefs.GetInt("Stage_State_20", 1);
		int selectitem = PlayerPrefs.GetInt("selectitem", 0);


		// Also sets Stage_State_12 to 2 and moves Item_2 to 2; the background suffix becomes 2.
		if (light == 1 && selectitem == 2)
		{
			PlayerPrefs.SetInt("Stage_State_20", light + 1);
			PlayerPrefs.SetInt("Stage_State_12", 2);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back0200" + (light+1));
			PlayerPrefs.SetInt("Item_2", 2);
			PlayerPrefs.SetInt("selectitem", 0);
			PlayerPrefs.Save();

			this.gameObject.GetComponent<AudioSource>().Play();

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			GameObject.Find("/stage20/stage20_light").GetComponent<UnityEngine.UI.Image>().enabled = true;
		}

	}

	public void Stage20_light()
	{
		int light = PlayerPrefs.GetInt("Stage_State_20", 1);
		int selectitem = PlayerPrefs.GetInt("selectitem", 0);
		int item = PlayerPrefs.GetInt("Item_5", 0);
		// choose stays 0 until the light has been used once, which keeps this block from running
		// twice.
		int choose = PlayerPrefs.GetInt("Stage20_light", 0);

		if (light == 2 && selectitem == 4 && choose == 0)
		{
			// If item 5 was already taken, the light goes straight to the back02004 view with
			// stage20_item5 hidden.
			if (item == 0)
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02003");
				PlayerPrefs.Save();
				PlayerPrefs.SetInt("Stage20_light", 1);

				this.gameObject.GetComponent<AudioSource>().Play();

				GameObject.Find("/stage20/stage20_light").GetComponent<UnityEngine.UI.Image>().enabled = false;

				GameObject.Find("/stage20/stage20_item5").GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
			else
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02004");
				PlayerPrefs.Save();
				PlayerPrefs.SetInt("Stage20_light", 1);

				this.gameObject.GetComponent<AudioSource>().Play();

				GameObject.Find("/stage20/stage20_light").GetComponent<UnityEngine.UI.Image>().enabled = false;

				GameObject.Find("/stage20/stage20_item5").GetComponent<UnityEngine.UI.Image>().enabled = false;
			}


		}

	}

	public void Stage20_item5()
	{
		int light = PlayerPrefs.GetInt("Stage_State_20", 1);
		int item = PlayerPrefs.GetInt("Item_5", 0);
		int choose = PlayerPrefs.GetInt("Stage20_light", 0);

		// Item_4 moves to 2 only here, at the pickup, even though item 4 was the selection applied
		// to the light.
		if (light == 2 && choose == 1)
		{

			if (item == 0)
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02004");
				PlayerPrefs.SetInt("Item_5", 1);
				PlayerPrefs.SetInt("Item_4", 2);
				PlayerPrefs.SetInt("selectitem", 0);
				PlayerPrefs.Save();

				this.gameObject.GetComponent<AudioSource>().Play();

				this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			}


		}

	}

}
