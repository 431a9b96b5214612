/*
 * Picks up item 4 in stage 16: the sound plays on every tap, but Item_4 moves from 0 to 1 only
 * once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic16 : MonoBehaviour
{
	public void Stage16_item4()
	{
		int item = PlayerPrefs.GetInt("Item_4", 0);

		this.gameObject.GetComponent<AudioSource>().Play();
		if (item == 0)
		{
			PlayerPrefs.SetInt("Item_4", 1);
			PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back01602");
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			PlayerPrefs.Save();
		}

	}

}
