/*
 * Makes the stage 21 chair work once: Stage_State_21 goes from 1 to 2, stagebg gets suffix 2, the
 * chair hides and stage21_to22 appears.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic21 : MonoBehaviour
{
	public void Stage21_chair()
	{
		int tap_state = PlayerPrefs.GetInt("Stage_State_21", 1);

		if (tap_state == 1)
		{
			PlayerPrefs.SetInt("Stage_State_21",  2);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back0210" + (tap_state+1));
			PlayerPrefs.Save();
			this.gameObject.GetComponent<AudioSource>().Play();

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			GameObject.Find("/stage21/stage21_to22").GetComponent<UnityEngine.UI.Image>().enabled = true;
		}

	}

}
