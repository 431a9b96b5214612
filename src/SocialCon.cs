/*
 * Plays a sound, then opens the share sheet through SocialConnector with a message chosen by
 * system language. Android shares text and a store link, iOS also attaches a bundled image, and on
 * other platforms only the sound plays.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SNSへの共有
/// </summary>
public class SocialCon : MonoBehaviour
{

    public void Social()
    {
        GetComponent<AudioSource>().Play();

        if (Application.platform == RuntimePlatform.Android)
        {


            // Compares the enum's name as a string, which gives the same result as the enum
            // comparison used in the iOS branch.
            if (Application.systemLanguage.ToString() == "Japanese")
            {
                SocialConnector.Share("脱出しました！脱出ゲーム ES04R (Android)", "https://play.google.com/store/apps/details?id=com.drarivia.ES04R");

            }
            else
            {

                SocialConnector.Share("I escaped !! Escape Game ES04R for Android.", "https://play.google.com/store/apps/details?id=com.drarivia.ES04R");
            }
        }


        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS, Application.dataPath + "/Raw" is where StreamingAssets content is placed in
            // the app bundle, so the image must ship there.
            string path = Application.dataPath + "/Raw/ES04R_social.png";
                  
           
             if (Application.systemLanguage == SystemLanguage.Japanese)//システムの言語を取得して、言語によって投稿する文章を変化
            {
                SocialConnector.Share("脱出しました！脱出ゲーム ES04R", "http://itunes.apple.com/app/idYOUR_APP_ID", path);

            }
            else
            {
 
                SocialConnector.Share("I escaped !! Escape Game ES04R for iOS.", "http://itunes.apple.com/app/idYOUR_APP_ID", path);
            }

        }


    }

}
