/*
 * Each test builds a Game from saved preference lines, feeds it host commands through Run or
 * Continue, and then matches strings against what Program printed and what was saved. Going by the
 * asserts, Output is the whole printed text, Screen the last screen and Saved the preference
 * lines. The expected text relies on the host's fixed formats, such as the blank line that closes
 * every screen and sprite names that are Resources.Load paths.
 */
using Xunit;

// One test for each of the game's features but the puzzles (PuzzleTests), played through the host.
public class FeatureTests
{
    /// <summary>
    /// PrintScreen writes StageBg/Background followed by the sprite's name, and the stub names each
    /// sprite after its Resources.Load path. A room therefore reads as this prefix plus a name such
    /// as back00101.
    /// </summary>
    const string Bg = "StageBg/Background haikei/img1024x1024/";

    [Fact]
    public void LaunchShowsTheMenuAndSetsUpTheAds()
    {
        Game game = new Game().Run();

        // The ads line comes before the first screen. The three buttons print in creation order
        // because PrintScreen walks Engine.objects in the order they were added, and the GameStart
        // object has no Image, so it never prints.
        Assert.Equal("ads initADG\nscene Start\nStartCanvas/start\nStartCanvas/load\nStartCanvas/more\n\n", game.Output);
    }

    [Fact]
    public void NewGameClearsProgressAndOpensStageOne()
    {
        // Preferences are given in the playerprefs.txt line format, "int KEY VALUE".
        Game game = new Game("int nowstage 4", "int Item_1 1").Run("tap StartCanvas/start", "wait 1");

        Assert.Contains("sound StartCanvas\n", game.Output);
        Assert.StartsWith("scene Main\n" + Bg + "back00101\nstage1/stage01_table\n", game.Screen);
        Assert.Contains("\nItemBox/item_box1\n", game.Screen);
        Assert.DoesNotContain("int nowstage 4", game.Saved);
        Assert.DoesNotContain("int Item_1 1", game.Saved);
    }

    [Fact]
    public void ContinueOpensWhereTheLastGameLeftOffAfterARestart()
    {
        Game game = new Game().Run("tap StartCanvas/start", "wait 1", "tap ItemVectol/vectol_right");

        game.Continue();

        Assert.StartsWith("scene Main\n" + Bg + "back00401\nstage4/stage04_box\n", game.Screen);
    }

    [Fact]
    public void MoreInfoOpensOtherAppsAndTheWebPageThenGoesHome()
    {
        Game game = new Game().Run("tap StartCanvas/more", "wait 1", "tap StartCanvas/apps", "tap StartCanvas/web",
            "tap StartCanvas/home", "wait 1");

        Assert.Contains("scene MoreInfo\nStartCanvas/home\nStartCanvas/apps\nStartCanvas/web\n\n", game.Output);
        Assert.Contains("open https://play.google.com/store/apps/dev?id=DEVELOPER_ID\n", game.Output);
        Assert.Contains("open http://www.studio.example/\n", game.Output);
        Assert.StartsWith("scene Start\nStartCanvas/start\n", game.Screen);
    }

    [Fact]
    public void SceneChangeFadesToBlackAndBack()
    {
        // Each wait runs Math.Round(seconds / 0.05) frames, so 0.25 s is five frames and 0.15 s is
        // three. After every command, the fade's alpha is printed while it lies between 0 and 1.
        Game game = new Game().Run("tap StartCanvas/start", "wait 0.25", "wait 0.15", "wait 0.15");

        Assert.Contains("StartCanvas/more\nFadeManager alpha 0.17\n", game.Output);
        Assert.Contains("scene Main\nFadeManager\n", game.Output);
        Assert.Contains("scene Main\nFadeManager alpha 0.5\n", game.Output);
        // Once the black Image is back at alpha 0, PrintScreen skips it.
        Assert.DoesNotContain("FadeManager", game.Screen);
    }

    [Fact]
    public void ArrowsWalkTheRoomsAndEachViewIsRestoredOnEntry()
    {
        Game game = new Game("int Stage_State_10 2").Continue("tap ItemVectol/vectol_right", "tap stage4/stage04_box",
            "tap ItemVectol/vectol_bot", "tap ItemVectol/vectol_left");

        Assert.Contains(Bg + "back00401\nstage4/stage04_box\nItemVectol/vectol_left\nItemVectol/vectol_right\nItemBox", game.Output);
        Assert.Contains(Bg + "back01001\nstage10/stage10_box\nItemVectol/vectol_bot\nItemBox", game.Output);
        Assert.Contains(Bg + "back00101\nstage1/stage01_table\nItemVectol/vectol_left\n", game.Screen);
    }

    [Fact]
    public void TapSpotOpensTheCloseView()
    {
        Game game = new Game("int nowstage 2").Continue("tap stage2/stage02_kougu");

        Assert.Contains(Bg + "back00701\nstage7/stage07_box\nItemVectol/vectol_bot\nItemBox", game.Screen);
        Assert.Contains("int nowstage 7", game.Saved);
    }

