/*
 * Draws the in-game HUD and the pause and game-over screens with Unity's immediate-mode GUI,
 * branching on the public Mode field on every OnGUI call. Start finds the GameManager and player,
 * caches an ad, picks a size multiplier for wide screens and resets the time scale. Each OnGUI
 * call looks up a TouchController and shows or hides its zones and stick to match the mode. Mode 0
 * enables the player and draws score, kills, health and ammo, and Escape switches to mode 2. Mode
 * 1 is the game-over screen with an ad, and mode 2 freezes time behind a pause menu.
 */
using UnityEngine;

public class GameUI : MonoBehaviour
{
    //UI Mode
    public const int ZONE_ZONE = 0;
    /// <summary>
    /// These values serve twice: as Mode values in OnGUI and as indices passed to
    /// TouchController.GetZone, so value 1 selects the game-over screen and value 2 the pause
    /// screen.
    /// </summary>
    public const int ZONE_PAUSE = 1;
    public const int ZONE_ARMSELECT = 2;
    public const int ZONE_CAMERA = 3;
    public const int STICK_STICK = 0;

    //skin and icon
    public GUISkin skin;
    public Texture2D Logo;
    public Texture2D large_counter; //large UI player score and kill count
    public Texture2D health;        //icon that reprsentative player health
    public Texture2D health_red;    //graphic change on HP lose
    /// <summary>
    /// Scales menu label and button sizes and offsets: 1 by default, 2 once Start sees a screen
    /// wider than 800 px.
    /// </summary>
    private int mp = 1;

    //HUD Mode
    public int Mode;

    /// <summary>
    /// Supplies the Score and Killed counts drawn on the HUD.
    /// </summary>
    private GameManager game;
    private PlayerController play;
    private WeaponController weapon;

    private TouchZone armZone;
    private TouchZone fireZone;
    private TouchZone pauseZone;
    private TouchZone cameraZone;
    private TouchStick stick;

    //Generate UI rect zone
    private Rect armRect;

    private void Start() {
        SimpleAPI.CacheAd();
        game = FindObjectOfType(typeof(GameManager)) as GameManager;

        play = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        // Start assumes a PlayerController exists; weapon is read on every HUD frame for the ammo
        // display.
        weapon = play.GetComponent<WeaponController>();

        // For example, a 1280 px wide screen gives mp 2, so menu buttons become 600 by 60 px.
        if (Screen.width > 800)
        {
            mp = 2;
        }

        Mode = ZONE_ZONE;

        // Time.timeScale is global and survives scene loads, so a scene reached while paused at
        // zero would otherwise stay frozen.
        Time.timeScale = 1;

    }

