/*
 * Draws the title screen with the immediate-mode GUI and switches between the main menu and an
 * achievements page through showAchievements. On the menu, hovering one of three mouse bands
 * creates a full-screen invisible button whose texture is that option's hover art. Clicking it
 * plays the click sound and loads a scene. A corner button opens the achievements view and tells
 * the Achievements component on the main camera to show and refresh. A back button there hides it
 * again.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour {
    public GUISkin DrDNA;
    public Texture titlePage; 
    public Texture startButton;
    public Texture tutorialButton;
    public Texture creditsButton;

    public int yPos = 420;
    public int xPos = 50;

    Achievements achieveScript;
    public Texture achievementPage;
    public Texture actualAchievePage;
    public Texture actualAchievePageBack;
    public AudioClip clickFX;

    /// <summary>
    /// This is set on the first click that loads a scene. After that the buttons are no longer
    /// created, so a second click cannot start another load.
    /// </summary>
    bool click = false;
    public bool showAchievements = false;

	// Use this for initialization
	void Start () {
        // The scene needs an Achievements component on the main camera, because the achievement
        // buttons call it directly.
        achieveScript = Camera.mainCamera.GetComponent<Achievements>();
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnGUI () {
        GUI.depth = 10;

        if (!showAchievements) {
            GUI.skin = DrDNA;

            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), titlePage, GUIStyle.none);

            if (!Screen.showCursor)
                Screen.showCursor = true;

            // Input.mousePosition counts y up from the bottom, so these bands are in screen
            // pixels, not GUI coordinates. Start uses x 600–1000 with y 250–300, the tutorial uses
            // y 175–220 and credits uses y 75–100.
            if (Input.mousePosition.x > 600) {
                if (Input.mousePosition.x < 1000) {
                    if (Input.mousePosition.y > 250) {
                        if (Input.mousePosition.y < 300) {
                            if (click == false) {
                                // The button covers the whole screen but exists only while the
                                // mouse is in the band, so a click registers only there. Its
                                // texture, drawn full screen, is the highlight.
                                if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), startButton, GUIStyle.none)) {
                                    audio.PlayOneShot(clickFX);
                                    click = true;
                                    Screen.showCursor = false;
                                    Application.LoadLevel("Camera_Perspective");
                                }
                            }
                        }
                    }
                }
            }

            if (Input.mousePosition.x > 600) {
                if (Input.mousePosition.x < 1000) {
                    if (Input.mousePosition.y > 175) {
                        if (Input.mousePosition.y < 220) {
                            if (click == false) {
                                if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), tutorialButton, GUIStyle.none)) {
                                    audio.PlayOneShot(clickFX);
                                    click = true;
                                    Screen.showCursor = false;
                                    Application.LoadLevel("Tutorial");
                                }
                            }
                        }
                    }
                }
            }

            if (Input.mousePosition.x > 600) {
                if (Input.mousePosition.x < 1000) {
                    if (Input.mousePosition.y > 75) {
                        if (Input.mousePosition.y < 100) {
                            if (click == false) {
                                if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), creditsButton, GUIStyle.none)) {
                                    audio.PlayOneShot(clickFX);
                                    click = true;
                                    Screen.showCursor = false;
                                    Application.LoadLevel("Credits");
                                }
                            }
                        }
                    }
                }
            }

            if (GUI.Button(new Rect(10, 475, 150, 150), "", GUIStyle.none)) {
                audio.PlayOneShot(clickFX);
                showAchievements = true;
                achieveScript.showGUI = true;
                achieveScript.refresh();
            }

            // Mirrors the button above into bottom-up mouse coordinates using a fixed height of
            // 625. GUI y 475–625 becomes mouse y 0–150, so the hover art shows while the pointer
            // is over that button.
            if (new Rect(10, 0, 150, 150).Contains(Input.mousePosition))
                GUI.DrawTexture(new Rect(0, 0 ,Screen.width, Screen.height), achievementPage);
        }
        else {
            GUI.skin = DrDNA;

            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), titlePage, GUIStyle.none);
            GUI.DrawTexture(new Rect(Screen.width / 2 - 405, Screen.height / 2 - 292, 811, 584), actualAchievePage);
    
            if (GUI.Button(new Rect(xPos, yPos, 50, 50), "", GUIStyle.none)) {
                audio.PlayOneShot(clickFX);
                achieveScript.showGUI = false;
                showAchievements = false;
            }

           // Uses the same conversion for the back button. With yPos 420, GUI y 420–470 maps to
           // mouse y 625 - 420 - 50 = 155 up to 205.
           if(new Rect(xPos, 625 - yPos - 50, 50, 50).Contains(Input.mousePosition))
                GUI.DrawTexture(new Rect(Screen.width / 2 - 405, Screen.height / 2 - 292, 811, 584), actualAchievePageBack);
        }
    }
}
