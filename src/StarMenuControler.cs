/*
 * Menu button handlers: each plays the attached sound, then either loads a scene through
 * FadeManager with a 0.3 s fade or opens a web page.
 */
using UnityEngine;

public class StarMenuControler : MonoBehaviour {


    public void OnStartClick()
    {
        GetComponent<AudioSource>().Play();
        // Deleting every saved preference resets all stage, item and background progress, which is
        // the only difference from OnLoadClick.
        PlayerPrefs.DeleteAll();
        FadeManager.Instance.LoadLevel("Main",0.3f);
    }
    public void OnLoadClick()
    {
        GetComponent<AudioSource>().Play();
        FadeManager.Instance.LoadLevel("Main", 0.3f);
    }
    public void OnMoreClick()
    {
        GetComponent<AudioSource>().Play();
        FadeManager.Instance.LoadLevel("MoreInfo", 0.3f);
    }

    public void OnHomeClick()
    {
        GetComponent<AudioSource>().Play();
        FadeManager.Instance.LoadLevel("Start", 0.3f);
    }

    public void OnAppsClick()
    {
        GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void OnWebClick()
    {
        GetComponent<AudioSource>().Play();
        Application.OpenURL("http://www.studio.example/");
    }

}
