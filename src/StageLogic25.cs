/*
 * Uses item 5 on the stage 25 cable: with Stage_State_25 at 1 and item 5 selected, it raises the
 * state to 2, which StageLogic14 and StageLogic24 read, and moves Item_5 to 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic25 : MonoBehaviour
{
	public void Stage25_cable()
	{
		int light = PlayerPrefs.GetInt("Stage_State_25", 1);
		int selectitem = PlayerPrefs.GetInt("selectitem", 0);


		if (light == 1 && selectitem == 5)
		{
			PlayerPrefs.SetInt("Stage_State_25", light + 1);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back0250" + (light+1));
			PlayerPrefs.SetInt("Item_5", 2);
			PlayerPrefs.SetInt("selectitem", 0);
			PlayerPrefs.Save();

			this.gameObject.GetComponent<AudioSource>().Play();

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}

	}

}
