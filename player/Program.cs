// The start: plays the Unity player's part. It holds the build list, whose scenes are built here
// in code as the editor would have saved them, runs the frames, and turns typed lines into taps,
// key presses and slider moves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GlobalStats;

public static class Program
{
    public static void Main()
    {
        // The player's scripts format numbers the same whatever the system language is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // The list has to be filled before the first frame, because the pending load that frame
        // runs calls the build list at the loaded index.
        FillBuildList();
        SceneManager.LoadScene(0);
        // LoadScene only records index 0. This frame builds the menu and sends its Awake and
        // Start, so the first command already sees a live scene.
        PlayerLoop.Frame();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void FillBuildList()
    {
        SceneManager.buildList = new Action[] { MainMenu, ItemSelection, Radar };
    }

    /// <summary>
    /// Runs one typed command, then one frame.
    /// </summary>
    public static void Run(string line)
    {
        // Dropping empty entries lets words be separated by any number of spaces. A blank line
        // yields no words, so command is null and the usage line is printed.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        float number = 0;
        if (command == "look" && words.Length == 1)
            Look();
        else if (command == "tap" && words.Length == 2)
            Tap(words[1]);
        else if (command == "key" && words.Length == 2 && words[1] == "escape")
            Input.keysUp.Add(KeyCode.Escape);
        else if (command == "slide" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            Slide(words[1], number);
        else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            // Game time runs at 60 frames a second, so wait 1.5 runs 90 frames here plus the one
            // below. A fraction rounds up, so wait 0.01 still runs one frame, and zero or a
            // negative number runs none.
            for (var i = 0; i < number * 60; i++)
                PlayerLoop.Frame();
        }
        else
            Console.WriteLine("unknown command: " + line + " (look, tap NAME, key escape, slide NAME VALUE, wait SECONDS)");
        // Every command, even an unknown one, ends with a frame. A scene load asked for by a tap
        // is built here, and an escape press is seen by Update only in this frame, since Frame
        // clears the keys at its end.
        PlayerLoop.Frame();
    }

    static void Look()
    {
        Console.WriteLine("-- scene " + SceneManager.loaded);
        // Objects print in creation order. Anything under an inactive parent is skipped, so the
        // hidden popup panel, its buttons and the Blip template stay out of the list.
        foreach (var go in GameObject.all.Where(go => go.activeInHierarchy))
        {
            var text = go.GetComponent<Text>();
            var toggle = go.GetComponent<Toggle>();
            var slider = go.GetComponent<Slider>();
            var image = go.GetComponent<Image>();
            var t = go.transform;
            // Each part appears only when it applies: a Toggle named boy that is on prints boy on,
            // and a position or turn shows only when it is non-zero.
            Console.WriteLine(go.name
                + (text != null ? " \"" + text.text + "\"" : "")
                + (toggle != null ? (toggle.isOn ? " on" : " off") : "")
                + (slider != null ? " value " + slider.value : "")
                + (image != null && image.sprite != null ? " sprite " + image.sprite.name : "")
                + (t.localPosition.x != 0 || t.localPosition.y != 0 ? " at " + t.localPosition.x + "," + t.localPosition.y : "")
                + (t.eulerAngles.z != 0 ? " turned " + t.eulerAngles.z : ""));
        }
    }

    static GameObject Find(string name)
    {
        // Only active objects are found, and the first one created wins when names repeat. A miss
        // is reported here, and the null is returned for the caller to check.
        var go = GameObject.Find(name);
        if (go == null)
            Console.WriteLine("nothing named " + name + " on the screen");
        return go;
    }

    static void Tap(string name)
    {
        var go = Find(name);
        if (go == null)
            return;
        var data = new PointerEventData();
        foreach (var handler in go.GetComponents<IPointerDownHandler>())
            handler.OnPointerDown(data);
        foreach (var handler in go.GetComponents<IPointerUpHandler>())
            handler.OnPointerUp(data);
        go.GetComponent<Button>()?.onClick.Invoke();
        var toggle = go.GetComponent<Toggle>();
        // Negating always changes the value, so the Toggle's listeners, such as toogleHandler's,
        // always run.
        if (toggle != null)
            toggle.isOn = !toggle.isOn;
    }

    static void Slide(string name, float value)
    {
        var slider = Find(name)?.GetComponent<Slider>();
        // The slider clamps the value to 0 through maxValue and calls its listeners only on a
        // change. So slide Speed 40 sets 25, and repeating it does nothing.
        if (slider != null)
            slider.value = value;
    }

    // Scene building helpers: a GameObject under a parent, and a label localized by L18n.
    static GameObject Make(string name, GameObject parent = null)
    {
        // Each new GameObject gets a RectTransform and joins the scene list, which is why Radar
        // can cast its transforms to RectTransform.
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        return go;
    }

    static GameObject Label(GameObject go, string key)
    {
        go.AddComponent<Text>();
        go.AddComponent<L18n>().key = key;
        return go;
    }

    static Button MakeButton(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<Button>();
    }

    static void Back(int index)
    {
        MakeButton("Back").gameObject.AddComponent<BackHandler>().Index = index;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static Selector Bag(int number, bool locked)
    {
        var bag = Make("Bag" + number);
        bag.AddComponent<Image>();
        var selector = bag.AddComponent<Selector>();
        selector.numberBag = number;
        selector.isLock = locked;
        selector.lockobject = Make("Bag" + number + "Lock", bag);
        return selector;
    }

    static void MainMenu()
    {
        // Sound is kept across loads. When the menu is built again, the new Sound object destroys
        // itself in Awake and the first one stays.
        var sound = Make("Sound");
        sound.AddComponent<SoundController>().clips = new List<AudioClip> { new AudioClip { name = "click" }, new AudioClip { name = "radar" } };
        // SoundController collects its AudioSources in Awake, so both must be added here, before
        // that frame. Two sources let two different clips sound at once.
        sound.AddComponent<AudioSource>();
        sound.AddComponent<AudioSource>();
        Make("Native").AddComponent<NativeFeatues>();

        var menu = Make("Menu").AddComponent<MainMenuControll>();
        menu._Do = MakeButton("Do");
        menu._More = MakeButton("More");
        menu._PrivPolice = MakeButton("PrivPolice");
        Label(menu._PrivPolice.gameObject, "PrivPolice");
        Bag(1, false);
        Bag(2, true);

        var popup = Make("Popup").AddComponent<popup>();
        popup.panel = Label(Make("PopupPanel", popup.gameObject), "ShowAdDesc");
        // The panel starts hidden, so its Yes and Close buttons can't be tapped until popup.Init
        // shows it.
        popup.panel.SetActive(false);
        popup._Do = MakeButton("Yes", popup.panel);
        Label(popup._Do.gameObject, "do");
        popup._Close = MakeButton("Close", popup.panel);
    }

    static void ItemSelection()
    {
        // ItemsController keeps its first instance, so this list takes effect only the first time
        // this scene is built; later copies destroy themselves.
        Make("Items").AddComponent<ItemsController>().allItems = new List<radarGameItem>
        {
            new radarGameItem { itemT_Type = scanItemsType.boy, sprite = Art("boy") },
            new radarGameItem { itemT_Type = scanItemsType.girl, sprite = Art("girl") }
        };

        var toggles = Make("Toggles").AddComponent<AllToogleHandler>();
        toggles.editingItemsList = new radarItems { itemsList = new List<radarItem>() };
        toggles.toogleList = new List<toogleHandler>();
        foreach (var type in new[] { scanItemsType.boy, scanItemsType.girl })
        {
            var toggle = Make(type.ToString());
            // Setting isOn here calls no listener, because toogleHandler adds its listener only in
            // Start, so setItem is not called for the starting state.
            toggle.AddComponent<Toggle>().isOn = true;
            var handler = toggle.AddComponent<toogleHandler>();
            handler.thisToogleType = type;
            toggles.toogleList.Add(handler);
            toggles.editingItemsList.itemsList.Add(new radarItem { IType = type, isSelected = true });
        }

        MakeButton("Go").onClick.AddListener(toggles.move_to_game);
        Back(0);
    }

    static void Radar()
    {
        var radar = Make("Radar");
        var game = radar.AddComponent<GameController>();
        game.lineradar1 = (RectTransform)Make("Line1", radar).transform;
        game.lineradar2 = (RectTransform)Make("Line2", radar).transform;
        game.lineradar3 = (RectTransform)Make("Line3", radar).transform;
        game.speedSlider = Make("Speed", radar).AddComponent<Slider>();
        // maxValue must be set first. The value setter clamps to 0 through maxValue, so with
        // maxValue still 0 the 10 would become 0.
        game.speedSlider.maxValue = 25;
        game.speedSlider.value = 10;
        game.speedSlider.onValueChanged.AddListener(value => game.ValueChanged());
        game.nodaInstanc = (RectTransform)Make("Field", radar).transform;
        // The blip template stays hidden, as a prefab; its clones are shown.
        game.prefab = Make("Blip");
        game.prefab.AddComponent<Image>();
        game.prefab.AddComponent<elementHandler>();
        game.prefab.SetActive(false);

        var share = Label(MakeButton("Share").gameObject, "share");
        share.AddComponent<Share>();
        var tex = new Texture2D(2, 2);
        // The picture is read from art/share.png next to the program. If the file is missing,
        // File.ReadAllBytes throws while Radar is being built.
        tex.LoadImage(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "art", "share.png")));
        share.AddComponent<BtnShare>().tex = tex;
        Back(1);
    }
}
