/*
 * Each frame, sets the image to the sprite stored at the Resources path saved under "stagebg",
 * falling back to a default path, and quits on Android while Escape is held.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// ステージの演出背景
/// </summary>
public class StageBg : MonoBehaviour
{
    public Sprite sprite;
    public Image image;

    public AudioClip sentaku;

    bool isIntersExecuted = false;  //インタースティシャル広告が動いたかどうか


   
    // Update is called once per frame
    void Update()
    {
        sprite = Resources.Load<Sprite>(PlayerPrefs.GetString("stagebg", "haikei/img1024x1024/back00101"));
        image.sprite = sprite;

        // On Android the back button is reported as Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android) //androidなら
            {
                Application.Quit();  //インタースティシャル広告を入れられないので、アプリを終了

            }
        }
    }
}
