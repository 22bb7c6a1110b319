/*
 * Shows an eight-page tutorial with next, back and exit buttons. Each OnGUI call draws the page
 * that matches the static menu number. Next and back step that number by one and wrap around, so
 * back on page 1 goes to 8 and next on page 8 goes to 1. Exit loads the Start scene.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
    /// <summary>
    /// The field is static, so every Tutorial instance shares the page number and it keeps its
    /// value after the scene is left. Coming back to the tutorial resumes on the last page viewed.
    /// </summary>
    public static int menu = 1;

    public GUISkin DrDNA;
    public Texture tutorialPage1;
    public Texture tutorialPage2;
    public Texture tutorialPage3;
    public Texture tutorialPage4;
    public Texture tutorialPage5;
    public Texture tutorialPage6;
    public Texture tutorialPage7;
    public Texture tutorialPage8;
    public Texture next;
    public Texture back;
    public Texture exit;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI () {
        // The page blocks are separate ifs, not else-ifs. When a button changes menu, the block
        // for the new page also runs later in this same OnGUI call and draws that page at once.
        GUI.skin = DrDNA;

        if (menu == 1) {
            // Only page 1 is sized from its texture; pages 2 to 8 are drawn into a fixed 1000 by
            // 625 area. The y of -3 lifts every page three pixels.
            GUI.Label(new Rect(0, -3, tutorialPage1.width, tutorialPage1.height), tutorialPage1, GUIStyle.none);

            // Every page places back at x 50, exit at 500 and next at 920, all at y 555 and each
            // sized by its own texture, so the buttons stay in the same place.
            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 8;

            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 2;

            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }

        if (menu == 2) {
            GUI.Label(new Rect(0, -3, 1000, 625), tutorialPage2, GUIStyle.none);

            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 1;

            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 3;

            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }

        if (menu == 3) {
            GUI.Label(new Rect(0, -3, 1000, 625), tutorialPage3, GUIStyle.none);

            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 2;

            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 4;

            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }


        if (menu == 4) {
            GUI.Label(new Rect(0, -3, 1000, 625), tutorialPage4, GUIStyle.none);
            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 3;

            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 5;

            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }

        if (menu == 5) {
            GUI.Label(new Rect(0, -3, 1000, 625), tutorialPage5, GUIStyle.none);

            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 4;

            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 6;

            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }

        if (menu == 6) {
            GUI.Label(new Rect(0, -3, 1000, 625), tutorialPage6, GUIStyle.none);

            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 5;

            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 7;

            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }

        if (menu == 7) {
            GUI.Label(new Rect(0, -3, 1000, 625), tutorialPage7, GUIStyle.none);

            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 6;

            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 8;

            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }

        if (menu == 8) {
            GUI.Label(new Rect(0, -3, 1000, 625), tutorialPage8, GUIStyle.none);

            if (GUI.Button(new Rect(50, 555, back.width, back.height), back))
                menu = 7;

            // Wraps around to the first page instead of ending the tutorial.
            if (GUI.Button(new Rect(920, 555, next.width, next.height), next))
                menu = 1;
                
            if (GUI.Button(new Rect(500, 555, exit.width, exit.height), exit))
                Application.LoadLevel("Start");
        }
    }
}
