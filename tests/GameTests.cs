/*
 * Plays the game through scripted text commands and checks the loaded scene, active objects, saved
 * prefs and console output. xUnit builds a new instance for each test, so the constructor restarts
 * the game through Host.Start every time. Helpers send command strings to Host.Do in order and
 * return what was written to Console meanwhile, so ad and store calls are checked as printed
 * lines. Level sets the current level pref before loading a scene, and Dispose, Vacuum and
 * PaintWalls replay the early stages in order so later tests can reach painting and tiling.
 */
using System;
using System.IO;
using System.Linq;
using Greyman;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh and plays it through the example's scenes and host.</summary>
public class GameTests
{
    /// <summary>
    /// Start-up output is captured and discarded, so each test's asserts only see the text produced
    /// by its own commands.
    /// </summary>
    public GameTests() => Run(Host.Start);

    /// <summary>
    /// Swaps Console.Out for a StringWriter and puts the old writer back in finally, so an
    /// exception thrown by the action still leaves later tests writing to the real console.
    /// </summary>
    private static string Run(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Commands run one after another in a single capture, so the result joins the output of all of
    /// them in the order they were given.
    /// </summary>
    private static string Do(params string[] commands) => Run(() => Array.ForEach(commands, Host.Do));

    /// <summary>
    /// Adds Environment.NewLine after every line to match Console.WriteLine; Lines("a", "b") gives
    /// "a", newline, "b", newline, and Lines() gives an empty string.
    /// </summary>
    private static string Lines(params string[] lines) => string.Concat(lines.Select(l => l + Environment.NewLine));

    /// <summary>
    /// Uses UnityEngine.Object's bool conversion: GameObject.Find returns null for a missing or
    /// inactive object, so this is true only while an active object with that name exists.
    /// </summary>
    private static bool Active(string name) => GameObject.Find(name);

    /// <summary>
    /// Throws a NullReferenceException when no active object has that name, which fails the test at
    /// that call.
    /// </summary>
    private static Transform Find(string name) => GameObject.Find(name).transform;

    private static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

    private static string Scene => Application.loadedLevelName;

    /// <summary>
    /// The level pref is set before the scene loads so the scene can read it on load; the 0.2 wait
    /// gives the load time to finish. Level indices are zero-based, so Level(2) shows Room 3.
    /// </summary>
    private static string Level(int level, string scene = "House")
    {
        PlayerPrefsManager.CurrentLevelPref = level;
        return Do("scene " + scene, "wait 0.2");
    }

    /// <summary>
    /// Two items fill the dispose stage, so the game moves on to the vacuum stage.
    /// </summary>
    private static void Dispose() => Do("look rubbish 1", "click dispose", "look rubbish 2", "click dispose");

    /// <summary>
    /// The 1.2 wait covers the whole fade, since the dirt is still visible at 0.5 seconds and gone
    /// by 1.2.
    /// </summary>
    private static void Vacuum() => Do("look dirt", "click use", "wait 1.2");

    /// <summary>
    /// Picks red paint first because using a wall with no paint chosen counts nothing; the final
    /// wait lets the second wall finish.
    /// </summary>
    private static void PaintWalls() => Do("click red paint", "look wall 1", "click use", "look wall 2", "click use", "wait 0.6");

    /// <summary>
    /// Reads Renderer.materials, the per-object material array, so each wall's own slot is checked.
    /// Walls carry their paint in slot 1 and the floor carries its tile in slot 0.
    /// </summary>
    private static string Texture(string name, int slot) => Find(name).GetComponent<MeshRenderer>().materials[slot].mainTexture.name;

    [Fact]
    public void SplashLoadsTheMenuAfterSixSecondsAndKeepsTheAdsAndTheShop()
    {
        // 5.9 seconds is just before the switch and the next 0.2 is just after it, so the menu
        // appears between 5.9 and 6.1 seconds; other tests wait 6.1 for that reason.
        var output = Do("wait 5.9");
        Assert.Equal("Splash", Scene);
        Assert.Contains(Lines("Chartboost: cache interstitial at Default", "AdMob: initialise"), output);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Active("Ads") && Active("Shop"));
    }

