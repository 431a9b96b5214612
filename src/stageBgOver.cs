/*
 * Shows the overlay image that stage scripts request through stagebg_over and stagebg_over_show,
 * reloading the sprite from Resources every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class stageBgOver : MonoBehaviour {

    public Sprite sprite;
    public Image image;

	// Use this for initialization
	void Start () {
        // Clears the show flag on start, so an overlay left open in saved progress is hidden when
        // the scene loads.
        PlayerPrefs.SetInt("stagebg_over_show", 0);
        PlayerPrefs.Save();
    }
	
	// Update is called once per frame
	void Update () {
        sprite  = Resources.Load<Sprite>(PlayerPrefs.GetString("stagebg_over", "haikei/img1024x1024/back00303"));
        int show = PlayerPrefs.GetInt("stagebg_over_show", 0);
        
        image.sprite = sprite;
        if (show == 1)
        {
            image.enabled = true;
        }
        else
        {
            image.enabled = false;
        }
    }
}