    public void OnGUI() { //Draw UI Control Zone

        //Find touch object in Hierachy and generate rect for arm change zone
        TouchController touch = (TouchController)FindObjectOfType(typeof(TouchController));

        // The controller and its zones are looked up again on every call; without one, armRect
        // falls back to a fixed 100 by 100 rect near the bottom right.
        if (touch != null)
        { 
            armZone = touch.GetZone(ZONE_ARMSELECT);
            fireZone = touch.GetZone(ZONE_ZONE);
            pauseZone = touch.GetZone(ZONE_PAUSE);
            stick = touch.GetStick(STICK_STICK);
            cameraZone = touch.GetZone(ZONE_CAMERA);

            armRect = armZone.GetDisplayRect();
        } else
        {
            armRect = new Rect(Screen.width-120,Screen.height-220,100,100);
        }

        //Set skin.
        if (skin) {
            GUI.skin = skin;
        }

        //Draw UI depend on GameUI mode.
        switch (Mode)
        {
            case ZONE_ZONE: //Mode0 : Main: Draw touch zone UI for platform

                // Escape on the HUD opens the pause screen, which is mode 2, not mode 1.
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    Mode = ZONE_ARMSELECT;
                }

                if (play)
                {

                    // Set on every HUD frame, which undoes the false written by the other two
                    // modes.
                    play.Active = true;

                    if (touch != null)
                    {
                        armZone.Show(true);
                        fireZone.Show(true);
                        stick.Show(true);
                        pauseZone.Show(true);
                        cameraZone.Show(true);
                    }

                    GUI.skin.label.alignment = TextAnchor.LowerLeft; 
                    GUI.skin.label.fontSize = 20 ;

                    // Assumes a maximum HP of 100: HP 100 gives 0 and HP 25 gives 0.75.
                    float hpLost = 1 - play.GetComponent<DamageManager>().HP / 100f;

                    GUI.DrawTexture(new Rect(20, 20, 150, 90), large_counter);

                    GUI.Label(new Rect(120, 31, 150, 30), game.Score.ToString());
                    GUI.Label(new Rect(120, 81, 150, 30), game.Killed.ToString());

                    GUI.BeginGroup(new Rect(180, 30, 75, 75 ));
                    GUI.DrawTexture(new Rect(0,0,75,75), health);
                    GUI.EndGroup();
                    // The red overlay is clipped by a group 75*hpLost tall, so it covers the top of
                    // the health icon in proportion to damage. For example, HP 60 gives hpLost 0.4,
                    // and the top 30 px are red.
                    GUI.BeginGroup(new Rect(180, 30, 75, 75 * hpLost));
                    GUI.DrawTexture(new Rect(0,0,75,75), health_red);
                    GUI.EndGroup();


                    GUI.skin.label.alignment = TextAnchor.UpperRight;
                    // The reload label shows only when the clip is empty and reloading has begun.
                    // The percent is floor((1 - ReloadingProcess) * 100), so a process of 0.35
                    // reads 65%.
                    if (weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess > 0) {
                        if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo) {
                            GUI.Label(new Rect(Screen.width - 120, Screen.height - 40, 100, 30), "Reloading " + Mathf.Floor((1 - weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess) * 100) + "%");
                        }
                       
                    }
                    else
                    {
                        if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo) {
                            GUI.Label(new Rect(Screen.width - 90, Screen.height - 40, 50, 30), weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString());
                        }
                      
                    }
                }
                else
                {
                    // If the player is gone, it is looked up again here and the HUD is drawn on a
                    // later call.
                    play = FindObjectOfType(typeof(PlayerController)) as PlayerController;
                    weapon = play.GetComponent<WeaponController>();

                }

                break;

            case ZONE_PAUSE: //Mode1 : Game over: Control button zone change to close and open.

                if (play)
                {
                    play.Active = false;
                }

                // The cursor is unlocked so that the menu buttons can be clicked.
                Screen.lockCursor = false;

                if (touch != null)
                {
                    armZone.Hide(true);
                    fireZone.Hide(true);
                    stick.Hide(true);
                    pauseZone.Hide(true);
                    cameraZone.Hide(true);
                }

                // The logo is centred horizontally, with its bottom edge 20 px above the screen
                // centre.
                GUI.DrawTexture(new Rect(Screen.width/2 -Logo.width/2,Screen.height/2-(Logo.height+20),Logo.width,Logo.height),Logo);

                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect(0,Screen.height/2,Screen.width,30*mp),"Game Over");
                if (GUI.Button(new Rect(Screen.width/2- 150*mp,Screen.height/2+40*mp,300*mp,30*mp), "Restart")) {
                    Application.LoadLevel("Classic");
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 150 * mp, Screen.height / 2 + 80 * mp, 300 * mp, 30 * mp), "Main Menu"))
                {
                    Application.LoadLevel("Mainmenu");
                }

                // Called on every OnGUI call for as long as the game-over screen is shown.
                SimpleAPI.ShowAd();

            break;

            case ZONE_ARMSELECT://Mode2 : Pause/Escape key pressed : Control button zone change to close and open.
                if (play)
                {
                    play.Active = false;
                }

                Screen.lockCursor = false;

                // A time scale of zero halts time-driven gameplay. Resume and Main Menu set it
                // back to 1; otherwise it stays 0 until Start runs in a new scene.
                Time.timeScale = 0;

                if (touch != null)
                {
                    armZone.Hide(true);
                    fireZone.Hide(true);
                    stick.Hide(true);
                    pauseZone.Hide(true);
                    cameraZone.Hide(true);
                }

                GUI.DrawTexture(new Rect(Screen.width/2 -Logo.width/2,Screen.height/2-(Logo.height+20),Logo.width,Logo.height),Logo);

                GUI.skin.label.alignment = TextAnchor.MiddleCenter ;
                GUI.Label(new Rect(0,Screen.height/2,Screen.width,30*mp),"Paused");
                if (GUI.Button(new Rect(Screen.width/2- 150*mp,Screen.height/2+40*mp,300*mp,30*mp), "Resume")) {
                    Mode = ZONE_ZONE;
                    Time.timeScale = 1;
                }
                // The caption names the action: "Sound On" when audio is paused, "Sound Off" when
                // it plays.
                if (GUI.Button(new Rect(Screen.width/2- 150*mp,Screen.height/2+80*mp,300*mp,30*mp), AudioListener.pause ? "Sound On" : "Sound Off"))
                {
                    AudioListener.pause = !AudioListener.pause;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 150 * mp, Screen.height / 2 + 120 * mp, 300 * mp, 30 * mp), "Main Menu"))
                {
                    Time.timeScale = 1;
                    Application.LoadLevel("Mainmenu");
                }

                break;
            
        }
    }
}
