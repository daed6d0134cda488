using UnityEngine;

/// <summary>
/// The on-screen riding controls, on the player's cycle with GameManager. GameManager sends
/// HideControlls to its own object when the level is completed or failed.
/// </summary>
public class CycleControls : MonoBehaviour {
    public GUITexture[] Controls;

    void HideControlls() {
        for (int i = 0; i < Controls.Length; i++) {
            Controls[i].enabled = false;
        }
    }
}
