/*
 * Draws the main menu with immediate-mode GUI: a centered logo above three stacked buttons that
 * load the "Classic" scene, open more games through SimpleAPI, or toggle the global audio pause.
 * Start resets time scale and picks the size multiplier the button layout uses.
 */
using UnityEngine;

public class Mainmeu : MonoBehaviour {

    public GUISkin skin;
    public Texture2D Logo, playbutton, moregamesbutton;
    
    private int mp = 1;

	// Use this for initialization
    void Start() {
        // Time scale persists across scene loads, so a paused game would otherwise stay frozen.
        Time.timeScale = 1.0f;
        
        if (Screen.width > 800) {
            // Screens wider than 800 pixels double every button, e.g. 600 by 60 instead of 300 by
            // 30.
            mp = 2;
        }

        SimpleAPI.ShowAd();
    }

	// Update is called once per frame
	void Update () {
	}

    public void OnGUI() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            Application.Quit();
        }

        if (skin) {
            GUI.skin = skin;
        }

        // The logo's bottom edge sits 20 pixels above screen center, where the first button
        // begins.
        GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width / 2, (Screen.height / 2) - (Logo.height + 20), Logo.width, Logo.height), Logo);

        if (GUI.Button(new Rect(Screen.width / 2 - (150 * mp), Screen.height / 2, 300 * mp, 30 * mp), "Play Now")) {
            Application.LoadLevel("Classic");
        }

        if (GUI.Button(new Rect(Screen.width / 2 - (150 * mp), Screen.height / 2 + (40 * mp), 300 * mp, 30 * mp), "More Games")) {
            SimpleAPI.ShowGetMoreGames();
        }

        // The label names the action: "Sound On" shows while audio is paused.
        if (GUI.Button(new Rect(Screen.width / 2 - (150 * mp), Screen.height / 2 + (80 * mp), 300 * mp, 30 * mp), AudioListener.pause ? "Sound On" : "Sound Off")) {
            AudioListener.pause = !AudioListener.pause;
        }
    }

}
