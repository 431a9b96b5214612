/*
 * Plays the stage 24 button sequence. It needs tobira_lock_state at 1, from the stage 17 puzzle,
 * and Stage_State_25 at 2. A tap fades the pressed button, switches to the stage 23 canvas and
 * slides the bar. The steps are chained by Invoke and a tween callback, so state 2 is written only
 * after about 5 seconds (1.5 + 0.5 + 3).
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


public class StageLogic24 : MonoBehaviour
{
	public AudioClip ween;

	public void stage24_push_btn()
	{
		int tobiralock = PlayerPrefs.GetInt("tobira_lock_state", 0);
		int light = PlayerPrefs.GetInt("Stage_State_25", 1);

		if (tobiralock == 1 && light == 2)
		{
			GameObject.Find("/stage24/btn_on").GetComponent<UnityEngine.UI.Image>().enabled = true;


			// vectol_bot stays hidden until opend_door shows it again.
			GameObject.Find("/ItemVectol/vectol_bot").GetComponent<UnityEngine.UI.Image>().enabled = false;

			PlayerPrefs.Save();

			this.gameObject.GetComponent<AudioSource>().Play();
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;

			GameObject.Find("/stage24/btn_on").GetComponent<UnityEngine.UI.Image>().DOFade(0f, 1.5f);

			// Invoke finds pushed_btn and pushed_btn2 by their names as strings, so renaming
			// either method breaks the chain.
			Invoke("pushed_btn", 1.5f);
		}

	}

	void pushed_btn()
	{
		PlayerPrefs.SetInt("nowstage", 23);
		GameObject.Find("stage24").GetComponent<Canvas>().enabled = false;
		GameObject.Find("stage23").GetComponent<Canvas>().enabled = true;
		PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02302");

		GameObject.Find("/stage23/stage23_to24").GetComponent<UnityEngine.UI.Image>().enabled = false;
		GameObject.Find("/stage23/stage23_to25").GetComponent<UnityEngine.UI.Image>().enabled = false;

		PlayerPrefs.Save();
		Invoke("pushed_btn2", 0.5f);
	}

	void pushed_btn2()
	{
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(ween);
		RectTransform rectTransform = GameObject.Find("/stage23/stage23_bar").GetComponent<RectTransform>();

		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

		// opend_door runs only when this 3 second slide completes.
		rectTransform.DOAnchorPos(new Vector2(0, -80), 3f)
		.OnComplete(opend_door);


	}
	void opend_door()
	{
		PlayerPrefs.SetInt("tobira_lock_state", 2);


		GameObject.Find("/ItemVectol/vectol_bot").GetComponent<UnityEngine.UI.Image>().enabled = true;

		GameObject.Find("/stage23/stage23_to26").GetComponent<UnityEngine.UI.Image>().enabled = true;

		
		PlayerPrefs.Save();
	}

}
