/*
 * Each test seeds playerprefs.txt through Game's constructor, runs the built game with Continue
 * (which first taps StartCanvas/load and waits), then checks three things. It checks the whole
 * Output for anything printed along the way, Screen for the final state only (the text from the
 * last "scene " on), and Saved for what the game wrote back. Expected text is matched line by
 * line: a background path with its image, then the names of the objects listed with it, each
 * followed by "\n".
 */
using Xunit;

// The puzzles, and the rules that the features rest on, played through the host.
public class PuzzleTests
{
    /// <summary>
    /// Assertions append an image name such as back00102, so the expected text matches the
    /// background line exactly.
    /// </summary>
    const string Bg = "StageBg/Background haikei/img1024x1024/";

    [Fact]
    public void Stage1TableMovesTwiceThenItem3OpensTheWayUp()
    {
        // Item_3 starts in the inventory; tapping item_box3 selects it before the second tap on
        // stage01_item03_set.
        Game game = new Game("int Item_3 1").Continue("tap stage1/stage01_table", "tap stage1/stage01_table",
            "tap stage1/stage01_item03_set", "tap ItemBox/item_box3", "tap stage1/stage01_item03_set");

        Assert.Contains(Bg + "back00102\nstage1/stage01_table\n", game.Output);
        Assert.Contains(Bg + "back00103\nstage1/stage01_item03_set\n", game.Output);
        Assert.Contains(Bg + "back00104\nstage1/stage01_item03_set\nstage1/stage01_goup\n", game.Screen);
        // A used item stays in its box but is printed with alpha 0.2, as in the other item tests
        // below.
        Assert.Contains("ItemBox/item_box3 haikei/Item/item03 alpha 0.2\n", game.Screen);
        // The saved state 4 goes with the back00104 image asserted on the final screen.
        Assert.Contains("int Stage_State_1 4", game.Saved);
    }

    [Fact]
    public void Stage3CasesOpenOneAtATimeOnTheOverlay()
    {
        Game game = new Game("int nowstage 3").Continue("tap stage3/stage03_case3", "tap stage3/stage03_case1",
            "tap stage3/stage03_case2", "tap stage3/stage03_case1");

        // Case 3 is tapped first here without the handle, and must make no sound.
        Assert.DoesNotContain("sound stage3/stage03_case3", game.Output);
        // Cases open on StageBgOver/Overlay while back00301 stays as the background beneath.
        Assert.Contains(Bg + "back00301\nStageBgOver/Overlay haikei/img1024x1024/back00303\n", game.Output);
        Assert.Contains(Bg + "back00301\nStageBgOver/Overlay haikei/img1024x1024/back00304\n", game.Screen);
        // Only the last case opened is kept, as locker_state3 2.
        Assert.Contains("int locker_state3 2", game.Saved);
    }

    [Fact]
    public void Stage3HandleOpensTheThirdCaseThatHoldsItem3()
    {
        // Item_1 sits in item_box1 and is selected before the handle is tapped.
        Game game = new Game("int nowstage 3", "int Item_1 1").Continue("tap ItemBox/item_box1", "tap stage3/stage03_handle",
            "tap stage3/stage03_case3", "tap stage3/stage03_item03", "tap stage3/stage03_case3");

        Assert.Contains(Bg + "back00302\nstage3/stage03_case1\n", game.Output);
        Assert.Contains(Bg + "back00305\nstage3/stage03_case1\nstage3/stage03_case2\nstage3/stage03_case3\nstage3/stage03_item03\n", game.Output);
        Assert.Contains(Bg + "back00306\n", game.Output);
        // StartsWith works because Screen always begins at the last "scene " printed.
        Assert.StartsWith("scene Main\n" + Bg + "back00302\n", game.Screen);
        Assert.Contains("ItemBox/item_box1 haikei/Item/item01 alpha 0.2\nItemBox/item_box2\nItemBox/item_box3 haikei/Item/item03\n", game.Screen);
    }

    [Fact]
    public void Stage3FirstCaseOpeningOverTheThirdHidesItem3()
    {
        // Stage_State_3 2 is the state in which case 3 is already open, shown as back00302.
        Game game = new Game("int nowstage 3", "int Stage_State_3 2").Continue("tap stage3/stage03_case3", "tap stage3/stage03_case1");

        Assert.Contains(Bg + "back00302\nStageBgOver/Overlay haikei/img1024x1024/back00303\n", game.Screen);
        // The item must be absent from the final screen even though it was never taken.
        Assert.DoesNotContain("stage3/stage03_item03", game.Screen);
    }

