/*
 * When the item with selection value 8 is used, hides the bottom arrow, shows and animates
 * the bom image, marks Item_8 as 2 and clears the selection. Timers then play two clips and run
 * danmaku, which grows and fades images with DOTween and loads the Badend scene once the growth
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StageLogic26 : MonoBehaviour {

    public AudioClip bom;
    public AudioClip kaan;

    public void stage26_bom()
    {

        int selectitem = PlayerPrefs.GetInt("selectitem", 0);
        if (selectitem == 8)
        {
            GetComponent<AudioSource>().Play();
            GameObject.Find("/ItemVectol/vectol_bot").GetComponent<Image>().enabled = false;
            GameObject.Find("/stage26/bom").GetComponent<Image>().enabled = true;
            PlayerPrefs.Save();
            GameObject.Find("/stage26/bom").GetComponent<Animation>().Play("bom_happy");
            PlayerPrefs.SetInt("Item_8", 2);
            PlayerPrefs.SetInt("selectitem", 0);
            PlayerPrefs.Save();

            // Delays count from the tap: kaan plays at 1.4 s, while bom and danmaku both start at
            // 3 s.
            Invoke("play_kaan", 1.4f);
            Invoke("play_bom", 3f);
            Invoke("danmaku", 3f);

        }

    }

    void play_kaan()
    {
        GetComponent<AudioSource>().PlayOneShot(kaan);
    }
    void play_bom()
    {
        GetComponent<AudioSource>().PlayOneShot(bom);
    }
    void danmaku()
    {

        GameObject.Find("/stage26/danmaku").GetComponent<Image>().enabled = true;
        RectTransform rect_danmaku = GameObject.Find("/stage26/danmaku").GetComponent<RectTransform>();

        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        // The 1 s size tween alone triggers the scene change through OnComplete; the two 1 s fades
        // beside it end at the same moment.
        rect_danmaku.DOSizeDelta(new Vector2(5000f, 5000f),1f).OnComplete(to_badend);
        GameObject.Find("/stage26/danmaku").GetComponent<Image>().DOFade(0f, 1f);
        GameObject.Find("/stage26/bom").GetComponent<Image>().DOFade(0f, 1f);
    }

    void to_badend()
    {
        FadeManager.Instance.LoadLevel("Badend", 2f);
    }
   
}
