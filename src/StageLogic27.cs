/*
 * Works once, only while Item_7 is 0 and the item with selection value 6 is selected: it plays a
 * sound, sets Item_7 to 1 and Item_6 to 2, clears the selection, switches the saved background and
 * hides its own image.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageLogic27 : MonoBehaviour {

	public void Stage27_item7()
    {
        int item7 = PlayerPrefs.GetInt("Item_7", 0);
        int select_item = PlayerPrefs.GetInt("selectitem", 0);
        if (item7 == 0 && select_item == 6)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("Item_7", 1);
            PlayerPrefs.SetInt("Item_6", 2);
            PlayerPrefs.SetInt("selectitem", 0);
            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back02702");
            GetComponent<Image>().enabled = false;
            PlayerPrefs.Save();
        }
    }
}