    [Fact]
    public void TheMenuShowsAndAddsCoinsOpensTheStoreAndSavesTheSensitivity()
    {
        // A fresh start shows 500 coins, and one add-coins click takes that to 750 on screen and
        // in the saved "Coins" key.
        Do("wait 6.1");
        Assert.Equal("500", Text("coins"));
        var output = Do("click add coins", "click more games", "click rate us", "click settings", "slide sensitivity 0.7");
        Assert.Equal("750", Text("coins"));
        Assert.Equal(750, PlayerPrefs.GetInt("Coins"));
        // StartsWith also checks order: the rotation's ad line comes before the store URL that the
        // first button opens.
        Assert.StartsWith(Lines("FB: show interstitial", "Open URL: https://play.google.com/store/apps/developer?id=Example+Studio"), output);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.house.design", output);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sensitivity"));
    }

    [Fact]
    public void TheShopButtonOpensTheKeptShopAfterLaterLoads()
    {
        // The shop must still open after the menu has been left and loaded again.
        Do("wait 6.1", "scene ModeSelection", "scene MainMenu", "click shop");
        Assert.True(Active("ShopPanel"));
    }

    [Fact]
    public void PlayShowsTheLoadingBarAsksForAnAdAndLoadsModeSelection()
    {
        Do("wait 6.1");
        // The click itself prints only the ad line, while the loading bar already reads about
        // 0.91, checked to two decimal places.
        Assert.Equal(Lines("FB: show interstitial"), Do("click play"));
        Assert.Equal(0.91f, Find("loading bar").GetComponent<Slider>().value, 2);
        Do("wait 0.1");
        Assert.Equal("ModeSelection", Scene);
    }

    [Fact]
    public void TheModeIsSavedAndPicksTheLevelPanel()
    {
        // Choosing villa saves mode 1, and the level screen shows only the villa panel and scrolls
        // it.
        Do("scene ModeSelection", "click villa", "wait 0.1");
        Assert.Equal(1, PlayerPrefsManager.ModePref);
        Assert.Equal("LevelSelection", Scene);
        Assert.True(Active("VillaMode") && !Active("HouseMode"));
        Assert.Equal(Find("VillaMode"), Find("levels").GetComponent<ScrollRect>().content);
        Do("click back", "wait 0.1", "click house", "wait 0.1");
        Assert.True(Active("HouseMode") && !Active("VillaMode"));
        // The house panel has 12 level children, which matches villa level 1 being saved as level
        // 12 further on.
        Assert.Equal(12, Find("HouseMode").childCount);
    }

    [Fact]
    public void UnlockedLevelsAreOpenedFromThePrefsAndTheHighestIsCurrent()
    {
        // With 3 saved, levels 1 to 4 are open, and child 5 is active only on buttons above 4. The
        // child 2 image is enabled only on level 4, the highest open level.
        PlayerPrefsManager.UnlockedLevelsPref = 3;
        Do("scene LevelSelection", "wait 0.1");
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i > 4, Find("level " + i).GetChild(5).gameObject.activeSelf);
            Assert.Equal(i == 4, Find("level " + i).GetChild(2).GetComponent<Image>().enabled);
        }
    }

    [Fact]
    public void AnUnlockedLevelIsSavedAndItsButtonLoadsTheHouseWithGamePlay()
    {
        Do("scene LevelSelection", "wait 0.1");
        // Button "level 1" saves level 0 and loads House together with GamePlay in the list of
        // loaded scenes.
        Assert.Contains("show interstitial", Do("click level 1"));
        Assert.True(Active("loading"));
        Do("wait 0.2");
        Assert.Equal(0, PlayerPrefsManager.CurrentLevelPref);
        Assert.Equal("DontDestroyOnLoad,House,GamePlay", string.Join(",", Engine.loaded.Select(s => s.name)));
    }

    [Fact]
    public void ALockedLevelOpensTheUnlockPanelAndLoadsNothing()
    {
        // A locked level opens its panel and never writes the CurrentLevel key.
        Do("scene LevelSelection", "wait 0.1", "click level 2", "wait 0.2");
        Assert.True(Active("unlock panel"));
        Assert.Equal("LevelSelection", Scene);
        Assert.False(PlayerPrefs.saved.ContainsKey("CurrentLevel"));
    }

    [Fact]
    public void VillaLevelsAreSavedFromTwelveAndLoadTheVilla()
    {
        // Villa buttons are offset by the 12 house levels, so villa 1 saves level 12 and shows the
        // villa environment and its first room.
        PlayerPrefsManager.ModePref = 1;
        Do("scene LevelSelection", "wait 0.1", "click villa 1", "wait 0.2");
        Assert.Equal(12, PlayerPrefsManager.CurrentLevelPref);
        Assert.True(Active("Villa Environment") && Active("Villa Room 1"));
    }

    [Fact]
    public void ALevelStartsWithItsEnvironmentItsRoomAndItsFirstStage()
    {
        // Starting from a slowed clock shows that loading a level puts timeScale back to 1.
        Time.timeScale = 0.5f;
        Level(2);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("Environment") && Active("Room 3") && !Active("Room 1"));
        Assert.Equal("dispose stage", GameManager.instance.CurrentEvent.name);
        // CurrentCount is the number of tasks the current stage needs: 2 for dispose and 1 for
        // vacuum.
        Assert.Equal(2, LevelCountManager.instance.CurrentCount);
        var player = Find("Player");
        Assert.True(player.GetComponent<FirstPersonController>() && player.GetComponent<MyScript>().MoveJoystick && player.GetComponent<MyScript>().TouchField);
    }

    [Fact]
    public void LookingAtATaskOffersItsActionForTwoSecondsAndLookingAwayHidesIt()
    {
        // Looking at a task shows its action button and info text. Looking away hides the button
        // at once, while the info text clears only after 2 seconds. A wall offers no use button
        // while the dispose stage is running.
        Level(0);
        Do("look rubbish 1");
        Assert.True(Active("dispose"));
        Assert.Equal("Click To Dispose", Text("info"));
        Do("look door");
        Assert.False(Active("dispose"));
        Do("wait 2");
        Assert.Equal("", Text("info"));
        Do("look wall 1");
        Assert.False(Active("use"));
    }

    [Fact]
    public void DisposingRemovesTheItemAndCountsItOnce()
    {
        Level(0);
        var item = Find("rubbish 1").GetComponent<DisposableItems>();
        Do("look rubbish 1", "click dispose");
        Assert.False(Active("rubbish 1"));
        // A second DisposeItem call on an item that is already removed leaves the count at 1.
        Run(item.DisposeItem);
        Assert.Equal(1, LevelCountManager.instance.count);
    }

    [Fact]
    public void AStageCompletesAtItsTaskCountThenTheCountRestartsAndTheNextStarts()
    {
        // Once count reaches CurrentCount, the stage object goes inactive, count drops back to 0
        // and the next stage sets its own CurrentCount.
        Level(0);
        Do("look rubbish 1", "click dispose");
        Assert.True(Active("dispose stage"));
        Do("look rubbish 2", "click dispose");
        Assert.False(Active("dispose stage"));
        Assert.Equal("vacuum stage", GameManager.instance.CurrentEvent.name);
        Assert.Equal(0, LevelCountManager.instance.count);
        Assert.Equal(1, LevelCountManager.instance.CurrentCount);
    }

    [Fact]
    public void VacuumingFadesTheDirtInPassesAndCountsItWhenGone()
    {
        Level(0);
        Dispose();
        var dirt = Find("dirt").GetComponent<MeshRenderer>();
        Do("look dirt", "click use", "wait 0.5");
        // Half a second into the fade the dirt's alpha is between 0.2 and 0.6, so it is fading
        // rather than vanishing at once.
        Assert.InRange(dirt.material.color.a, 0.2f, 0.6f);
        Do("wait 0.7");
        Assert.False(dirt.gameObject.activeSelf);
        Assert.Equal("paint stage", GameManager.instance.CurrentEvent.name);
    }

    [Fact]
    public void PaintingNeedsAChosenPaintAndPutsItOnThatWallsOwnSlot()
    {
        Level(0);
        Dispose();
        Vacuum();
        // In the paint stage, using a wall with no paint chosen shows a prompt and leaves count at
        // 0.
        Do("look wall 1", "click use");
        Assert.Equal("Select paint from shop", Text("info"));
        Assert.Equal(0, LevelCountManager.instance.count);
        Do("wait 1.1", "click red paint", "look wall 1", "click use", "wait 0.6");
        Assert.Equal(1, LevelCountManager.instance.count);
        Assert.Equal("red", Texture("wall 1", 1));
        // Wall 2 keeps plaster after wall 1 is painted, because only the wall being looked at has
        // its own material changed.
        Assert.Equal("plaster", Texture("wall 2", 1));
    }

    [Fact]
    public void TilingWithoutTilesCountsNothing()
    {
        Level(0);
        Dispose();
        Vacuum();
        PaintWalls();
        // With wallPaint cleared, using the floor in the tile stage shows the tile prompt and
        // count stays 0.
        PaintManager.instance.wallPaint = null;
        Do("look floor", "click use");
        Assert.Equal("Select Tilies from shop", Text("info"));
        Assert.Equal(0, LevelCountManager.instance.count);
    }

    [Fact]
    public void PaintAllAndTileAllChangeTheSharedMaterials()
    {
        Level(0);
        Dispose();
        Vacuum();
        // Paint all records the walls object in Walls and changes both walls in a single click.
        Do("click blue paint", "click paint all");
        Assert.Equal(Find("walls").gameObject, PaintManager.instance.Walls);
        Assert.Equal("blue", Texture("wall 1", 1));
        Assert.Equal("blue", Texture("wall 2", 1));
        PaintWalls();
        // Tile all puts wood in the floor's slot 0 without looking at the floor.
        Do("click tile all");
        Assert.Equal("wood", Texture("floor", 0));
    }

    [Fact]
    public void TheLastStageWinsTheLevelAndUnlocksTheNext()
    {
        Level(0);
        Dispose();
        Vacuum();
        PaintWalls();
        // Tiling the floor ends the last stage: the win panel opens, an ad is asked for and one
        // more house level is saved as unlocked.
        Assert.Contains("show interstitial", Do("click wood tiles", "look floor", "click use", "wait 0.6"));
        Assert.True(Active("WinPanel") && Active("wall 1"));
        Assert.Equal("wood", Texture("floor", 0));
        Assert.Equal(1, PlayerPrefsManager.UnlockedLevelsPref);
        Do("click level selection", "wait 0.1");
        Assert.True(Find("level 2").GetChild(2).GetComponent<Image>().enabled);
    }

    [Fact]
    public void TheWinUnlocksOnlyFromTheHighestUnlockedLevelAndNeverPastTheLast()
    {
        // Calls LevelComplete directly after changing the current level. Traces: unlocked 3,
        // winning 1 changes nothing and winning 3 gives 4. Unlocked 11, winning 11 stays 11, the
        // last house level. Winning 12 unlocks villa 1, winning 12 again keeps 1, 13 gives 2, and
        // 14 keeps 2 because 14 is not the highest open villa level.
        Level(0);
        void Win(int level, int house, int villa)
        {
            PlayerPrefsManager.CurrentLevelPref = level;
            Run(GameManager.instance.LevelComplete);
            Assert.Equal((house, villa), (PlayerPrefsManager.UnlockedLevelsPref, PlayerPrefsManager.UnlockedVillahLevelsPref));
        }
        PlayerPrefsManager.UnlockedLevelsPref = 3;
        Win(1, 3, 0);
        Win(3, 4, 0);
        PlayerPrefsManager.UnlockedLevelsPref = 11;
        Win(11, 11, 0);
        Win(12, 11, 1);
        Win(12, 11, 1);
        Win(13, 11, 2);
        Win(14, 11, 2);
    }

    [Fact]
    public void PauseBlocksTheSpotsSlowsTimeAndRestartLoadsTheLevelAgain()
    {
        Level(1);
        // Pause asks for an ad and sets timeScale to 0.0001 rather than 0, and spots refuse taps
        // while paused.
        Assert.Contains("show interstitial", Do("click pause"));
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(Lines("spot 1 is blocked"), Do("click spot 1"));
        // Restart reloads the same level, so Room 2 is shown again with the pause panel closed and
        // timeScale back at 1.
        Do("click restart", "wait 0.2");
        Assert.Equal("House", Scene);
        Assert.True(Active("Room 2") && !Active("PausePanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SpotsAppearWithIndicatorsFacingThePlayerAndADependentSpotWaits()
    {
        // Only spot 1 is shown at first, with a single indicator target. Spot 2 waits for spot 1,
        // the stand's forward vector points toward negative x and the spots' raycaster has sort
        // priority 1.
        Level(0);
        Assert.True(Active("spot 1") && !Active("spot 2"));
        Assert.Single(UnityEngine.Object.FindObjectOfType<OffScreenIndicatorManager>().targets);
        Assert.True(Find("spot 1 stand").forward.x < 0);
        Assert.Equal(1, Find("spots").GetComponent<WorldRaycaster>().sortOrderPriority);
    }

    [Fact]
    public void TappingASpotOutlinesItAndListsItsCompatibleItemsWithPrices()
    {
        Level(0);
        Do("click spot 1");
        Assert.True(Find("spot 1").GetComponent<Outline>().enabled);
        // Item buttons are named by index, and their labels read the prices 0, 300 and 900. Button
        // 3 is hidden on level 0 but shown on level 1, because the list depends on the level.
        Assert.Equal("0,300,900", string.Join(",", Enumerable.Range(0, 3).Select(i => Find(i.ToString()).GetComponentInChildren<TextMeshProUGUI>().text)));
        Assert.False(Active("3"));
        Assert.Equal(Find("spot 1 place"), ItemsButtonManager.instance.CurrentPlacementPositon);
        Level(1);
        Do("click spot 1");
        Assert.True(Active("3"));
    }

    [Fact]
    public void BuyingPaysOncePlacesTheItemAndTheDependentSpotAppears()
    {
        Level(0);
        // The 300 price leaves 200 of 500, and the Sofa key is set to 1. Placing the item hides
        // spot 1, shows spot 2 and removes spot 1's indicator.
        var output = Do("click spot 1", "click 1", "wait 0.6");
        Assert.Equal(200, PlayerPrefsManager.CoinsPref);
        Assert.Equal(1, PlayerPrefs.GetInt("Sofa"));
        Assert.Equal("Sofa(Clone)", Find("spot 1 place").GetChild(0).name);
        Assert.True(!Active("spot 1") && Active("spot 2"));
        Assert.Contains("Indicator removed at (-2, 1, 3)", output);
        // Choosing the Sofa again at spot 2 places it without charging, so coins stay at 200.
        Do("click spot 2", "click 1");
        Assert.Equal(200, PlayerPrefsManager.CoinsPref);
        Assert.Equal(1, Find("spot 2 place").childCount);
    }

    [Fact]
    public void ShortCoinsPlaceAndPayNothingAndAnotherChoiceReplacesTheFirst()
    {
        Level(0);
        // The 900 item is more than the 500 coins, so a message is shown and nothing is placed or
        // paid.
        Do("click spot 1", "click 2");
        Assert.Equal("Not enough coins", Text("info"));
        Assert.Equal(500, PlayerPrefsManager.CoinsPref);
        Assert.Equal(0, Find("spot 1 place").childCount);
        // Choosing 1 and then 0 leaves only the lamp as a single child, because a new choice
        // replaces the item already placed.
        Do("click 1", "click 0");
        Assert.Equal("Lamp(Clone)", Find("spot 1 place").GetChild(0).name);
        Assert.Equal(1, Find("spot 1 place").childCount);
    }

    [Fact]
    public void ACutsceneTurnsCutsceneModeOnAndSkippingEndsIt()
    {
        Level(0);
        var timelines = TimelineManager.Instance;
        // The fade is at alpha 1 during play, drops to 0 while the cutscene plays and returns to 1
        // once it ends.
        Assert.Equal(1, timelines.Fade.alpha);
        Do("click cutscene", "wait 0.1");
        Assert.True(Active("intro cutscene") && Active("cutscene camera") && Active("skip") && Active("letterbox") && !Active("controls"));
        Assert.Equal(0, timelines.Fade.alpha);
        Do("click skip");
        // Skip moves the director to 4.9 seconds, and the 0.2 wait lets the timeline finish and
        // put the controls back.
        Assert.Equal(4.9, timelines.playableDirector.time, 3);
        Do("wait 0.2");
        Assert.True(!Active("intro cutscene") && !Active("skip") && Active("controls"));
        Assert.Equal(1, timelines.Fade.alpha);
    }

    [Fact]
    public void AValuePastTheListPlaysTheLastTimelineAndRepeatedPlaysLeaveOneSkipHandler()
    {
        Level(0);
        var timelines = TimelineManager.Instance;
        Run(() => timelines.PlayFromTimelines(Cutscene.Intro));
        // Ending lies past the list, so the last timeline, outro, plays. Two plays leave a single
        // skip listener, so the handler is replaced rather than added again.
        Run(() => timelines.PlayFromTimelines(Cutscene.Ending));
        Assert.Equal("outro", timelines.playableDirector.playableAsset.name);
        Assert.Single(timelines.SkipButton.onClick.calls);
    }

    [Fact]
    public void ATimelineMissingFromTheListPlaysOnItsDirectorWithItsOwnSkip()
    {
        Level(0);
        Do("click tour", "wait 0.1");
        var director = Find("tour director").GetComponent<PlayableDirector>();
        Assert.Equal("tour", director.playableAsset.name);
        Do("click skip tour");
        // Skipping the tour jumps its own director to 5.8, and the wait lets it end. Without a
        // SkipButton, playing logs an error line instead.
        Assert.Equal(5.8, director.time, 3);
        Do("wait 0.3");
        Assert.False(Active("tour cutscene"));
        Find("tour").GetComponent<TimelineController>().SkipButton = null;
        Assert.Equal(Lines("Error: NoSkipButtton"), Do("click tour"));
    }

    [Fact]
    public void TheRotationAlternatesAndAnyOtherFlagOrAdsOffShowsNothing()
    {
        Do("wait 6.1");
        // Ads alternate between FB and AdMob when LevelCompleted is 0. A value of 2 shows nothing,
        // and isAdsoff set to 1 silences the rotation and the FB buttons alike.
        Assert.Equal(Lines("FB: show interstitial"), Do("click add coins"));
        Assert.Equal(Lines("AdMob: show interstitial"), Do("click add coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelCompleted"));
        PlayerPrefs.SetInt("LevelCompleted", 2);
        Assert.Equal("", Do("click add coins"));
        PlayerPrefs.SetInt("LevelCompleted", 0);
        PlayerPrefs.SetInt("isAdsoff", 1);
        Assert.Equal("", Do("click add coins", "scene Test", "click load FB interstitial", "click FB banner top", "click FB banner bottom", "click FB native", "click hide FB native"));
    }

    [Fact]
    public void TheAdsObjectsButtonsAskForBannersAndTheRotation()
    {
        Do("wait 6.1", "scene Test");
        // The six banner buttons and hide each print their own AdMob line, while the five other
        // buttons all take a turn in the FB/AdMob rotation.
        Assert.Equal(Lines("AdMob: banner top left", "AdMob: banner top right", "AdMob: banner top center", "AdMob: banner bottom left",
                "AdMob: banner bottom right", "AdMob: banner bottom center", "AdMob: hide banner", "FB: show interstitial",
                "AdMob: show interstitial", "FB: show interstitial", "AdMob: show interstitial", "FB: show interstitial", "AdMob: show interstitial"),
            Do("click banner top left", "click banner top right", "click banner top center", "click banner bottom left", "click banner bottom right",
                "click banner bottom center", "click hide banner", "click interstitial", "click analytics", "click chartboost", "click unity ad", "click reward"));
    }

    [Fact]
    public void AddsCallingLoadsShowsAndHidesTheOtherAds()
    {
        Do("wait 6.1", "scene Test");
        // The banner ads button alone prints the last six lines: one banner from each network,
        // then hiding all three.
        Assert.Equal(Lines("FB: load interstitial", "FB: banner top", "FB: banner bottom", "FB: show native ad", "FB: hide native ad",
                "AdMob: banner top right", "FB: banner top", "Unity Ads: show banner", "AdMob: hide banner", "FB: hide banner", "Unity Ads: hide banner"),
            Do("click load FB interstitial", "click FB banner top", "click FB banner bottom", "click FB native", "click hide FB native", "click banner ads"));
    }

    [Fact]
    public void EachShowingOfAPanelAsksForItsAd()
    {
        Level(0);
        // Reactivating the panel under a new name shows that the ad is chosen on enable by the
        // object's name. The rotation carries on from FB to AdMob and back, and a name outside the
        // three known ones prints nothing.
        Assert.Equal(Lines("FB: show interstitial"), Do("click pause"));
        var panel = Find("PausePanel").gameObject;
        string Show(string name) => Run(() =>
        {
            panel.SetActive(false);
            panel.name = name;
            panel.SetActive(true);
        });
        Assert.Equal(Lines("AdMob: show interstitial"), Show("PausePanel"));
        Assert.Equal(Lines("FB: show interstitial"), Show("WinPanel"));
        Assert.Equal(Lines("AdMob: show interstitial"), Show("GameOver"));
        Assert.Equal("", Show("Paused"));
    }

    [Fact]
    public void TheAdTestScreenAsksEachNetworkAndNextMovesBetweenItsScenes()
    {
        Do("wait 6.1", "scene Test");
        Assert.Equal(Lines("Google Analytics: screen Test", "AdMob: show interstitial", "FB: show interstitial", "Unity Ads: show ad",
                "Chartboost: show interstitial at Default", "AdMob: banner top right", "FB: banner bottom", "Unity Ads: show banner",
                "AdMob: hide banner", "FB: hide banner", "Unity Ads: hide banner"),
            Do("gui GA", "gui AdmobInit", "gui FBInit", "gui Unity", "gui CB", "gui ShowBanners", "gui HideBanners"));
        // AppLovin alternates: the first press shows an interstitial and loads a rewarded one, and
        // the next press shows that rewarded one.
        Assert.Equal(Lines("AppLovin: show interstitial", "AppLovin: load rewarded interstitial"), Do("gui Applovin"));
        Assert.Equal(Lines("AppLovin: show rewarded interstitial"), Do("gui Applovin"));
        // IronSource shows a rewarded video first and then interstitials, reloading the
        // interstitial after each press.
        Assert.Equal(Lines("IronSource: show rewarded video", "IronSource: load interstitial"), Do("gui IS"));
        Assert.Equal(Lines("IronSource: show interstitial", "IronSource: load interstitial"), Do("gui IS"));
        // Next moves from Test to NativeAdScene and back to Test, and from RewardedVideoAdScene it
        // also goes to NativeAdScene. NativeAdScene has no GA button.
        Do("gui Next", "wait 0.1");
        Assert.Equal("NativeAdScene", Scene);
        Assert.Equal(Lines("no on-screen button GA"), Do("gui GA"));
        Do("gui Next", "wait 0.1");
        Assert.Equal("Test", Scene);
        Do("scene RewardedVideoAdScene", "gui Next", "wait 0.1");
        Assert.Equal("NativeAdScene", Scene);
    }
}