    [Fact]
    public void Stage7BoxOpensGivesItem2AndCloses()
    {
        Game game = new Game("int nowstage 2").Continue("tap stage2/stage02_kougu", "tap stage7/stage07_box",
            "tap stage7/stage07_item02", "tap stage7/stage07_close", "tap stage7/stage07_box");

        Assert.Contains(Bg + "back00702\nstage7/stage07_item02\nstage7/stage07_close\n", game.Output);
        Assert.Contains(Bg + "back00701\nstage7/stage07_box\n", game.Output);
        Assert.Contains(Bg + "back00703\nstage7/stage07_close\n", game.Screen);
        // Item 2 lands in item_box2 without the 0.2 alpha, so it is unused.
        Assert.Contains("ItemBox/item_box2 haikei/Item/item02\n", game.Screen);
    }

    [Fact]
    public void Stage9CoverHidesItem1OnlyUntilItIsTaken()
    {
        // Tapping vectol_bot leaves stage 9 and returns to stage 8, so the bike and cover are
        // tapped a second time after the item is taken.
        Game game = new Game("int nowstage 8").Continue("tap stage8/stage08_bike", "tap stage9/stage09_cover",
            "tap stage9/stage09_item01", "tap ItemVectol/vectol_bot", "tap stage8/stage08_bike", "tap stage9/stage09_cover");

        Assert.Contains(Bg + "back00902\nstage9/stage09_item01\n", game.Output);
        Assert.Contains(Bg + "back00901\nstage9/stage09_cover\n", game.Output);
        // The second visit to the cover goes straight to back00903, with no item left to show.
        Assert.Contains(Bg + "back00903\nItemVectol/vectol_bot\nItemBox/item_box1 haikei/Item/item01\n", game.Screen);
    }

    [Fact]
    public void Stage10KeyOpensTheBoxWithItem8()
    {
        // Item_7 is seeded and shows in item_box2, so tapping item_box2 selects it before the
        // second key tap.
        Game game = new Game("int nowstage 4", "int Item_7 1").Continue("tap stage4/stage04_box", "tap stage10/stage10_key",
            "tap ItemBox/item_box2", "tap stage10/stage10_key", "tap stage10/stage10_item8", "tap stage10/stage10_boxclose",
            "tap stage10/stage10_box");

        Assert.Contains(Bg + "back01001\nstage10/stage10_key\nstage10/stage10_boxnot\n", game.Output);
        // The key is tapped twice, but only one of those taps may print its sound.
        Assert.Equal(1, game.Count("sound stage10/stage10_key"));
        Assert.Contains(Bg + "back01002\nstage10/stage10_boxclose\nstage10/stage10_item8\n", game.Output);
        Assert.Contains(Bg + "back01001\nstage10/stage10_box\n", game.Output);
        Assert.Contains(Bg + "back01003\nstage10/stage10_boxclose\n", game.Screen);
        Assert.Contains("ItemBox/item_box2 haikei/Item/item07 alpha 0.2\nItemBox/item_box3 haikei/Item/item08\n", game.Screen);
    }

    [Fact]
    public void Stage13ChairMovesToStage14AndUncoversThePanel()
    {
        // The right, left, right moves check that stage 14 shows its own picture before and after
        // the chair is moved from stage 13.
        Game game = new Game("int nowstage 13").Continue("tap ItemVectol/vectol_right", "tap ItemVectol/vectol_left",
            "tap stage13/stage13_chair", "tap ItemVectol/vectol_right", "tap stage14/stage14_chair");

        Assert.Contains(Bg + "back01401\nstage14/stage14_to23\n", game.Output);
        Assert.Contains(Bg + "back01302\nstage13/stage13_to21\n", game.Output);
        Assert.Contains(Bg + "back01403\nstage14/stage14_chair\n", game.Output);
        Assert.Contains(Bg + "back01404\nstage14/stage14_panel\nstage14/stage14_to23\n", game.Screen);
        // Stage_State_13 3 is the value the stage 17 test seeds to start with the chair already
        // moved.
        Assert.Contains("int Stage_State_13 3", game.Saved);
    }

    [Fact]
    public void Stage16TreeGivesItem4Once()
    {
        Game game = new Game("int nowstage 15").Continue("tap stage15/stage15_tree", "tap stage16/stage16_item4",
            "tap ItemVectol/vectol_bot", "tap stage15/stage15_tree");

        Assert.Contains(Bg + "back01601\nstage16/stage16_item4\n", game.Output);
        Assert.Contains(Bg + "back01602\nItemVectol/vectol_bot\n", game.Screen);
        // Item 4 is shown once and unused after returning, and the second tree tap must not add a
        // further copy.
        Assert.Contains("ItemBox/item_box4 haikei/Item/item04\n", game.Screen);
    }

