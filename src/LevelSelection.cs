/*
 * Shows the level grid, sizes and slides its icons into place, and turns a tap into a scene
 * change. Progress is one PlayerPrefs count, "TotalUnlockedlevels": icons below it load their
 * level through the Loading scene, and icons at or above it open the Store and keep their lock
 * shown. A picked level is passed on three ways: Loading.LevelToGo for the scene name, the static
 * ClickedLevel, and the "Level" key that TimeManager.ResetTimer reads to choose the time limit.
 * The tween and tap code index both arrays up to 14, so each needs at least 15 entries.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

    /// <summary>
    /// Level icons in grid order, five per row from the top row down; index i stands for scene
    /// "Level" + (i + 1).
    /// </summary>
    public GUITexture[] Level;
    public GUITexture[] LevelLock;
    public GUITexture BG;
    /// <summary>
    /// Static, so the last picked level number, counted from 1, stays readable after this scene is
    /// gone.
    /// </summary>
    public static int ClickedLevel;
    public GUITexture HomeBtn;

    /// <summary>
    /// Size of the layout the pixel sizes below were drawn for; GuiTextureSizer scales from it to
    /// the real screen.
    /// </summary>
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    // Use this for initialization
    void Start() {

        // GetInt gives 0 for a missing key, so a first run starts with level 1 open; a stored 0 is
        // raised the same way.
        if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 0) {
            print("hia 1");
            PlayerPrefs.SetInt("TotalUnlockedlevels", 1);
        }

        GuiTextureSizer(BG, 960, 600);
        GuiTextureSizer(HomeBtn, 82, 87);

        for (int i = 0; i < Level.Length; i++) {
            GuiTextureSizer(Level[i], 76, 80);
        }

        for (int i = 0; i < LevelLock.Length; i++) {
            GuiTextureSizer(LevelLock[i], 52, 52);
        }

        // Hides the lock icon on every unlocked level; the rest stay visible. GameManager keeps the
        // stored count within the 15 levels.
        for (int i = 0; i < PlayerPrefs.GetInt("TotalUnlockedlevels") ; i++) {
            LevelLock[i].enabled = false;
        }

        LevelSelTween();
        // Called by name after 0.85 s of scaled time, so renaming ShowAd breaks it without a
        // compile error.
        Invoke("ShowAd", 0.85f);
    }

    void ShowAd() {
        IntegerAdsManager.Instance.ShowAd(GameState.MENU);
        IntegerAdsManager.Instance.ShowPopupAd(GameState.MENU);
    }

    // Update is called once per frame
    void Update() {

        // Acts on button release, and not while the more-games screen is up, so taps on that
        // screen don't pick a level.
        if (Input.GetMouseButtonUp(0) && !IntegerAdsManager.Instance.IsMoreGamesShowing) {

            // Unlocked icons: with a count of 3, indices 0 to 2 start Level1 to Level3.
            for (int i = 0; i < PlayerPrefs.GetInt("TotalUnlockedlevels"); i++) {

                if (Level[i].GetScreenRect().Contains(Input.mousePosition)) {

                    Loading.LevelToGo = "Level" + (i + 1);
                    // The call returns, so the two lines after it still run.
                    Application.LoadLevel("Loading");
                    ClickedLevel = i + 1;
                    PlayerPrefs.SetInt("Level", ClickedLevel);

                }

            }

            // The rest of the 15 icons send the player to the Store instead; with a count of 3
            // that is indices 3 to 14.
            for (int i = PlayerPrefs.GetInt("TotalUnlockedlevels"); i < 15; i++) {
                if (Level[i].GetScreenRect().Contains(Input.mousePosition)) {

                    Application.LoadLevel("Store");
                    print ("store");

                }
            }

            if (HomeBtn.GetScreenRect().Contains(Input.mousePosition)) {
                iTween.PunchScale(HomeBtn.gameObject, iTween.Hash("x", -0.05f, "y", -0.05f, "time", 0.5f, "islocal", true));
                Application.LoadLevel("menu");
            }

        }

    }

    /// <summary>
    /// Moves each icon to a grid spot in viewport units. Rows sit at y 0.63, 0.43 and 0.23, columns
    /// at x 0.175 to 0.77, and each column takes 0.2 s longer, so the left column lands in 1 s and
    /// the right in 1.8 s.
    /// </summary>
    void LevelSelTween() {

        iTween.MoveTo(BG.gameObject, iTween.Hash("x", 0.127, "y", 0.17, "time", 1f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[0].gameObject, iTween.Hash("x", 0.175, "y", 0.63, "time", 1f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[1].gameObject, iTween.Hash("x", 0.32, "y", 0.63, "time", 1.2f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[2].gameObject, iTween.Hash("x", 0.475, "y", 0.63, "time", 1.4f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[3].gameObject, iTween.Hash("x", 0.62, "y", 0.63, "time", 1.6f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[4].gameObject, iTween.Hash("x", 0.77, "y", 0.63, "time", 1.8f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[5].gameObject, iTween.Hash("x", 0.175, "y", 0.43, "time", 1f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[6].gameObject, iTween.Hash("x", 0.32, "y", 0.43, "time", 1.2f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[7].gameObject, iTween.Hash("x", 0.475, "y", 0.43, "time", 1.4f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[8].gameObject, iTween.Hash("x", 0.62, "y", 0.43, "time", 1.6f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[9].gameObject, iTween.Hash("x", 0.77, "y", 0.43, "time", 1.8f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[10].gameObject, iTween.Hash("x", 0.175, "y", 0.23, "time", 1f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[11].gameObject, iTween.Hash("x", 0.32, "y", 0.23, "time", 1.2f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[12].gameObject, iTween.Hash("x", 0.475, "y", 0.23, "time", 1.4f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[13].gameObject, iTween.Hash("x", 0.62, "y", 0.23, "time", 1.6f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Level[14].gameObject, iTween.Hash("x", 0.77, "y", 0.23, "time", 1.8f, "easetype", iTween.EaseType.spring));

        // Locks use the same grid and timing, mostly 0.009 further right and 0.02 higher than
        // their level icon, so each lock overlaps its icon.
        iTween.MoveTo(LevelLock[0].gameObject, iTween.Hash("x", 0.175, "y", 0.65, "time", 1f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[1].gameObject, iTween.Hash("x", 0.329, "y", 0.65, "time", 1.2f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[2].gameObject, iTween.Hash("x", 0.484, "y", 0.65, "time", 1.4f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[3].gameObject, iTween.Hash("x", 0.629, "y", 0.65, "time", 1.6f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[4].gameObject, iTween.Hash("x", 0.779, "y", 0.65, "time", 1.8f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[5].gameObject, iTween.Hash("x", 0.184, "y", 0.45, "time", 1f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[6].gameObject, iTween.Hash("x", 0.329, "y", 0.45, "time", 1.2f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[7].gameObject, iTween.Hash("x", 0.484, "y", 0.45, "time", 1.4f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[8].gameObject, iTween.Hash("x", 0.629, "y", 0.45, "time", 1.6f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[9].gameObject, iTween.Hash("x", 0.779, "y", 0.45, "time", 1.8f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[10].gameObject, iTween.Hash("x", 0.184, "y", 0.25, "time", 1f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[11].gameObject, iTween.Hash("x", 0.329, "y", 0.25, "time", 1.2f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[12].gameObject, iTween.Hash("x", 0.484, "y", 0.25, "time", 1.4f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[13].gameObject, iTween.Hash("x", 0.629, "y", 0.25, "time", 1.6f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(LevelLock[14].gameObject, iTween.Hash("x", 0.779, "y", 0.25, "time", 1.8f, "easetype", iTween.EaseType.spring));


    }

    /// <summary>
    /// Keeps an image at the same share of any screen: a 76 x 80 icon on 1920 x 1080 gets 1920 * 76
    /// / 1280 = 114 by 1080 * 80 / 800 = 108 pixels, growing up and right from the object's
    /// position.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
