/*
 * Opens and closes a box on stage 7 using Stage_State_7: 1 closed, 2 open with item 2 showing, 3
 * open and empty. Tapping the box in state 2 takes item 2 (Item_2 = 1) and moves to state 3; the
 * close button returns to state 1 from either open state. Each change updates the saved background
 * and the three scene images together.
 */
using UnityEngine;
using UnityEngine.UI;


public class StageLogic7 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Stage07_tap_box()
    {
        int stage7_state = PlayerPrefs.GetInt("Stage_State_7", 1);
        int get_knife = PlayerPrefs.GetInt("Item_2", 0);
        // The sound plays on every tap, even in state 3 where nothing else changes.
        GetComponent<AudioSource>().Play();
        if (stage7_state == 1)
        {
            if(get_knife == 0)
            {
                PlayerPrefs.SetInt("Stage_State_7",2);
                PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00702");
                GameObject.Find("/stage7/stage07_box").GetComponent<Image>().enabled = false;
                GameObject.Find("/stage7/stage07_item02").GetComponent<Image>().enabled = true;
                GameObject.Find("/stage7/stage07_close").GetComponent<Image>().enabled = true;
                PlayerPrefs.Save();
            }
            else if(get_knife == 1 || get_knife == 2)
            {
                PlayerPrefs.SetInt("Stage_State_7", 3);
                PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00703");
                GameObject.Find("/stage7/stage07_box").GetComponent<Image>().enabled = false;
                GameObject.Find("/stage7/stage07_item02").GetComponent<Image>().enabled = false;
                GameObject.Find("/stage7/stage07_close").GetComponent<Image>().enabled = true;
                PlayerPrefs.Save();
            }
        }
        else if(stage7_state == 2)
        {
            PlayerPrefs.SetInt("Stage_State_7", stage7_state + 1);
            // stage7_state is 2 here, so the path becomes back00703, the same image as the
            // empty-box branch above.
            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back0070" + (stage7_state + 1));
            GameObject.Find("/stage7/stage07_box").GetComponent<Image>().enabled = false;
            GameObject.Find("/stage7/stage07_item02").GetComponent<Image>().enabled = false;
            GameObject.Find("/stage7/stage07_close").GetComponent<Image>().enabled = true;
            PlayerPrefs.SetInt("Item_2", 1);
            PlayerPrefs.Save();
        }

    }

    public void Stage07_box_close()
    {
        int stage7_state = PlayerPrefs.GetInt("Stage_State_7", 1);
        // In state 1 nothing happens and no sound plays.
        if(stage7_state == 2 || stage7_state == 3)
        {
            PlayerPrefs.SetInt("Stage_State_7", 1);
            PlayerPrefs.SetString("stagebg", "haikei/img1024x1024/back00701");
            GameObject.Find("/stage7/stage07_box").GetComponent<Image>().enabled = true;
            GameObject.Find("/stage7/stage07_item02").GetComponent<Image>().enabled = false;
            GameObject.Find("/stage7/stage07_close").GetComponent<Image>().enabled = false;
            PlayerPrefs.Save();
            GetComponent<AudioSource>().Play();
        }
    }
}