    [Fact]
    public void Stage17LockOpensOnlyOnTheRightPatternOfAllThreeColours()
    {
        // Seeded button states set up the red, blue and yellow groups. Only the taps below on
        // white btn2 and btn9 (and later yellow btn2) change the pattern.
        string[] saved = { "int nowstage 14", "int Stage_State_13 3", "int Stage_State_14 2",
            "int red_btn_state2 1", "int red_btn_state4 1", "int red_btn_state5 1", "int red_btn_state6 1", "int red_btn_state8 1",
            "int bl_btn_state1 1", "int bl_btn_state2 1", "int bl_btn_state3 1", "int bl_btn_state4 1",
            "int bl_btn_state6 1", "int bl_btn_state7 1", "int bl_btn_state8 1", "int bl_btn_state9 1",
            "int yel_btn_state1 1", "int yel_btn_state3 1", "int yel_btn_state5 1", "int yel_btn_state7 1" };
        Game game = new Game(saved).Continue("tap stage14/stage14_panel", "tap stage17/stage17_cover",
            "tap stage17/wh_btn/btn2", "tap stage17/wh_btn/btn9");

        // After white btn9 the output goes on to list the yellow buttons, but without the piko
        // sound the lock stays shut.
        Assert.Contains("stage17/wh_btn/btn9\nstage17/yel_btn/btn1\nstage17/yel_btn/btn3\n", game.Output);
        Assert.DoesNotContain("sound piko", game.Output);
        Assert.Contains("int tobira_lock_state 0", game.Saved);

        // The same Game reuses its Folder, so this run starts from what the first run saved.
        // Output is replaced, so the assertions below see only this run.
        game.Continue("tap stage17/stage17_cover", "tap stage17/yel_btn/btn2", "tap stage17/yel_btn/btn1");

        Assert.Contains("sound stage17/yel_btn/btn2\nsound piko\n", game.Output);
        // Once the lock has opened, a further yellow tap must print no sound.
        Assert.DoesNotContain("sound stage17/yel_btn/btn1", game.Output);
        Assert.Contains("int tobira_lock_state 1", game.Saved);
    }

    [Fact]
    public void Stage20KnifeBulbAndItem5()
    {
        // Item_2 and Item_4 are seeded for the cover and the bulb in turn.
        Game game = new Game("int nowstage 12", "int Item_2 1", "int Item_4 1").Continue("tap stage12/stage12_to20",
            "tap stage20/stage20_cover", "tap ItemBox/item_box2", "tap stage20/stage20_cover", "tap ItemBox/item_box4",
            "tap stage20/stage20_light", "tap stage20/stage20_item5");

        // The cover is tapped twice, and only one tap may sound.
        Assert.Equal(1, game.Count("sound stage20/stage20_cover"));
        Assert.Contains(Bg + "back02002\nstage20/stage20_light\n", game.Output);
        Assert.Contains(Bg + "back02003\nstage20/stage20_item5\n", game.Output);
        Assert.Contains(Bg + "back02004\nItemVectol/vectol_bot\n", game.Screen);
        Assert.Contains("ItemBox/item_box4 haikei/Item/item04 alpha 0.2\nItemBox/item_box5 haikei/Item/item05\n", game.Screen);
    }

    [Fact]
    public void Stage21ChairOpensTheWayTo22()
    {
        Game game = new Game("int nowstage 13").Continue("tap stage13/stage13_to21", "tap stage21/stage21_to22",
            "tap stage21/stage21_chair", "tap stage21/stage21_to22");

        // The first tap on stage21_to22 comes before the chair is moved and must be refused.
        Assert.Contains("cannot tap stage21/stage21_to22", game.Output);
        Assert.Contains(Bg + "back02102\nstage21/stage21_to22\n", game.Output);
        Assert.StartsWith("scene Main\n" + Bg + "back02201\nstage22/stage22_to17\n", game.Screen);
    }

    [Fact]
    public void Stage23BarComesLooseOnTheFifthTapOnceTheDoorIsOpen()
    {
        // tobira_lock_state 2 is the value the stage 24 test expects the door button to save.
        Game game = new Game("int nowstage 23", "int tobira_lock_state 2").Continue("tap stage23/stage23_getbar",
            "tap stage23/stage23_getbar", "tap stage23/stage23_getbar", "tap stage23/stage23_getbar", "tap stage23/stage23_getbar");

        // Five taps on the bar print the tap sound four times. Count splits on the text, so it
        // counts every occurrence in Output.
        Assert.Equal(4, game.Count("sound tap"));
        Assert.Contains(Bg + "back02301\nstage23/stage23_to26\nItemVectol", game.Screen);
        // The bar arrives as item06 in item_box1.
        Assert.Contains("ItemBox/item_box1 haikei/Item/item06\n", game.Screen);
    }

