/*
 * At scene start, schedules three splatter images to fade in, each with the blood clip, at 0.7, 1
 * and 1.5 s, then plays the ending clip at 2 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class bloodFade : MonoBehaviour {

    public AudioClip blood;
    public AudioClip ending;
	// Use this for initialization
	void Start () {

        Invoke("blood1",0.7f);
        Invoke("blood2",1f);
        Invoke("blood3",1.5f);
        Invoke("ending_sound", 2f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void blood1()
    {
        GetComponent<AudioSource>().PlayOneShot(blood);
        // Fade times shrink from 0.7 to 0.5 to 0.3 s, so the three splatters reach full alpha at
        // 1.4, 1.5 and 1.8 s.
        GameObject.Find("/StartCanvas/blood1").GetComponent<Image>().DOFade(1f,0.7f);
    }

    void blood2()
    {
        GetComponent<AudioSource>().PlayOneShot(blood);
        GameObject.Find("/StartCanvas/blood2").GetComponent<Image>().DOFade(1f, 0.5f);
    }

    void blood3()
    {
        GetComponent<AudioSource>().PlayOneShot(blood);
        GameObject.Find("/StartCanvas/blood3").GetComponent<Image>().DOFade(1f, 0.3f);
    }
    void ending_sound()
    {
        GetComponent<AudioSource>().PlayOneShot(ending);
    }
}
