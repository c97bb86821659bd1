/*
 * These xUnit tests drive the game through text commands and check what it logs, prints and saves.
 * Game's static constructor gives the run its own emptied data folder and an English locale, then
 * fills the build list. Open clears the debug log, loads a scene by index, runs one frame and then
 * feeds commands to Program.Run. Look, Logged and Blips read the results back. Scenes, singletons
 * and PlayerPrefs carry over from test to test, so tests that depend on saved lock state clear
 * PlayerPrefs first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GlobalStats;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time, as one long session of the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets the game up as the start does, with its saved files in a folder of the test run's own.
/// </summary>
public class Game
{
    /// <summary>
    /// Runs once, before the first test class is built, so every test shares the one setup.
    /// </summary>
    static Game()
    {
        var data = Path.Combine(AppContext.BaseDirectory, "data");
        // Deleting the old folder keeps files saved by an earlier run from changing this run's
        // results.
        if (Directory.Exists(data))
            Directory.Delete(data, true);
        // Files the game saves go under this folder rather than the user's own data folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        // English is the default, and the Ukrainian test puts it back when it finishes.
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Program.FillBuildList();
    }

    protected static void Open(int scene, params string[] commands)
    {
        // Clearing first means Logged only matches lines written since this scene was opened.
        Debug.lines.Clear();
        SceneManager.LoadScene(scene);
        // One frame lets the new scene's start-up code run before any command reaches its objects.
        PlayerLoop.Frame();
        foreach (var command in commands)
            Program.Run(command);
    }

    /// <summary>
    /// The lines that the start's look command prints.
    /// </summary>
    protected static string[] Look()
    {
        var screen = new StringWriter();
        var output = Console.Out;
        // The look command writes to Console.Out, so the writer is swapped for the call and then
        // put back.
        Console.SetOut(screen);
        Program.Run("look");
        Console.SetOut(output);
        // Splitting on '\n' leaves an empty last element when the output ends with a newline.
        return screen.ToString().Split('\n');
    }

    protected static bool Logged(string text)
    {
        // This is a substring match, so a prefix of a logged line is enough.
        return Debug.lines.Any(l => l.Contains(text));
    }

    protected static string[] Blips()
    {
        // Instantiated blips keep the engine's "(Clone)" suffix, which marks them apart from the
        // template.
        return Look().Where(l => l.StartsWith("Blip(Clone)")).ToArray();
    }
}

public class FeatureTests : Game
{
    [Fact]
    public void StartShowsTheMenuWithOneOfEachPersistentObject()
    {
        // Going to scene 1 and back to scene 0 lets Assert.Single check that the persistent
        // objects are not duplicated on return.
        Open(0, "tap Do", "tap Back", "tap Do");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Logged("Authorization asked: WebCam"));
        var screen = Look();
        foreach (var name in new[] { "Sound", "Native", "Items" })
            Assert.Single(screen, name);
        Open(0);
        Assert.Equal("Privacy Policy", GameObject.Find("PrivPolice").GetComponent<Text>().text);
    }

    [Fact]
    public void MenuButtonsOpenSelectionAndUrlsAndEscapeQuits()
    {
        Open(0, "tap More", "tap PrivPolice", "key escape", "tap Do");
        Assert.True(Logged("URL opened: market://search?q=pub:BelroDor"));
        Assert.True(Logged("URL opened: this is URL on Priv police"));
        Assert.True(Logged("Application quit"));
        Assert.True(Logged("AdMob: no interstitial loaded"));
        Assert.Contains("-- scene 1", Look());
    }

    [Fact]
    public void OpenTileSavesItsStateAndLoadsSelectionWithItsBag()
    {
        // With nothing saved, the menu writes its defaults: Bag1 open (1) and Bag2 locked (0).
        PlayerPrefs.DeleteAll();
        Open(0);
        Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("Bag1"), PlayerPrefs.GetInt("Bag2") });
        Assert.Null(GameObject.Find("Bag1Lock"));
        Assert.NotNull(GameObject.Find("Bag2Lock"));
        var image = GameObject.Find("Bag1").GetComponent<Image>();
        Program.Run("tap Bag1");
        // Tapping the tile tints it, and its red channel must equal 0.9 to three decimals.
        Assert.Equal(.9f, image.color.r, 3);
        Assert.Equal(1, GlobalObserver.chosenBag);
        Assert.Contains("-- scene 1", Look());
    }

    [Fact]
    public void LockedTileOffersAdAndFailedAdShowsToast()
    {
        PlayerPrefs.DeleteAll();
        Open(0, "tap Bag2");
        Assert.Contains("PopupPanel \"Open new element for viewing ads?\"", Look());
        Program.Run("tap Yes");
        // With no reward, the lock state stays saved as 0 and the lock icon stays up.
        Assert.True(Logged("Native.ShowToast(Failed to load the video. Check internet connection, False)"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bag2"));
        Assert.NotNull(GameObject.Find("Bag2Lock"));
        Program.Run("tap Close");
        Assert.Null(GameObject.Find("PopupPanel"));
    }

    [Fact]
    public void TogglesMarkItemsAndAllOffPutsBoyBack()
    {
        Open(1, "tap girl");
        Assert.Contains("girl off", Look());
        Program.Run("tap boy");
        // Turning the last item off turns boy back on, so at least one item always stays on.
        Assert.Contains("boy on", Look());
        Assert.Contains("girl off", Look());
    }

    [Fact]
    public void GoKeepsTheSelectedItemsAndBlipsShowOnlyThem()
    {
        // A fixed seed makes the spawned blips the same on every run.
        UnityEngine.Random.InitState(3);
        Open(1, "tap boy", "tap Go", "wait 5");
        Assert.Contains("-- scene 2", Look());
        // Only girl was left on, so the list carried into scene 2 holds that single item.
        Assert.Equal(scanItemsType.girl, ItemsController.Instance.genericalItemsList.Single().itemT_Type);
        Assert.NotEmpty(Blips());
        Assert.All(Blips(), b => Assert.Contains("sprite girl", b));
    }

    [Fact]
    public void RadarTurnsSpawnsBlipsThatVanishAndSoundsEachTurn()
    {
        UnityEngine.Random.InitState(5);
        Open(1, "tap Go", "wait 5");
        var blips = Blips();
        Assert.NotEmpty(blips);
        Assert.InRange(Debug.lines.Count(l => l == "Sound played: radar"), 6, 8);
        // At full speed a sweep step is one degree every 25/360 s, and spawning nearly stops.
        Program.Run("slide Speed 25");
        Program.Run("wait 0.5");
        var angle = GameObject.Find("Line1").transform.eulerAngles.z;
        Program.Run("wait 2.5");
        // The line turns so that z falls; adding 360 before % keeps the difference positive across
        // the wrap, e.g. from 10 to 340: (10 - 340 + 360) % 360 = 30.
        Assert.InRange((angle - GameObject.Find("Line1").transform.eulerAngles.z + 360) % 360, 29, 31);
        // Lines are compared as whole strings, so none of the blips seen before may still be
        // there.
        Assert.Empty(Blips().Intersect(blips));
    }

    [Fact]
    public void BackAndEscapeStopSoundsAndReturn()
    {
        Open(1, "tap Go", "wait 1", "key escape");
        Assert.Contains("-- scene 1", Look());
        // Only the click sound may still be playing after escape, so the radar sounds have
        // stopped.
        Assert.Equal("click", GameObject.Find("Sound").GetComponents<AudioSource>().Single(s => s.isPlaying).clip.name);
        Program.Run("tap Back");
        Assert.Contains("-- scene 0", Look());
    }

    [Fact]
    public void ShareSavesThePictureAndSendsItWithTheText()
    {
        Open(1, "tap Go", "tap Share");
        Assert.True(Logged("Intent.putExtra(android.intent.extra.TEXT, ShareReal Drink Simulator #valvavio https://app.example/share)"));
        Assert.True(Logged("startActivity(android.content.Intent)"));
        var path = Debug.lines.Single(l => l.StartsWith("android.net.Uri.parse(file://"))[29..^1];
        Assert.StartsWith(Path.Combine(Application.persistentDataPath, "img_"), path);
        // The saved file must match the art image byte for byte.
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "art", "share.png")), File.ReadAllBytes(path));
    }

    [Fact]
    public void UkrainianSystemGetsRussianAndUnknownKeyParseError()
    {
        Environment.SetEnvironmentVariable("LANG", "uk_UA.UTF-8");
        // The finally block restores English even when the assert fails, so later tests are not
        // run in the other language.
        try
        {
            Open(0);
            Assert.Equal("Политика Конфеденциальности", GameObject.Find("PrivPolice").GetComponent<Text>().text);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        }
        // A key that the localization does not know returns "parse error" rather than throwing.
        Assert.Equal("parse error", Localization.inst.GetString("shake!"));
    }

    [Fact]
    public void NativeFeaturesReachTheNativeClass()
    {
        Open(0);
        NativeFeatues.inst.ShowLongToast("hi");
        NativeFeatues.inst.ShowAlertDialog();
        NativeFeatues.inst.Share();
        NativeFeatues.inst.OpenCamera();
        NativeFeatues.inst.SendNotification();
        // Each native call is logged with the plugin's class prefix, and its arguments follow the
        // method name.
        foreach (var call in new[] { "ShowToast(hi, True)", "ShowAlertDialog(", "Share(", "OpenCamera()", "SendNotification(" })
            Assert.True(Logged("unitydeviceinfoplugin.Native." + call));
    }

    [Fact]
    public void UtilitiesPickLookUpTintAndStore()
    {
        var go = new GameObject("Utils");
        var sources = new[] { go.AddComponent<AudioSource>(), go.AddComponent<AudioSource>() };
        sources[0].clip = new AudioClip { name = "click" };
        sources[0].Play();
        // Only sources[0] has a clip and is playing, so sources[1] is both the empty source and
        // the idle one.
        Assert.Same(sources[0], sources.GetElementAtName("click"));
        Assert.Same(sources[1], sources.GetEmptySrc());
        Assert.Same(sources[1], sources.GetNotPlaying());
        Assert.Equal("a", new List<string> { "a" }.RandomElement());
        var image = go.AddComponent<Image>();
        image.ToGray(0);
        Assert.Equal(Color.gray, image.color);
        MyUtils.SaveBool("utils", true);
        Assert.True(MyUtils.LoadBool("utils"));
        // Destroying the object keeps it out of later tests.
        GameObject.Destroy(go);
    }
}

public class RuleTests : Game
{
    [Fact]
    public void SavedLockStateWinsOverTheScene()
    {
        PlayerPrefs.DeleteAll();
        // The saved values are the reverse of the defaults, and the scene must follow them.
        PlayerPrefs.SetInt("Bag1", 0);
        PlayerPrefs.SetInt("Bag2", 1);
        Open(0);
        Assert.NotNull(GameObject.Find("Bag1Lock"));
        Assert.Null(GameObject.Find("Bag2Lock"));
        Program.Run("tap Bag2");
        Assert.Equal(2, GlobalObserver.chosenBag);
    }

    [Fact]
    public void RewardedAdUnlocksTheTile()
    {
        PlayerPrefs.DeleteAll();
        // The flag is static state, so the finally block clears it and other tests still see ads
        // fail.
        AdMobController.Instance.rewarded = true;
        try
        {
            Open(0, "tap Bag2", "tap Yes");
        }
        finally
        {
            AdMobController.Instance.rewarded = false;
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Bag2"));
        Assert.Null(GameObject.Find("Bag2Lock"));
        Assert.Null(GameObject.Find("PopupPanel"));
    }

    [Fact]
    public void EmptyItemListSpawnsNothing()
    {
        Open(1);
        // Scene 1 is opened first so the items controller exists; then its list is emptied and
        // scene 2 is opened straight away.
        ItemsController.Instance.genericalItemsList = new List<radarGameItem>();
        Open(2, "wait 5");
        Assert.Empty(Blips());
        // The radar still turns and sounds when there is nothing to spawn.
        Assert.True(Logged("Sound played: radar"));
    }

    [Fact]
    public void UtilitiesOnEmptyCollectionsAndMissingKeys()
    {
        var none = new AudioSource[0];
        Assert.Null(new List<string>().RandomElement());
        Assert.Null(none.GetElementAtName("click"));
        Assert.Null(none.GetEmptySrc());
        Assert.Null(none.GetNotPlaying());
        PlayerPrefs.DeleteAll();
        Assert.False(MyUtils.LoadBool("missing"));
        // Loading a missing key returns false and also stores the key.
        Assert.True(PlayerPrefs.HasKey("missing"));
    }
}
