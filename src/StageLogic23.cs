/*
 * Handles the stage 23 bar that holds item 6. It can be tapped only after tobira_lock_state
 * reaches 2, which StageLogic24 sets when its door sequence finishes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class StageLogic23 : MonoBehaviour
{
	public AudioClip tap;

	public void Stage23_item6()
	{
		int item = PlayerPrefs.GetInt("Item_6", 0);
		int tobiralock = PlayerPrefs.GetInt("tobira_lock_state", 0);
		int tap_cnt = PlayerPrefs.GetInt("bar_tap_cnt", 0);

		if (item == 0 && tobiralock == 2)
		{
			// bar_tap_cnt counts earlier shakes: taps made at counts 0 to 3 shake the bar, so the
			// fifth tap takes the item.
			if(tap_cnt > 3)
			{
                this.gameObject.GetComponent<AudioSource>().Play();


                PlayerPrefs.SetInt("Item_6", 1);
				PlayerPrefs.SetInt("selectitem", 0);


				GameObject.Find("/stage23/stage23_barone").GetComponent<UnityEngine.UI.Image>().enabled = false;
				this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			}
			else
			{
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(tap);


                PlayerPrefs.SetInt("bar_tap_cnt", tap_cnt+1);
				RectTransform rectTransform = GameObject.Find("/stage23/stage23_barone").GetComponent<RectTransform>();

				DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

				// Two yoyo loops of 0.1 s each move stage23_barone to (3, -476) and back.
				rectTransform.DOAnchorPos(new Vector2(3, -476), 0.1f)
				.SetLoops(2, LoopType.Yoyo);

			}

			PlayerPrefs.Save();
		}

	}

}
