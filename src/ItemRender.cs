/*
 * Redraws the five item boxes every frame from PlayerPrefs, the same store ItemControler writes
 * when a box is tapped. Start clears the choice. Update then reads "selectitem" and the eight
 * "Item_n" flags and, for each item, loads a sprite from Resources and sets its box's sprite and
 * alpha. Items 1–5 map to boxes 1–5, and items 6–8 map to boxes 1–3. A flag of 1 shows the item at
 * full opacity, using its "sentaku" image when it is the chosen item; a flag of 2 shows the plain
 * image at 0.2 alpha; any other value leaves the box untouched.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// アイテム一覧リストの表示と画像選択
/// </summary>
public class ItemRender : MonoBehaviour
{
    /// <summary>
    /// Holds only the most recently loaded sprite; each branch overwrites it before assigning it to
    /// a box.
    /// </summary>
    public Sprite sprite;

    /// <summary>
    /// Boxes 1–3 each display one of two items (1 or 6, 2 or 7, 3 or 8), so their final look
    /// depends on the order of the blocks in Update.
    /// </summary>
    public Image item_box1;
    public Image item_box2;
    public Image item_box3;
    public Image item_box4;
    public Image item_box5;

    /// <summary>
    /// Indexed by item number 1–8; slot 0 is never written or read here, and Update overwrites
    /// slots 1–8 every frame.
    /// </summary>
    public int[] item_state = new int[9];

    // Use this for initialization
    void Start()
    {
        // Runs each time this component starts, so any earlier choice is dropped and ItemControler
        // toggles from 0.
        PlayerPrefs.SetInt("selectitem", 0);  //最初は選択していないのでselectitemを0にする
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {
        // Read once per frame so all eight checks use the same value.
        int selectitem = PlayerPrefs.GetInt("selectitem", 0);

        // Absent keys read as 0, which matches no branch below, leaving that box's current sprite
        // and color as they were.
        item_state[1] = PlayerPrefs.GetInt("Item_1", 0);
        item_state[2] = PlayerPrefs.GetInt("Item_2", 0);
        item_state[3] = PlayerPrefs.GetInt("Item_3", 0);
        item_state[4] = PlayerPrefs.GetInt("Item_4", 0);
        item_state[5] = PlayerPrefs.GetInt("Item_5", 0);
        item_state[6] = PlayerPrefs.GetInt("Item_6", 0);
        item_state[7] = PlayerPrefs.GetInt("Item_7", 0);
        item_state[8] = PlayerPrefs.GetInt("Item_8", 0);

        if (item_state[1] == 1)
        {
            if (selectitem == 1)
            {
                // Resources.Load runs every frame for each shown item; the path is relative to a
                // Resources folder and has no extension, and a missing asset returns null, which
                // leaves the box without a sprite.
                sprite = Resources.Load<Sprite>("haikei/Item/item01sentaku");
                // Alpha is set back to 1 so that a box dimmed earlier by state 2 becomes fully
                // visible again.
                item_box1.color = new Color(1f, 1f, 1f, 1f);
                item_box1.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item01");
                item_box1.color = new Color(1f, 1f, 1f, 1f);
                item_box1.sprite = sprite;
            }
        }
        else if (item_state[1] == 2)
        {
            // The dimmed branch ignores selectitem, so a state-2 item shows its plain image even
            // when selectitem names it.
            sprite = Resources.Load<Sprite>("haikei/Item/item01");
            // Full RGB with 0.2 alpha leaves the image faint but still visible.
            item_box1.color = new Color(1f, 1f, 1f, 0.2f);
            item_box1.sprite = sprite;
        }

        if (item_state[2] == 1)
        {
            if (selectitem == 2)

            {
                sprite = Resources.Load<Sprite>("haikei/Item/item02sentaku");
                item_box2.color = new Color(1f, 1f, 1f, 1f);
                item_box2.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item02");
                item_box2.color = new Color(1f, 1f, 1f, 1f);
                item_box2.sprite = sprite;
            }

            
        }
        else if (item_state[2] == 2)
        {
            sprite = Resources.Load<Sprite>("haikei/Item/item02");
            item_box2.color = new Color(1f, 1f, 1f, 0.2f);
            item_box2.sprite = sprite;
        }

        if (item_state[3] == 1)
        {
            if (selectitem == 3)
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item03sentaku");
                item_box3.color = new Color(1f, 1f, 1f, 1f);
                item_box3.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item03");
                item_box3.color = new Color(1f, 1f, 1f, 1f);
                item_box3.sprite = sprite;
            }
        }
        else if (item_state[3] == 2)
        {
            sprite = Resources.Load<Sprite>("haikei/Item/item03");
            item_box3.color = new Color(1f, 1f, 1f, 0.2f);
            item_box3.sprite = sprite;
        }

        if (item_state[4] == 1)
        {
            if (selectitem == 4)
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item04sentaku");
                item_box4.color = new Color(1f, 1f, 1f, 1f);
                item_box4.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item04");
                item_box4.color = new Color(1f, 1f, 1f, 1f);
                item_box4.sprite = sprite;
            }
        }
        else if (item_state[4] == 2)
        {
            sprite = Resources.Load<Sprite>("haikei/Item/item04");
            item_box4.color = new Color(1f, 1f, 1f, 0.2f);
            item_box4.sprite = sprite;
        }

        if (item_state[5] == 1)
        {
            if (selectitem == 5)
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item05sentaku");
                item_box5.color = new Color(1f, 1f, 1f, 1f);
                item_box5.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item05");
                item_box5.color = new Color(1f, 1f, 1f, 1f);
                item_box5.sprite = sprite;
            }
        }
        else if (item_state[5] == 2)
        {
            sprite = Resources.Load<Sprite>("haikei/Item/item05");
            item_box5.color = new Color(1f, 1f, 1f, 0.2f);
            item_box5.sprite = sprite;
        }

        // Item 6 reuses item_box1 and its block runs after item 1's block, so when both flags are
        // 1 or 2 the box ends each frame showing item 6.
        if (item_state[6] == 1)
        {
            if (selectitem == 6)
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item06sentaku");
                item_box1.color = new Color(1f, 1f, 1f, 1f);
                item_box1.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item06");
                item_box1.color = new Color(1f, 1f, 1f, 1f);
                item_box1.sprite = sprite;
            }
        }
        else if (item_state[6] == 2)
        {
            sprite = Resources.Load<Sprite>("haikei/Item/item06");
            item_box1.color = new Color(1f, 1f, 1f, 0.2f);
            item_box1.sprite = sprite;
        }

        // Item 7 reuses item_box2 and overrides item 2 in the same way.
        if (item_state[7] == 1)
        {
            if (selectitem == 7)

            {
                sprite = Resources.Load<Sprite>("haikei/Item/item07sentaku");
                item_box2.color = new Color(1f, 1f, 1f, 1f);
                item_box2.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item07");
                item_box2.color = new Color(1f, 1f, 1f, 1f);
                item_box2.sprite = sprite;
            }


        }
        else if (item_state[7] == 2)
        {
            sprite = Resources.Load<Sprite>("haikei/Item/item07");
            item_box2.color = new Color(1f, 1f, 1f, 0.2f);
            item_box2.sprite = sprite;
        }

        // Item 8 reuses item_box3 and overrides item 3 in the same way.
        if (item_state[8] == 1)
        {
            if (selectitem == 8)
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item08sentaku");
                item_box3.color = new Color(1f, 1f, 1f, 1f);
                item_box3.sprite = sprite;
            }
            else
            {
                sprite = Resources.Load<Sprite>("haikei/Item/item08");
                item_box3.color = new Color(1f, 1f, 1f, 1f);
                item_box3.sprite = sprite;
            }
        }
        else if (item_state[8] == 2)
        {
            sprite = Resources.Load<Sprite>("haikei/Item/item08");
            item_box3.color = new Color(1f, 1f, 1f, 0.2f);
            item_box3.sprite = sprite;
        }

    } //UpdateEnd

}
