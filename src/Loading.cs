/*
 * Bridge scene: after a 0.1 s wait it checks each frame that the scene named in LevelToGo is fully
 * streamed, then loads it.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

    public GUITexture BG;
    /// <summary>
    /// The caller sets this before loading this scene; being static, the name survives the change.
    /// </summary>
    public static string LevelToGo = string.Empty;
    public static bool loadNow;

    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    // Use this for initialization
    void Start() {

        // Static, so a true left from an earlier visit is cleared.
        loadNow = false;
        GuiTextureSizer(BG, 1280, 800);         
        StartCoroutine("loadLevel");
    }

    // Update is called once per frame
    void Update() {

        if (loadNow && Application.GetStreamProgressForLevel(LevelToGo) == 1f) {

            Application.LoadLevel(LevelToGo);
        }
    }
    IEnumerator loadLevel() {
        yield return new WaitForSeconds(0.1f);

        loadNow = true;
    }

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