    [Fact]
    public void Stage24ButtonOpensTheDoorOnceLockAndLightAreDone()
    {
        // tobira_lock_state 1 and Stage_State_25 2 stand for the lock and the light being done.
        // The two wait commands let the timed effects play out before input ends.
        Game game = new Game("int nowstage 24", "int tobira_lock_state 1", "int Stage_State_25 2").Continue(
            "tap stage24/stage24_btn", "wait 2", "wait 3");

        // Pressing the button sounds first, then a fresh Main scene is printed showing stage 24
        // with btn_on at alpha 0.97.
        Assert.Contains("sound stage24/stage24_btn\nscene Main\n" + Bg + "back02402\nstage24/btn_on alpha 0.97\nItemBox", game.Output);
        Assert.Contains("sound ween\n", game.Output);
        // The final screen is stage 23 at back02302, not stage 24.
        Assert.Contains(Bg + "back02302\nstage23/stage23_bar\nstage23/stage23_overray\nstage23/stage23_to26\n", game.Screen);
        Assert.Contains("ItemVectol/vectol_bot\n", game.Screen);
        // The door's state advances from the seeded 1 to 2.
        Assert.Contains("int tobira_lock_state 2", game.Saved);
    }

    [Fact]
    public void Stage25CableTakesItem5()
    {
        // Item_5 starts in item_box5 and is selected before the cable is tapped.
        Game game = new Game("int nowstage 25", "int Item_5 1").Continue("tap ItemBox/item_box5", "tap stage25/stage25_cable");

        Assert.Contains(Bg + "back02502\nItemVectol/vectol_bot\n", game.Screen);
        Assert.Contains("ItemBox/item_box5 haikei/Item/item05 alpha 0.2\n", game.Screen);
    }

    [Fact]
    public void Stage27Item6GetsItem7()
    {
        // Item_6 sits in item_box1 and is selected, then used to take item 7.
        Game game = new Game("int nowstage 27", "int Item_6 1").Continue("tap ItemBox/item_box1", "tap stage27/stage27_item7");

        Assert.Contains(Bg + "back02702\nItemVectol/vectol_bot\n", game.Screen);
        Assert.Contains("ItemBox/item_box1 haikei/Item/item06 alpha 0.2\nItemBox/item_box2 haikei/Item/item07\n", game.Screen);
    }

    [Fact]
    public void ContinueGivesBackTheBombUsedInTheLastGame()
    {
        // Item_8 2 and Stage_State_18 3 are the seeded values for a bomb already used. Continue is
        // called with no extra commands, so only the load tap and the wait run.
        Game game = new Game("int nowstage 6", "int Stage_State_1 5", "int Stage_State_18 3", "int Item_8 2").Continue();

        Assert.StartsWith("scene Main\n" + Bg + "back00104\n", game.Screen);
        // Stage 1 keeps its table and way up from Stage_State_1 5 although nowstage is 6.
        Assert.Contains("stage1/stage01_table\nstage1/stage01_goup\nItemVectol", game.Screen);
        Assert.Contains("ItemBox/item_box3 haikei/Item/item08\n", game.Screen);
        // Loading rewrites both values, handing item 8 back and resetting stage 18.
        Assert.Contains("int Item_8 1", game.Saved);
        Assert.Contains("int Stage_State_18 1", game.Saved);
    }

    [Fact]
    public void TapOnAHiddenMissingOrPlainImageIsRefused()
    {
        // With no arguments, the constructor writes an empty playerprefs.txt, so the game starts
        // fresh. The four taps cover a hidden object, one from another stage, a name that does not
        // exist and a background image.
        Game game = new Game().Continue("tap stage1/stage01_goup", "tap stage4/stage04_box", "tap nowhere", "tap StageBg/Background");

        Assert.Contains("cannot tap stage1/stage01_goup\n", game.Output);
        Assert.Contains("cannot tap stage4/stage04_box\n", game.Output);
        Assert.Contains("cannot tap nowhere\n", game.Output);
        Assert.Contains("cannot tap StageBg/Background\n", game.Output);
        // Exactly one "sound" occurs in the whole output, so none of the four refused taps may add
        // one.
        Assert.Equal(1, game.Count("sound"));
        // The refused taps leave the first stage's opening picture on screen.
        Assert.StartsWith("scene Main\n" + Bg + "back00101\n", game.Screen);
    }
}