    [Fact]
    public void BackgroundAndOverlayFollowTheSavedImages()
    {
        Game game = new Game("int nowstage 3").Continue("tap stage3/stage03_case1");

        Assert.Contains(Bg + "back00301\nStageBgOver/Overlay haikei/img1024x1024/back00303\n", game.Screen);

        game.Continue("tap stage3/stage03_case1");

        Assert.DoesNotContain("StageBgOver/Overlay", game.Screen);
    }

    [Fact]
    public void InventoryShowsItemsFadesUsedOnesAndSelectsOneAtATime()
    {
        Game game = new Game("int Item_1 1", "int Item_2 1", "int Item_3 2").Continue("tap ItemBox/item_box1",
            "tap ItemBox/item_box2", "tap ItemBox/item_box2", "tap ItemBox/item_box3");

        Assert.Contains("ItemBox/item_box1 haikei/Item/item01sentaku\nItemBox/item_box2 haikei/Item/item02\n", game.Output);
        // item_box4 prints with no sprite name because its Image has none, and the used third item
        // shows at alpha 0.2.
        Assert.Contains("ItemBox/item_box1 haikei/Item/item01\nItemBox/item_box2 haikei/Item/item02sentaku\n"
            + "ItemBox/item_box3 haikei/Item/item03 alpha 0.2\nItemBox/item_box4\n", game.Output);
        Assert.Contains("ItemBox/item_box1 haikei/Item/item01\nItemBox/item_box2 haikei/Item/item02\n", game.Screen);
        Assert.Equal(3, game.Count("sound ItemBox"));
        Assert.Contains("int selectitem 0", game.Saved);
    }

    [Fact]
    public void BombAtStage18OpensTheWayOutToTheGoodEnding()
    {
        Game game = new Game("int nowstage 11", "int Stage_State_1 4", "int Item_8 1").Continue("tap stage11/stage11_godown",
            "tap ItemBox/item_box3", "tap stage18/stage18_godown", "wait 4", "tap stage18/stage18_godown",
            "tap stage1/stage01_to6", "tap stage6/stage06_exit", "wait 4");

        Assert.Contains("sound shu\nanimation bom\n", game.Output);
        Assert.Contains("sound bom\n", game.Output);
        Assert.Contains(Bg + "back00105\nstage1/stage01_table\nstage1/stage01_to6\n", game.Output);
        Assert.Equal("scene End\nStartCanvas/share\nStartCanvas/home\n\n", game.Screen);
    }

    [Fact]
    public void BombAtStage26EndsInTheBadEnd()
    {
        Game game = new Game("int nowstage 26", "int Item_8 1", "int tobira_lock_state 2").Continue("tap ItemBox/item_box3",
            "tap stage26/stage26_bom", "wait 9");

        // The path after "sound" comes from AudioSource.Play on the AudioSource that Scenes.Logic
        // puts on the stage26_bom button itself.
        Assert.Contains("sound stage26/stage26_bom\nanimation bom_happy\n", game.Output);
        Assert.Contains("sound kaan\n", game.Output);
        Assert.Contains("sound blood\nsound blood\nsound ending\n", game.Output);
        Assert.Equal("scene Badend\nStartCanvas/blood1\nStartCanvas/blood2\nStartCanvas/blood3\nStartCanvas/home\n\n", game.Screen);
        Assert.Contains("int Item_8 2", game.Saved);
    }

    [Theory]
    [InlineData("--platform Android --language Japanese", "脱出しました！脱出ゲーム ", " (Android) https://play.google.com/store/apps/details?id=", "")]
    [InlineData("--platform Android", "I escaped !! Escape Game ", " for Android. https://play.google.com/store/apps/details?id=", "")]
    [InlineData("--platform IPhonePlayer --language Japanese", "脱出しました！脱出ゲーム ", " http://itunes.apple.com/app/id", "FOLDER/Raw/")]
    [InlineData("--platform IPhonePlayer", "I escaped !! Escape Game ", " for iOS. http://itunes.apple.com/app/id", "FOLDER/Raw/")]
    public void EndSharesTheEscapeInThePhonesLanguage(string options, string text, string address, string image)
    {
        Game game = new Game("int nowstage 1", "int Stage_State_1 5") { Options = options }.Continue("tap stage1/stage01_to6",
            "tap stage6/stage06_exit", "wait 4", "tap StartCanvas/share");
        string share = game.Output.Split('\n').Last(line => line.StartsWith("share "));

        Assert.Contains("sound StartCanvas\nshare " + text, game.Output);
        Assert.Contains(address, share);
        Assert.Contains(" " + image.Replace("FOLDER", game.Folder), share);
        // A share line ends in _social.png exactly when the case expects an image path; the
        // Android cases pass an empty one.
        Assert.Equal(image != "", share.EndsWith("_social.png"));
    }

    [Fact]
    public void BackKeyQuitsOnAndroidOnly()
    {
        // The default platform is LinuxPlayer, so the back key must not quit here.
        Game game = new Game().Continue("escape");

        Assert.DoesNotContain("quit", game.Output);

        game.Options = "--platform Android";
        game.Continue("escape", "tap ItemVectol/vectol_right");

        // Once quit is set, Program stops reading and prints no further screen. The tap after
        // escape never runs, so the output ends with the quit line.
        Assert.EndsWith("\nquit\n", game.Output);
    }
}
