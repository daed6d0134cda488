// The host: it does the Unity player's part for src/ and no more. It builds each scene of the build
// as the scripts expect to find it, with blank placeholder art, and reads commands on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each command runs whole Engine frames or none: Open, Tap and Wait advance time for the scripts
/// in src/, while Show and Set run no frame, so a value changed by Set is first seen on the next
/// frame one of the others runs.
/// </summary>
public static class Host {

    /// <summary>
    /// Empty entries are dropped, so extra spaces between words are harmless; a line with the wrong
    /// word count, such as "tap" alone, gets the usage line, and end of input ends the program.
    /// </summary>
    public static void Main(string[] args) {
        Open(args.Length > 0 ? args[0] : "Menu");
        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "tap") {
                Tap(words[1]);
            }
            else if (words.Length == 2 && words[0] == "wait") {
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (words.Length == 1 && words[0] == "show") {
                Show();
            }
            else if (words.Length == 4 && words[0] == "set") {
                Set(words[1], words[2], words[3]);
            }
            else {
                Console.WriteLine("commands: tap NAME, wait SECONDS, show, set OBJECT FIELD VALUE");
            }
        }
    }

    // The scenes of the build.
    static Host() {
        Scene("Menu", MenuScene);
        Scene("Loading", () => Camera<Loading>().BG = Picture("BG", 0f, 0f));
        Scene("LevelSelection", LevelSelectionScene);
        Scene("Settings", SettingsScene);
        for (int n = 1; n <= 15; n++) {
            // The copy gives each lambda its own level; capturing n itself would share one
            // variable that ends at 16, so every LevelN scene would build level 16.
            int level = n;
            Scene("Level" + n, () => LevelScene(level));
        }
        // Their scripts are not part of this code.
        Scene("VehicleSel", () => { });
        Scene("Store", () => { });
    }

    // Starts a scene as the player does, or the editor with that scene open.
    public static void Open(string scene) {
        // Without this reset, a timeScale left at 0 by a script would give the new scene zero
        // deltaTime and no FixedUpdate.
        Time.timeScale = 1f;
        Application.LoadLevel(scene);
        // LoadLevel only records the scene; this frame clears every object and pending Invoke,
        // builds the scene and calls Start on its behaviours, while an unknown name is logged and
        // the old scene runs on.
        Engine.Frame();
    }

    // Presses and releases at the centre of the object's screen rect.
    public static void Tap(string name) {
        // GameObject.Find skips inactive objects, so a button under a deactivated parent cannot be
        // tapped.
        GameObject target = GameObject.Find(name);
        if (target == null || target.guiTexture == null) {
            Console.WriteLine("no " + name + " to tap");
            return;
        }
        Rect rect = target.guiTexture.GetScreenRect();
        // Example: PlayButton at (0.33, -2) with a zero pixelInset has rect (422.4, -1600, 0, 0),
        // so its centre is off the screen and nothing is tapped until a script moves it up.
        Vector3 centre = new Vector3(rect.x + rect.width / 2f, rect.y + rect.height / 2f, 0f);
        if (centre.x < 0f || centre.y < 0f || centre.x >= Screen.width || centre.y >= Screen.height) {
            Console.WriteLine(name + " is off the screen: nothing tapped");
            return;
        }
        Input.Tap(centre);
    }

    public static void Wait(float seconds) {
        // Each frame is 1/60 s at timeScale 1; "wait 0.5" runs 30 frames, 0.005 rounds 0.3 to 0
        // and runs none, and 0.025 gives 1.5, which Math.Round takes to the even 2.
        for (int i = 0; i < Mathf.RoundToInt(seconds * 60f); i++) {
            Engine.Frame();
        }
    }

    public static void Show() {
        Console.WriteLine("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
            GUITexture texture = o.guiTexture;
            if (texture != null && texture.enabled) {
                Rect r = texture.GetScreenRect();
                // The overlap test is strict, so a zero-size picture at the left or bottom edge,
                // such as one left at (0, 0), is not listed.
                if (r.x < Screen.width && r.x + r.width > 0f && r.y < Screen.height && r.y + r.height > 0f) {
                    Console.WriteLine("  " + o.name + " at " + Mathf.RoundToInt(r.x) + "," + Mathf.RoundToInt(r.y) + " size " + Mathf.RoundToInt(r.width) + "x" + Mathf.RoundToInt(r.height) + ": " + texture.texture.name);
                }
            }
            if (o.guiText != null && o.guiText.enabled) {
                Console.WriteLine("  " + o.name + " says \"" + o.guiText.text + "\"");
            }
        }
    }

    // Sets a public field of a component on the object, as the editor's inspector does.
    public static void Set(string name, string field, string value) {
        // Unlike GameObject.Find, this also finds inactive objects, taking the first one created
        // with that name.
        GameObject target = Engine.objects.Find(o => o.name == name);
        // Components are tried in order, Transform first; only the first whose type has a public
        // field of that name gets the value.
        foreach (Component component in target == null ? new List<Component>() : target.components) {
            FieldInfo info = component.GetType().GetField(field);
            if (info != null) {
                // The invariant culture makes "0.5" read as a half everywhere; a field type
                // Convert.ChangeType cannot make from a string, such as Vector3, throws here.
                info.SetValue(component, Convert.ChangeType(value, info.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        Console.WriteLine("no field " + field + " on " + name);
    }

    static void Scene(string name, Action build) {
        Engine.Scenes[name] = () => {
            Console.WriteLine("scene " + name);
            build();
        };
    }

    // Buttons start where the scripts park them off screen; the settings panel's items sit under
    // one parent, placed so that SettingTween's local targets fall on the screen.
    static void MenuScene() {
        MainMenu menu = Camera<MainMenu>();
        menu.startCamPos = Place("startCamPos", 0f, 3f);
        menu.menuCamPos = Place("menuCamPos", 0f, 1f);
        menu.settCamPos = Place("settCamPos", 4f, 1f);
        menu.transform.position = menu.startCamPos.transform.position;
        menu.PlayButton = Picture("PlayButton", 0.33f, -2f);
        menu.Settings = Picture("Settings", 0.07f, -2f);
        menu.mGames = Picture("mGames", 0.71f, -2f);
        menu.Title = Picture("Title", 0.12f, 2f);
        GameObject panel = Place("SettingsPanel", 0.1f, 0.1f);
        menu.Int_Bg = Picture("Int_Bg", -2f, 0.12f, panel);
        menu.Sett_Tit = Picture("Sett_Tit", 0.15f, 2f, panel);
        menu.Home = Picture("Home", -0.08f, -2f, panel);
        menu.Share = Picture("Share", 0.44f, -2f, panel);
        menu.mGames_Sett = Picture("mGames_Sett", 0.6f, -2f, panel);
        menu.Sound = Picture("Sound", 0.28f, -2f, panel);
        SoundToggle(menu.Sound);
    }

    static void LevelSelectionScene() {
        LevelSelection selection = Camera<LevelSelection>();
        selection.BG = Picture("BG", 0.127f, -2f);
        selection.HomeBtn = Picture("HomeBtn", 0.02f, 0.87f);
        selection.Level = new GUITexture[15];
        selection.LevelLock = new GUITexture[15];
        for (int i = 0; i < 15; i++) {
            // The arrays are 0-based and the names 1-based: Level[0] is the object "Level1".
            selection.Level[i] = Picture("Level" + (i + 1), 0.5f, -2f);
            selection.LevelLock[i] = Picture("LevelLock" + (i + 1), 0.5f, -2f);
        }
    }

    static void SettingsScene() {
        Settings settings = Camera<Settings>();
        settings.BG = Picture("BG", 0.125f, 0.14f);
        settings.Home = Picture("Home", 0.27f, -2f);
        settings.Sound = Picture("Sound", 0.4f, -2f);
        settings.mGames = Picture("mGames", 0.53f, -2f);
        settings.Share = Picture("Share", 0.66f, -2f);
        SoundToggle(settings.Sound);
    }

    // GameManager places most of these itself; the rest are placed here. The panels' buttons start
    // parked below the screen, where the scripts send them.
    static void LevelScene(int level) {
        Camera<AudioSource>();
        // The HUD objects are children of inGame, so deactivating inGame hides them all from Find,
        // Tap and Show at once.
        GameObject hud = Place("inGame", 0f, 0f);
        foreach (string name in new[] { "TimerBG", "DollerBG", "PauseHUD", "CoolBar", "CoolBarFrame" }) {
            Picture(name, 0f, 0f, hud);
        }
        Picture("TaskBG", 0.29f, 0.75f, hud);
        Picture("FreezNow", 0.28f, 0.6f, hud).enabled = false;
        Picture("CoolingDown", 0.34f, 0.6f, hud).enabled = false;
        foreach (string name in new[] { "TimerText", "CooldLevel", "SalesText", "TaskText", "AlertText" }) {
            Place(name, 0.5f, 0.8f, hud).AddComponent<GUIText>();
        }
        // This Find works only because AlertText is still active; it turns off the text, not the
        // object.
        GameObject.Find("AlertText").guiText.enabled = false;
        GameObject pause = Place("PParent", 0f, 0f);
        Picture("PBG", 0.24f, -1.4f, pause);
        foreach (string name in new[] { "PResume", "PHome", "PSettings", "PRestart", "PMgames", "PSound" }) {
            Picture(name, 0.43f, -0.4f, pause);
        }
        GameObject complete = Place("LCParent", 0f, 0f);
        foreach (string name in new[] { "LCBG", "LCNext", "LCHome", "LCStore", "LCmGames", "LCShare" }) {
            Picture(name, 0f, 0f, complete);
        }
        Picture("beach2", 0.43f, 0.4f, complete);
        GameObject fail = Place("LFParent", 0f, 0f);
        foreach (string name in new[] { "LFBG", "LFRetry", "LFHome", "LFmGames" }) {
            Picture(name, 0f, 0f, fail);
        }
        foreach (string name in new[] { "LCMoney", "LCTotalSales", "LFMoney", "LFTotalSales" }) {
            // The LC prefix puts LCMoney and LCTotalSales under the complete panel and the other
            // two under the fail panel.
            Place(name, 0.4f, 0.6f, name.StartsWith("LC") ? complete : fail).AddComponent<GUIText>();
        }
        if (level == 1) {
            Picture("Help", 0f, 0f);
            Picture("Start", 0.42f, 0.05f);
        }
        // These components share one object and get Start in the order added on the first frame,
        // so GameManager starts before TimeManager and CycleControls; a message sent to this
        // object reaches all of them.
        GameObject player = Place("GameManager", 0f, 0f);
        player.AddComponent<Rigidbody>();
        GameManager game = player.AddComponent<GameManager>();
        player.AddComponent<TimeManager>();
        // The riding controls; their script sizes nothing, so they get a size here.
        CycleControls controls = player.AddComponent<CycleControls>();
        controls.Controls = new[] { Picture("Brake", 0.03f, 0.05f), Picture("Pedal", 0.85f, 0.05f) };
        foreach (GUITexture control in controls.Controls) {
            // Example: Brake at (0.03, 0.05) gets rect (38.4, 40, 120, 120), so Tap presses at
            // (98.4, 100).
            control.pixelInset = new Rect(0f, 0f, 120f, 120f);
        }
        game.TargetSale = level;
        game.LCAudio = new AudioClip { name = "LCAudio" };
        game.JackDress = Place("JackDress", 0f, 0f).AddComponent<Renderer>();
        game.JackCap = Place("JackCap", 0f, 0f).AddComponent<Renderer>();
        game.CycleTex = Place("CycleTex", 0f, 0f).AddComponent<Renderer>();
        game.JacKDressMat = Materials("JackDress");
        game.JackCapMat = Materials("JackCap");
        game.CycleTexMat = Materials("CycleTex");
        game.FrontParts = Enumerable.Range(1, 5).Select(i => Place("FrontPart" + i, 0f, 0f)).ToArray();
        game.BodyParts = Enumerable.Range(1, 5).Select(i => Place("BodyPart" + i, 0f, 0f)).ToArray();
    }

    // The object that carries a scene's script: its camera.
    static T Camera<T>() where T : Component, new() {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        return camera.AddComponent<T>();
    }

    /// <summary>
    /// The position is local to the parent when one is given; for a root picture (0.5, 0.8) is
    /// pixel (640, 640) on the 1280x800 screen.
    /// </summary>
    static GameObject Place(string name, float x, float y, GameObject parent = null) {
        GameObject placed = new GameObject(name);
        placed.transform.parent = parent == null ? null : parent.transform;
        placed.transform.localPosition = new Vector3(x, y, 0f);
        return placed;
    }

    // A GUITexture showing a blank placeholder texture of its own name.
    static GUITexture Picture(string name, float x, float y, GameObject parent = null) {
        // pixelInset stays zero, so the screen rect has no size unless set later, as the riding
        // controls' is.
        GUITexture picture = Place(name, x, y, parent).AddComponent<GUITexture>();
        picture.texture = new Texture { name = name };
        return picture;
    }

    static void SoundToggle(GUITexture sound) {
        SoundOnOff toggle = sound.gameObject.AddComponent<SoundOnOff>();
        toggle.onTexture = new Texture { name = "SoundOn" };
        toggle.OffTexture = new Texture { name = "SoundOff" };
    }

    static Material[] Materials(string name) {
        return Enumerable.Range(1, 5).Select(i => new Material { name = name + i }).ToArray();
    }
}
