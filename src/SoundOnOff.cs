/*
 * Keeps a sound on/off choice in PlayerPrefs under "Sound", applies it through
 * AudioListener.volume and shows it on the GUITexture this object needs.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {
    public Texture onTexture;
    public Texture OffTexture;

    // Use this for initialization
    void Start() {
        // The first-run default must be written before CheckSound reads it.
        FirstTimeSoundOn();
        CheckSound();
    }

    // Update is called once per frame
    void Update() {
        if (transform.guiTexture.GetScreenRect().Contains(Input.mousePosition)) {
            if (Input.GetMouseButtonDown(0)) {
                Debug.Log("SoundClicked");
                SwitchSound();
            }
        }
    }
    void FirstTimeSoundOn() {
        // GetInt gives 0 for a missing key, so this runs only until the flag is stored and starts
        // with sound on.
        if (PlayerPrefs.GetInt("OneTimeSoundCheck") == 0) {
            Debug.Log("SoundOn");
            PlayerPrefs.SetString("Sound", "On");
            PlayerPrefs.SetInt("OneTimeSoundCheck", 1);
            AudioListener.volume = 1f;
        }
    }
    void CheckSound() {

        // Any value but "On", an empty one included, counts as off.
        if (PlayerPrefs.GetString("Sound") != "On") {
            AudioListener.volume = 0f;
            transform.guiTexture.texture = OffTexture;
        }
        else {
            AudioListener.volume = 1f;
            transform.guiTexture.texture = onTexture;
        }
    }

    void SwitchSound() {

        // Decides from the stored string by the same rule as CheckSound, so stored state and
        // texture stay in step.
        if (PlayerPrefs.GetString("Sound") != "On") {

            transform.guiTexture.texture = onTexture;
            Debug.Log("On");
            PlayerPrefs.SetString("Sound", "On");
            AudioListener.volume = 1f;
        }
        else {
            AudioListener.volume = 0f;

            transform.guiTexture.texture = OffTexture;
            PlayerPrefs.SetString("Sound", "Off");
            Debug.Log("Off");
        }


    }
}
