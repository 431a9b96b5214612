/*
 * Lets a chair tap in stage 13 raise Stage_State_13 from 1 to 2 once, updating stagebg and hiding
 * the chair; StageLogic14 waits for that 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic13 : MonoBehaviour
{
	public void stage13_tap_chair()
	{
		int tap_state = PlayerPrefs.GetInt("Stage_State_13", 1);

		if (tap_state == 1)
		{
			PlayerPrefs.SetInt("Stage_State_13", (tap_state + 1));
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back0130" + (tap_state+1));
			PlayerPrefs.Save();
			this.gameObject.GetComponent<AudioSource>().Play();

			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

		}

	}

}
