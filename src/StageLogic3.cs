/*
 * Drives stage 3 through saved preferences. Stage_State_3 is 1 before the handle item is used and
 * 2 after, and picks between two base backgrounds. locker_state3 records which of three cases is
 * open, with 0 for none. The case methods toggle their own case, play the first attached
 * AudioSource on opening and the second on closing, and set stagebg_over_show and stagebg_over for
 * the overlay drawn by stageBgOver. Item 3 can be taken only while case 3 is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageLogic3 : MonoBehaviour {

    /// <summary>
    /// Acts only on the first use with selection value 1; it moves the stage to state 2 and marks
    /// Item_1 as 2 but leaves selectitem set.
    /// </summary>
    public void Stage03_handle()
    {
        int stage3_state = PlayerPrefs.GetInt("Stage_State_3", 1);
        int selectitem = PlayerPrefs.GetInt("selectitem", 0);
        if (stage3_state == 1 && selectitem == 1)
        {
            PlayerPrefs.SetInt("Stage_State_3", 2);
            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00302");
            PlayerPrefs.SetInt("Item_1",2);
            PlayerPrefs.Save();
            GetComponent<AudioSource>().Play();
            GetComponent<Image>().enabled = false;
        }
      
    }

    /// <summary>
    /// Takes item 3 only while case 3 is open and the item is not yet taken; the locker value is
    /// rewritten unchanged, the overlay is hidden and the background switches to the emptied view.
    /// </summary>
    public void Stage03_item03()
    {
        int item_state = PlayerPrefs.GetInt("Item_3", 0);
        int locker_state3 = PlayerPrefs.GetInt("locker_state3", 0);
        if (item_state == 0 && locker_state3 == 3)
        {
            PlayerPrefs.SetInt("locker_state3", 3);
            PlayerPrefs.SetInt("stagebg_over_show", 0);
            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00306");
            PlayerPrefs.SetInt("Item_3", 1);
            PlayerPrefs.Save();
            GetComponent<AudioSource>().Play();
            GetComponent<Image>().enabled = false;
        }
    }


    public void Stage03_case1()
    {
        int locker_state3 = PlayerPrefs.GetInt("locker_state3", 0);
        int stage3_state = PlayerPrefs.GetInt("Stage_State_3", 1);
        AudioSource[] audio_music = GetComponents<AudioSource>();
        // With case 1 open this closes it, with case 2 open nothing changes, and any other value
        // (0 or 3) opens case 1 on the overlay, so opening it while case 3 is open replaces 3 in
        // locker_state3 and hides item 3's image with case 3.
        switch(locker_state3)
        {
            case 1:
                {
                    PlayerPrefs.SetInt("locker_state3", 0);
                    PlayerPrefs.SetInt("stagebg_over_show", 0);
                    audio_music[1].Play();
                    break;
                }
            case 2:
                {
                    break;
                }
            default:
                {
                    PlayerPrefs.SetInt("locker_state3", 1);
                    PlayerPrefs.SetInt("stagebg_over_show", 1);
                    PlayerPrefs.SetString("stagebg_over", "haikei/img1024x1024/back00303");
                    GameObject.Find("/stage3/stage03_item03").GetComponent<Image>().enabled = false;
                    audio_music[0].Play();
                    break;
                }
        }
        // Runs in every branch, so an open case 3 view drawn on the base background is replaced
        // here too.
        if (stage3_state == 1)
        {
            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00301");
        }
        else
        {
            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00302");
        }
        PlayerPrefs.Save();

    }

    public void Stage03_case2()
    {
        int stage3_state = PlayerPrefs.GetInt("Stage_State_3", 1);
        int locker_state3 = PlayerPrefs.GetInt("locker_state3", 0);
        AudioSource[] audio_music = GetComponents<AudioSource>();
        // Mirrors Stage03_case1 for case 2: closes on 2, ignores 3, otherwise opens on back00304;
        // the base background is rewritten only in the closing and opening branches.
        switch (locker_state3)
        {
            case 2:
                {

                    PlayerPrefs.SetInt("locker_state3", 0);
                    PlayerPrefs.SetInt("stagebg_over_show", 0);
                    audio_music[1].Play();
                    if (stage3_state == 1)
                    {
                        PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00301");
                    }
                    else
                    {
                        PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00302");
                    }

                    break;
                }
            case 3:
                {
                    break;
                }
            default:
                {
                    PlayerPrefs.SetInt("locker_state3", 2);
                    PlayerPrefs.SetInt("stagebg_over_show", 1);
                    PlayerPrefs.SetString("stagebg_over", "haikei/img1024x1024/back00304");
                    audio_music[0].Play();
                    if (stage3_state == 1)
                    {
                        PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00301");
                    }
                    else
                    {
                        PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00302");
                    }
                    break;
                }
        }
        PlayerPrefs.Save();
    }

    public void Stage03_case3()
    {
        int stage3_state = PlayerPrefs.GetInt("Stage_State_3", 1);
        int locker_state3 = PlayerPrefs.GetInt("locker_state3", 0);
        int item_state = PlayerPrefs.GetInt("Item_3", 0);
        AudioSource[] audio_music = GetComponents<AudioSource>();
        // Case 3 opens only after the handle has moved the stage to state 2 or higher; before that
        // the method only saves.
        if (stage3_state >= 2)
        {
            switch (locker_state3)
            {
                case 3:
                    {
                        PlayerPrefs.SetInt("locker_state3", 0);
                        PlayerPrefs.SetInt("stagebg_over_show", 0);
                        audio_music[1].Play();
                        PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00302");
                        // Hides the item image again so it cannot be tapped while the case is
                        // closed.
                        GameObject.Find("/stage3/stage03_item03").GetComponent<Image>().enabled = false;
                        break;
                    }
                default:
                    {
                        PlayerPrefs.SetInt("locker_state3", 3);
                        PlayerPrefs.SetInt("stagebg_over_show", 0);
                        audio_music[0].Play();
                        // Case 3 is shown on the base background, not the overlay: with item 3
                        // still present it shows back00305 and enables the item's image so it can
                        // be tapped, otherwise back00306.
                        if (item_state == 0)
                        {
                            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00305");
                            GameObject.Find("/stage3/stage03_item03").GetComponent<Image>().enabled = true;
                        }
                        else
                        {
                            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00306");
                        }
                        break;
                    }
            }
        }

        PlayerPrefs.Save();



    }
}
