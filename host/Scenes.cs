/*
 * The host's part of the engine: builds the game's five scenes (Start, MoreInfo, Main, End, Badend)
 * with their objects, components, first states and public fields, and wires each button to its
 * handler, as the scenes made in the Unity editor did.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>
    /// Name of the scene last built. PrintScreen writes it on the first line of every screen, and
    /// it is set even for a name that no case matches.
    /// </summary>
    internal static string scene;
    /// <summary>
    /// Every tappable object of the current scene, with the action a tap runs. Program.Tap refuses
    /// any object that is not in here, so an Image without an entry is only shown, never tapped.
    /// </summary>
    internal static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();

    /// <summary>
    /// Program calls this for Start, and Engine.Frame calls it through SceneManager.build after
    /// removing every object and script not kept by DontDestroyOnLoad. Clearing buttons first
    /// leaves no handler from the old scene, and an unknown name builds nothing.
    /// </summary>
    internal static void Build(string name)
    {
        scene = name;
        buttons.Clear();
        switch (name)
        {
            case "Start":
                // GameStart sits on its own object with no Image, so it never prints, and only the
                // Start scene gets one.
                Script<GameStart>(new GameObject("GameStart"));
                StarMenuControler start = Menu();
                Button(start, "start", start.OnStartClick);
                Button(start, "load", start.OnLoadClick);
                Button(start, "more", start.OnMoreClick);
                break;
            case "MoreInfo":
                StarMenuControler more = Menu();
                Button(more, "home", more.OnHomeClick);
                Button(more, "apps", more.OnAppsClick);
                Button(more, "web", more.OnWebClick);
                break;
            case "End":
                StarMenuControler end = Menu();
                // The share button's handler is Social on a SocialCon script added to the same
                // StartCanvas, not a method of StarMenuControler.
                Button(end, "share", Script<SocialCon>(end.gameObject).Social);
                Button(end, "home", end.OnHomeClick);
                break;
            case "Badend":
                StarMenuControler badend = Menu();
                Script<bloodFade>(badend.gameObject);
                // The three blood images start at alpha 0, which PrintScreen skips, so they only
                // appear once something raises their alpha after the scene is built.
                for (int i = 1; i <= 3; i++) Image(badend.gameObject, "blood" + i).color.a = 0f;
                Button(badend, "home", badend.OnHomeClick);
                break;
            case "Main":
                BuildMain();
                break;
        }
    }

    static void BuildMain()
    {
        StageChanger sc = Script<StageChanger>(new GameObject("StageChanger"));
        sc.gameObject.AddComponent<AudioSource>();
        GameObject bg = new GameObject("StageBg");
        Script<StageBg>(bg).image = Image(bg, "Background");
        GameObject over = new GameObject("StageBgOver");
        Script<stageBgOver>(over).image = Image(over, "Overlay");

        // Index 0 stays null so that stage[n] is stage n for n from 1 to 27. Stage 19 gets its
        // object and canvas but no children.
        GameObject[] stage = new GameObject[28];
        for (int i = 1; i <= 27; i++)
        {
            stage[i] = new GameObject("stage" + i);
            // Each stage starts with its Canvas off. Program.Hidden then hides every child below
            // it from both the screen and taps until a script turns that canvas on.
            stage[i].AddComponent<Canvas>().enabled = false;
        }
        // Each Logic call adds its own script instance to its own button, so these two StageLogic1
        // scripts keep separate fields.
        Logic<StageLogic1>(stage[1], "stage01_table", l => l.Stage01_tap_table);
        // Setting enabled on the returned Image turns the button off: Tap refuses a disabled
        // Image, and PrintScreen leaves it out.
        Logic<StageLogic1>(stage[1], "stage01_item03_set", l => l.Stage01_item_set).enabled = false;
        Button(stage[1], "stage01_goup", sc.Stage01_goup).enabled = false;
        Button(stage[1], "stage01_to6", sc.Stage01_to6).enabled = false;
        Button(stage[2], "stage02_kougu", sc.Stage02_tap_kougu);
        Button(stage[2], "stage02_bike", sc.Stage02_tap_bike);
        Logic<StageLogic3>(stage[3], "stage03_handle", l => l.Stage03_handle);
        Logic<StageLogic3>(stage[3], "stage03_case1", l => l.Stage03_case1).gameObject.AddComponent<AudioSource>();
        Logic<StageLogic3>(stage[3], "stage03_case2", l => l.Stage03_case2).gameObject.AddComponent<AudioSource>();
        Logic<StageLogic3>(stage[3], "stage03_case3", l => l.Stage03_case3).gameObject.AddComponent<AudioSource>();
        Logic<StageLogic3>(stage[3], "stage03_item03", l => l.Stage03_item03).enabled = false;
        Button(stage[4], "stage04_box", sc.Stage04_tap_box);
        Button(stage[5], "stage05_goup", sc.Stage05_goup);
        Button(stage[6], "stage06_exit", sc.ClearGame);
        Logic<StageLogic7>(stage[7], "stage07_box", l => l.Stage07_tap_box);
        Logic<StageLogic7>(stage[7], "stage07_item02", l => l.Stage07_tap_box).enabled = false;
        Logic<StageLogic7>(stage[7], "stage07_close", l => l.Stage07_box_close).enabled = false;
        Button(stage[8], "stage08_bike", sc.Stage08_tap_bike);
        Button(stage[9], "stage09_cover", sc.Stage09_cover);
        Button(stage[9], "stage09_item01", sc.Stage09_item01);
        Logic<StageLogic10>(stage[10], "stage10_key", l => l.Stage10_key);
        Logic<StageLogic10>(stage[10], "stage10_box", l => l.Stage10_boxopen);
        Logic<StageLogic10>(stage[10], "stage10_boxnot", l => l.Stage10_boxnotopen);
        Logic<StageLogic10>(stage[10], "stage10_boxclose", l => l.Stage10_boxclose);
        Logic<StageLogic10>(stage[10], "stage10_item8", l => l.Stage10_item8);
        Button(stage[11], "stage11_godown", sc.Stage11_godown);
        Button(stage[11], "stage11_panel", sc.Stage11_panel);
        Button(stage[11], "stage11_tree", sc.Stage11_tree);
        Button(stage[12], "stage12_to20", sc.Stage12_to20);
        Button(stage[12], "stage12_to19", sc.Stage12_to19);
        Logic<StageLogic13>(stage[13], "stage13_chair", l => l.stage13_tap_chair);
        Button(stage[13], "stage13_to21", sc.Stage13_to21);
        Logic<StageLogic14>(stage[14], "stage14_chair", l => l.stage14_tap_chair);
        Button(stage[14], "stage14_panel", sc.Stage14_to17);
        Button(stage[14], "stage14_to23", sc.Stage14_to23);
        Button(stage[15], "stage15_tree", sc.Stage15_tree);
        Logic<StageLogic16>(stage[16], "stage16_item4", l => l.Stage16_item4);
        Logic<StageLogic17>(stage[17], "stage17_cover", l => l.Stage17_cover);
        string[] colours = { "wh", "red", "bl", "yel" };
        Func<StageLogic17, int, Action>[] taps = { (l, n) => () => l.tap_btn_wh(n),
            (l, n) => () => l.tap_btn_red(n), (l, n) => () => l.tap_btn_bl(n), (l, n) => () => l.tap_btn_yel(n) };
        for (int c = 0; c < 4; c++)
        {
            // Each panel is a child of stage17 with no Image of its own. Only its buttons print,
            // with paths such as stage17/red_btn/btn3, and the stage's canvas hides them all.
            GameObject panel = new GameObject(colours[c] + "_btn") { parent = stage[17] };
            for (int i = 1; i <= 9; i++)
            {
                // The outer lambda runs at once inside Logic, so it reads this iteration's c and i
                // even though both loop variables are shared. The action it returns keeps n as its
                // own parameter, so a later tap on stage17/red_btn/btn3 calls tap_btn_red(3) and
                // not the loop's final values.
                Logic<StageLogic17>(panel, "btn" + i, l => taps[c](l, i)).enabled = false;
            }
        }
        Button(stage[18], "stage18_godown", sc.Stage18_godown);
        Bom(stage[18]);
        Image(stage[18], "stage18_bomb").color.a = 0f;
        Logic<StageLogic20>(stage[20], "stage20_cover", l => l.Stage20_cover);
        Logic<StageLogic20>(stage[20], "stage20_light", l => l.Stage20_light);
        Logic<StageLogic20>(stage[20], "stage20_item5", l => l.Stage20_item5);
        Logic<StageLogic21>(stage[21], "stage21_chair", l => l.Stage21_chair);
        Button(stage[21], "stage21_to22", sc.Stage21_to22);
        Button(stage[22], "stage22_to17", sc.Stage22_to17);
        Image(stage[23], "stage23_bar");
        Image(stage[23], "stage23_overray");
        Button(stage[23], "stage23_to24", sc.Stage23_to24);
        Button(stage[23], "stage23_to25", sc.Stage23_to25);
        Button(stage[23], "stage23_to26", sc.Stage23_to26);
        Logic<StageLogic23>(stage[23], "stage23_getbar", l => l.Stage23_item6);
        Image(stage[23], "stage23_barone");
        Logic<StageLogic24>(stage[24], "stage24_btn", l => l.stage24_push_btn);
        Image(stage[24], "btn_on").enabled = false;
        Logic<StageLogic25>(stage[25], "stage25_cable", l => l.Stage25_cable);
        Button(stage[26], "stage26_to27", sc.Stage26_to27);
        Logic<StageLogic26>(stage[26], "stage26_bom", l => l.stage26_bom);
        Bom(stage[26]);
        Image(stage[26], "danmaku").enabled = false;
        Logic<StageLogic27>(stage[27], "stage27_item7", l => l.Stage27_item7);

        // The arrows, like ItemBox, sit outside every stage, so no stage canvas hides them.
        GameObject arrows = new GameObject("ItemVectol");
        Button(arrows, "vectol_left", sc.OnClick_left);
        Button(arrows, "vectol_bot", sc.OnClick_bot);
        Button(arrows, "vectol_right", sc.OnClick_right);

        GameObject box = new GameObject("ItemBox");
        ItemRender render = Script<ItemRender>(box);
        ItemControler controler = Script<ItemControler>(box);
        box.AddComponent<AudioSource>();
        // Each item slot is both a button wired to ItemControler and an Image field of ItemRender.
        // These fields are filled after AddComponent, so any Start on the two scripts, which only
        // runs in the next Engine.Frame, already sees them.
        render.item_box1 = Button(box, "item_box1", controler.ItemBox1_tap);
        render.item_box2 = Button(box, "item_box2", controler.ItemBox2_tap);
        render.item_box3 = Button(box, "item_box3", controler.ItemBox3_tap);
        render.item_box4 = Button(box, "item_box4", controler.ItemBox4_tap);
        render.item_box5 = Button(box, "item_box5", controler.ItemBox5_tap);
    }

    // The menus' StartCanvas with its StarMenuControler and AudioSource.
    static StarMenuControler Menu()
    {
        // StartCanvas has no Canvas component, so Program.Hidden never hides the menu buttons
        // under it.
        GameObject canvas = new GameObject("StartCanvas");
        canvas.AddComponent<AudioSource>();
        return Script<StarMenuControler>(canvas);
    }

    // Adds the script and gives each of its public AudioClip fields a clip named after the field.
    static T Script<T>(GameObject owner) where T : MonoBehaviour, new()
    {
        T script = owner.AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            // The clip takes the field's name, so PlayOneShot with it prints "sound " followed by
            // that field name.
            if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
        }
        return script;
    }

    static Image Image(GameObject parent, string name)
    {
        return new GameObject(name) { parent = parent }.AddComponent<Image>();
    }

    static Image Button(GameObject parent, string name, Action handler)
    {
        Image image = Image(parent, name);
        buttons[image.gameObject] = handler;
        return image;
    }

    static Image Button(Component parent, string name, Action handler)
    {
        return Button(parent.gameObject, name, handler);
    }

    // A button whose handler is a StageLogic script on the button itself, with its own AudioSource.
    static Image Logic<T>(GameObject parent, string name, Func<T, Action> handler) where T : MonoBehaviour, new()
    {
        Image image = Image(parent, name);
        // The script sits on the button itself. The AudioSource added next prints the button's
        // path when played, such as "sound stage26/stage26_bom".
        T script = Script<T>(image.gameObject);
        image.gameObject.AddComponent<AudioSource>();
        // handler is called here, once, to bind the action it returns to this new script instance.
        buttons[image.gameObject] = handler(script);
        return image;
    }

    // The hidden, animated bomb of stages 18 and 26.
    static void Bom(GameObject stage)
    {
        // The bomb starts disabled, with an Animation whose Play prints "animation" and the clip
        // name.
        Image bom = Image(stage, "bom");
        bom.enabled = false;
        bom.gameObject.AddComponent<Animation>();
    }
}
