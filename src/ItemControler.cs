/*
 * Toggles the single stored item choice, the PlayerPrefs key "selectitem", when one of five item
 * boxes is tapped, and ItemRender redraws the boxes from that same key every frame. Boxes 1–3 each
 * serve two item numbers (1 and 6, 2 and 7, 3 and 8), while boxes 4 and 5 serve one each. An item
 * can be chosen only when its "Item_n" flag is exactly 1. Tapping the item that is already chosen
 * clears the choice to 0; tapping any other allowed item makes it the choice, and the attached
 * AudioSource plays whenever a flag matched.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// アイテム選択のコントロール
/// </summary>
public class ItemControler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }



    /// <summary>
    /// Both checks compare against the selectitem read on entry, so when Item_1 and Item_6 are both
    /// 1 the second write wins: a stored 0 ends as 6, a stored 1 ends as 6, a stored 6 ends as 0,
    /// and the sound plays twice.
    /// </summary>
    public void ItemBox1_tap()
    {
        // A missing key reads as 0, which stands for no choice.
        int selectitem = PlayerPrefs.GetInt("selectitem", 0);

        // Only the value 1 allows selection; 0, 2 or any other value skips the block with no
        // sound.
        if (PlayerPrefs.GetInt("Item_1", 0) == 1)
        {
            if (selectitem == 1)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 1);
                PlayerPrefs.Save();
            }

            // Requires an AudioSource on this GameObject, and it plays for a deselect as well as a
            // select.
            GetComponent<AudioSource>().Play();
        }

        if (PlayerPrefs.GetInt("Item_6", 0) == 1)
        {
            if (selectitem == 6)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 6);
                PlayerPrefs.Save();
            }

            GetComponent<AudioSource>().Play();
        }

    }

    /// <summary>
    /// Same toggle as box 1, for items 2 and 7.
    /// </summary>
    public void ItemBox2_tap()
    {
        int selectitem = PlayerPrefs.GetInt("selectitem", 0);

        if (PlayerPrefs.GetInt("Item_2", 0) == 1)

        {
            if (selectitem == 2)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 2);
                PlayerPrefs.Save();
            }

            GetComponent<AudioSource>().Play();
        }

        if (PlayerPrefs.GetInt("Item_7", 0) == 1)

        {
            if (selectitem == 7)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 7);
                PlayerPrefs.Save();
            }

            GetComponent<AudioSource>().Play();
        }

    }

    /// <summary>
    /// Same toggle as box 1, for items 3 and 8.
    /// </summary>
    public void ItemBox3_tap()
    {
       int selectitem = PlayerPrefs.GetInt("selectitem", 0);
        if (PlayerPrefs.GetInt("Item_3", 0) == 1)
        {
            if (selectitem == 3)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();
                
            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 3);
                PlayerPrefs.Save();
            }

            GetComponent<AudioSource>().Play();
        }

        if (PlayerPrefs.GetInt("Item_8", 0) == 1)
        {
            if (selectitem == 8)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();

            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 8);
                PlayerPrefs.Save();
            }

            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Box 4 serves item 4 only.
    /// </summary>
    public void ItemBox4_tap()
    {
        int selectitem = PlayerPrefs.GetInt("selectitem", 0);

        if (PlayerPrefs.GetInt("Item_4", 0) == 1)
        {
            if (selectitem == 4)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();

            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 4);
                PlayerPrefs.Save();
            }

            GetComponent<AudioSource>().Play();
        }

    }

    /// <summary>
    /// Box 5 serves item 5 only.
    /// </summary>
    public void ItemBox5_tap()
    {
        int selectitem = PlayerPrefs.GetInt("selectitem", 0);
        if (PlayerPrefs.GetInt("Item_5", 0) == 1)
        {
            if (selectitem == 5)
            {
                PlayerPrefs.SetInt("selectitem", 0);
                PlayerPrefs.Save();
               

            }
            else
            {
                PlayerPrefs.SetInt("selectitem", 5);
                PlayerPrefs.Save();
            }

            GetComponent<AudioSource>().Play();
        }
    }

}
