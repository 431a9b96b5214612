/*
 * Changes scenes behind a black screen: LoadLevel fades a black Image in over the interval, loads
 * the scene, then fades it out over the interval. Instance is made on first use and kept across
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class FadeManager : MonoBehaviour {

    static FadeManager instance;

    public static FadeManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject fade = new GameObject("FadeManager");
                DontDestroyOnLoad(fade);
                fade.AddComponent<Canvas>();
                instance = fade.AddComponent<FadeManager>();
                fade.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            }
            return instance;
        }
    }

    public void LoadLevel(string scene, float interval)
    {
        Image image = GetComponent<Image>();
        image.DOFade(1f, interval).OnComplete(() =>
        {
            SceneManager.LoadScene(scene);
            image.DOFade(0f, interval);
        });
    }
}
