using UnityEngine;

/// <summary>
/// Per-level countdown. The limit comes from the stored "Level", and LevelFail is sent when it
/// reaches zero.
/// </summary>
public class TimeManager : MonoBehaviour {
    public static TimeManager instance;
    public GUISkin TimeSkin;
    private GameObject GameM;
    private GUIStyle myStyle = new GUIStyle();
    private GUIText TimerText;
    public static bool LevelFailed;
    public static bool isnotReset = true;

    public static float startTime;
    public static float restSeconds;
    public static int roundedRestSeconds;
    private int displaySeconds;
    private int displayMinutes;
    private int countDownSeconds;
    public static string text;
    private Font myFont;
    bool start = false;
    float timePos;
    public static float guiTime;
    bool timerfalse;
    void Start() {
        LevelFailed = false;
        instance = this;
        ControlFontSize(TimeSkin);
        GameM = GameObject.Find("GameManager");
        TimerText = GameObject.Find("TimerText").guiText;
        TimerText.transform.position = new Vector3(0.84f, 0.953f, 2);
        TimerText.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
        ResetTimer();
    }
    void Update() {

    }
    /// <summary>
    /// The limit is in seconds. Level 15 is shorter than level 14, and unknown levels get 320.
    /// </summary>
    public static void ResetTimer() {
        startTime = Time.time;
        switch (PlayerPrefs.GetInt("Level")) {
            case 1: guiTime = 40f; break;
            case 2: guiTime = 60f; break;
            case 3: guiTime = 90f; break;
            case 4: guiTime = 100f; break;
            case 5: guiTime = 120f; break;
            case 6: guiTime = 140f; break;
            case 7: guiTime = 160f; break;
            case 8: guiTime = 180f; break;
            case 9: guiTime = 210f; break;
            case 10: guiTime = 220f; break;
            case 11: guiTime = 250f; break;
            case 12: guiTime = 270f; break;
            case 13: guiTime = 300f; break;
            case 14: guiTime = 320f; break;
            case 15:
                guiTime = 260f;
                break;
            default:
                guiTime = 320f;

                break;
        }

    }
    void IncreaseTime() {

        guiTime += 10;
    }
    public string GetTime() {
        return text;
    }
    public float GetTimeFloat() {
        return guiTime;
    }
    void TimerFalse() {
        timerfalse = true;
    }
    void OnGUI() {
        GUI.skin = TimeSkin;
        if (!timerfalse) {
            // Calculate how many seconds have passed.

            if (PlayerPrefs.GetString("HelpShowing") != "true") {
                // Stops while the help screen is shown. OnGUI runs once for each GUI event, so
                // time is taken off at the repaint alone, once a frame.
                if (Event.current.type == EventType.Repaint)
                    guiTime -= Time.deltaTime;

                // The timer is clamped at zero before it is shown, and frozen, so the text stops at
                // 00:00.
                if (guiTime <= 0) {

                    countDownSeconds = 0;
                    restSeconds = 0;
                    guiTime = 0;
                    timerfalse = true;
                    PlayerPrefs.SetInt("Attack", 0);
                }

                // countDownSeconds stays 0, so restSeconds is minus guiTime. Abs below makes the
                // display positive.
                restSeconds = countDownSeconds - guiTime;

                // roundedRestSeconds still holds the last call's value, so this runs once, as the
                // display leaves 01:00.
                if (restSeconds > -60 && roundedRestSeconds == -60) {
                    print("One Minute Left");
                }
                roundedRestSeconds = Mathf.CeilToInt(restSeconds);
                // Example: guiTime 75.4 gives restSeconds -75.4, which rounds up to -75. That
                // shows 1 minute and 15 seconds, "01:15".
                displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
                displayMinutes = Mathf.Abs(roundedRestSeconds / 60);
                GUI.color = Color.white;
                text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

                GUI.skin.label.fontSize = 18;
                TimerText.text = text;
            }
        }
        // This check is outside the timerfalse guard, so LevelFail is sent on every GUI call once
        // time is used up.
        if (guiTime <= 0)
            SendMessage("LevelFail");
    }

    void ControlFontSize(GUISkin gSkin) {
    }
}
