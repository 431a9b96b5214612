/*
 * Handles a stage 14 tap that needs Stage_State_14 at 1 and Stage_State_13 at 2, set by the stage
 * 13 chair. It then advances both states and reveals stage14_panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic14 : MonoBehaviour
{
	public void stage14_tap_chair()
	{
		int tap_state = PlayerPrefs.GetInt("Stage_State_14", 1);
		int light_state = PlayerPrefs.GetInt("Stage_State_25", 1);
		int desk_state = PlayerPrefs.GetInt("Stage_State_13", 1);

		if (tap_state == 1 && desk_state == 2)
		{
			PlayerPrefs.SetInt("Stage_State_14", (tap_state + 1));
			PlayerPrefs.SetInt("Stage_State_13", 3);


			// The background depends on Stage_State_25, which StageLogic25 raises to 2.
			if (light_state == 1)
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01404");

			}
			else
			{
				PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01406");

			}

			PlayerPrefs.Save();
			this.gameObject.GetComponent<AudioSource>().Play();

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			GameObject.Find("/stage14/stage14_panel").GetComponent<UnityEngine.UI.Image>().enabled = true;

        }

    }

}
