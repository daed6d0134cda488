/*
 * Runs the main menu and its settings panel on one object whose transform eases toward a chosen
 * camera spot every frame. Buttons are tested on mouse press; Play, Settings and more-games wait
 * 0.3 s through Invoke so the punch animation shows before the action. Opening settings slides the
 * panel in, pushes the menu buttons off-screen and aims at settCamPos; Home reverses all three,
 * since SettingTweenGo calls MenuBtnTween, which sets camPos back to menuCamPos.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public GUITexture PlayButton;
    public GUITexture mGames;
    public GUITexture Settings;
    public GUITexture Store;
    public GUITexture Title;
    public GUITexture Int_Bg;
    public GUITexture Sett_Tit;
    public GUITexture Home;
    public GUITexture Share;
    public GUITexture mGames_Sett;
    public GUITexture Sound;
    public GameObject startCamPos;
    public GameObject menuCamPos;
    public GameObject settCamPos;
    /// <summary>
    /// Target that HandleCamera eases toward; Start and MenuBtnTween set menuCamPos, a Settings
    /// click sets settCamPos.
    /// </summary>
    GameObject camPos;

    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    // Use this for initialization
    void Start() {
        // Invoke delays and the deltaTime easing run on scaled time, so a timeScale of 0 left by
        // an earlier scene would freeze them.
        Time.timeScale = 1.0f;
        GuiTextureSizer(PlayButton, 403, 116);
        GuiTextureSizer(mGames, 311, 89);
        GuiTextureSizer(Settings, 251, 103);
        GuiTextureSizer(Title, 653, 402);
        GuiTextureSizer(Int_Bg, 693, 422);
        GuiTextureSizer(Sett_Tit, 599, 120);
        GuiTextureSizer(Home, 311, 89);
        GuiTextureSizer(Share, 76, 80);
        GuiTextureSizer(mGames_Sett, 311, 89);
        GuiTextureSizer(Sound, 311, 89);        
        MenuBtnTween();

        Invoke("ForMenuAd", 0.2f);

        camPos = menuCamPos;
    }

    void ForMenuAd() {
        IntegerAdsManager.Instance.ShowAd(GameState.MENU);
        IntegerAdsManager.Instance.ShowPopupAd(GameState.MENU);
    }

    // Update is called once per frame
    void Update() {

        if (Input.GetMouseButtonDown(0)) {

            if (PlayButton.GetScreenRect().Contains(Input.mousePosition)) {

                // Loads the clip named Button from a Resources folder on each click and plays it
                // at the position of the object tagged MainCamera.
                AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                iTween.PunchScale(PlayButton.gameObject, iTween.Hash("x", -0.05f, "y", -0.05f, "time", 0.5f, "islocal", true));
                Invoke("ForPlay", 0.3f);
            }

            if (Settings.GetScreenRect().Contains(Input.mousePosition)) {

                iTween.PunchScale(Settings.gameObject, iTween.Hash("x", -0.05f, "y", -0.05f, "time", 0.5f, "islocal", true));
                AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                Invoke("ForSettings", 0.3f);
                // camPos changes now while the panel waits 0.3 s, so the camera starts turning
                // before the panel moves.
                camPos = settCamPos;
            }

            // Either copy of the more-games button runs the same action, and both copies are
            // punched whichever was hit.
            if (mGames.GetScreenRect().Contains(Input.mousePosition) || mGames_Sett.GetScreenRect().Contains(Input.mousePosition)) {
                Invoke("ForMoregames", 0.3f);
                iTween.PunchScale(mGames.gameObject, iTween.Hash("x", -0.05f, "y", -0.05f, "time", 0.5f, "islocal", true));
                iTween.PunchScale(mGames_Sett.gameObject, iTween.Hash("x", -0.05f, "y", -0.05f, "time", 0.5f, "islocal", true));
            }

            // No delay here: the panel leaves and the menu returns in this same frame.
            if (Home.GetScreenRect().Contains(Input.mousePosition)) {

                iTween.PunchScale(Home.gameObject, iTween.Hash("x", -0.05f, "y", -0.05f, "time", 0.5f, "islocal", true));
                SettingTweenGo();
            }
            if (Sound.GetScreenRect().Contains(Input.mousePosition)) {

                // Only the punch happens here; this script does not change the sound setting.
                iTween.PunchScale(Sound.gameObject, iTween.Hash("x", -0.05f, "y", -0.05f, "time", 0.5f, "islocal", true));
            }
        }

        // Runs every frame, outside the click test, so easing continues between clicks.
        HandleCamera();
    }

    void HandleCamera() {
        // Each frame covers Time.deltaTime * 2 of the remaining gap, about 3.3% at 60 fps, so the
        // move slows near the target and never quite arrives. The target sits 0.5 further along x
        // than camPos.
        transform.position = Vector3.Lerp(transform.position, new Vector3(camPos.transform.position.x + 0.5f, camPos.transform.position.y, camPos.transform.position.z), Time.deltaTime * 2.0f);
        transform.rotation = Quaternion.Lerp(transform.rotation, camPos.transform.rotation, Time.deltaTime * 2.0f);
    }

    void MenuBtnTween() {
        // Delays run from 0.3 s for the title to 0.7 s for more-games, so the pieces arrive one
        // after another.
        iTween.MoveTo(PlayButton.gameObject, iTween.Hash("x", 0.33f, "y", 0.075f, "time", 0.8f, "delay", 0.5f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Settings.gameObject, iTween.Hash("x", 0.07, "y", 0.05, "time", 1f, "delay", 0.6f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(mGames.gameObject, iTween.Hash("x", 0.71, "y", 0.05f, "time", 1.2f, "delay", 0.7f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.12f, "y", 0.47f, "time", 0.8f, "delay", 0.3f, "easetype", iTween.EaseType.spring));
        camPos = menuCamPos;
    }

    void MenuBtnTweenGo() {

        // A y of -2 or 2 lies outside the 0 to 1 viewport, taking each piece off the screen.
        iTween.MoveTo(PlayButton.gameObject, iTween.Hash("x", 0.33f, "y", -2f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Settings.gameObject, iTween.Hash("x", 0.07, "y", -2, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(mGames.gameObject, iTween.Hash("x", 0.71, "y", -2f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.12f, "y", 2f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.spring));

    }

    void SettingTween() {

        // Panel moves use local positions (islocal), unlike the world positions of the menu
        // buttons.
        iTween.MoveTo(Home.gameObject, iTween.Hash("x", -0.08, "y", -0.07, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Sound.gameObject, iTween.Hash("x", 0.28, "y", -0.04, "time", 1, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(mGames_Sett.gameObject, iTween.Hash("x", 0.6, "y", -0.07f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Sett_Tit.gameObject, iTween.Hash("x", 0.15, "y", 0.7, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Int_Bg.gameObject, iTween.Hash("x", 0.11, "y", 0.12, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));

        MenuBtnTweenGo();
    }

    void SettingTweenGo() {
        iTween.MoveTo(Home.gameObject, iTween.Hash("x", -0.08, "y", -2, "time", 0.8f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Sound.gameObject, iTween.Hash("x", 0.28, "y", -2, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(mGames_Sett.gameObject, iTween.Hash("x", 0.6, "y", -2, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Sett_Tit.gameObject, iTween.Hash("x", 0.15, "y", 2, "time", 0.8f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Int_Bg.gameObject, iTween.Hash("x", -2, "y", 0.12, "time", 0.8f, "islocal", true, "easetype", iTween.EaseType.spring));

        MenuBtnTween();
    }

    void ForPlay() {
        // Loading reads this name, so it must be set before the Loading scene is loaded.
        Loading.LevelToGo = "VehicleSel";
        Application.LoadLevel("Loading");
    }

    void ForMoregames() {
        IntegerAdsManager.Instance.ShowMoreGames();
    }

    void ForSettings() {
        SettingTween();
    }

    void ForStore() {
        Application.LoadLevel("Store");
    }

    /// <summary>
    /// Title's 653 x 402 on a 1920 x 1080 screen becomes about 980 x 543, the same share of the
    /// screen as on the 1280 x 800 layout.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
