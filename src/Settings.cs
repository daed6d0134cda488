/*
 * Settings screen: sizes and slides four icons in, pulses the more-games icon's scale, and on
 * mouse press loads Menu, opens more games or shares.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

    public GUITexture BG;
    public GUITexture Home;
    public GUITexture Share;
    public GUITexture mGames;
    public GUITexture Sound;

    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;


    /// <summary>
    /// Pulse state: increment gives the direction alpha moves, and alpha is the scale set on
    /// mGames.
    /// </summary>
    bool increment = false;
    float alpha = 0f;

    // Use this for initialization
    void Start() {
        GuiTextureSizer(BG, 960, 580);
        GuiTextureSizer(Home, 76, 80);
        GuiTextureSizer(Share, 76, 80);
        GuiTextureSizer(mGames, 76, 80);
        GuiTextureSizer(Sound, 76, 80);
        SettingTween();
    }

    // Update is called once per frame
    void Update() {

        // Alpha moves 0.005 per second, so going from 0 to 0.005 or back takes about 1 s; the
        // direction flips only after a bound is crossed, so alpha passes it by one frame's step.
        // The scale is set before alpha changes, so it shows the previous frame's value.
        if (mGames.enabled && mGames.gameObject.activeInHierarchy) {
            mGames.transform.localScale = new Vector3(alpha, alpha, 1f);
            if (!increment) {
                alpha -= 0.005f * Time.deltaTime;
            }
            else {
                alpha += 0.005f * Time.deltaTime;
            }
            if (alpha > 0.005) {
                increment = false;
            }
            if (alpha < 0f) {
                increment = true;
            }
        }
        if (Input.GetMouseButtonDown(0)) {

            if (Home.GetScreenRect().Contains(Input.mousePosition)) {
                Application.LoadLevel("Menu");
            }

            if (mGames.GetScreenRect().Contains(Input.mousePosition)) {
                IntegerAdsManager.Instance.ShowMoreGames();
            }

            if (Share.GetScreenRect().Contains(Input.mousePosition)) {
                IntegerAdsManager.Instance.Share();
            }
        }
    }

    void SettingTween() {

        // Four icons in one row at y 0.18, spaced 0.13 apart from x 0.27 to 0.66.
        iTween.MoveTo(Home.gameObject, iTween.Hash("x", 0.27, "y", 0.18, "time", 1.8F, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Sound.gameObject, iTween.Hash("x", 0.40, "y", 0.18, "time", 1.6F, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(mGames.gameObject, iTween.Hash("x", 0.53, "y", 0.18, "time", 1.6F, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(Share.gameObject, iTween.Hash("x", 0.66, "y", 0.18, "time", 1.8F, "easetype", iTween.EaseType.spring));
    }

    /// <summary>
    /// Same 1280 x 800 scaling as the other screens.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
