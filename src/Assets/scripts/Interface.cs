/*
 * Runs the in-game HUD and stage flow. Each frame Update advances a stage countdown and copies
 * DrController's static score and lives into strings, and OnGUI draws the timer, the score, a
 * health bar chosen in bands of ten and the lives count. Pause sets a static isPaused flag
 * together with Time.timeScale, and Reticule also reads that flag. On a first run the tutorial
 * pages hold the game paused until they are skipped or paged through, and a PlayerPrefs flag then
 * keeps them from showing again. changeStage resets the timer, moves the player back to its spawn
 * point and switches which stage object is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class Interface : MonoBehaviour
{

	public GUISkin DrDNA;
	public GUISkin DrDNA2;
	
	public Texture healthFull;
	public Texture health90;
	public Texture health80;
	public Texture health70;
	public Texture health60;
	public Texture health50;
	public Texture health40;
	public Texture health30;
	public Texture health20;
	public Texture health10;
	public Texture healthEmpty;
	public Texture scoreBar;
	public Texture helixIcon;
	public Texture timerClock;
	
	/// <summary>
	/// Static, so it outlives scene loads; Start sets it back to 0 and changeStage recomputes it.
	/// </summary>
	public static int difficultyRating = 0;
	
	/// <summary>
	/// These initializers read DrController once, when the component is created; Update refreshes
	/// both strings every frame.
	/// </summary>
	public string currentScore = DrController.Score.ToString();
	public string doctorLife = DrController.Lives.ToString();
	public string countDown = "";
	public float timerStartAt;
	public static int currentStage = 1;
	
    public float timeElapsed = 0f;
    private float displaySeconds;

	public static bool isPaused = false;
    public Texture txtPause;
    public Texture txtPauseBack;
    public Texture txtPauseMain;
	
	public float pauseResumeX = 0;
	public float pauseResumeY = 0;
	
	public float pauseBackX = 0;
	public float pauseBackY = 0;
	
	
	private int currentTutPage = 0;
	public bool firstTime = false;
	public List<Texture> txtTutorial = new List<Texture>();
	public List<Texture> txtTutorialNext = new List<Texture>();
	public List<Texture> txtTutorialSkip = new List<Texture>();
	public List<Texture> txtTutorialBack = new List <Texture>();
	public Rect tutorialLocation;
	public Rect skipButton;
	public Rect nextButton;
	public Rect backButton;
	
	public AudioClip clickFX;
	public AudioClip pauseSound;
	private Achievements achieveScript;
	
	public GameObject Player;
	public GameObject Stage2;
	public GameObject Stage3;	
	public GameObject guiStageClear;
	
	
	/// <summary>
	/// Start fills this with Stage2 at index 0 and Stage3 at index 1, and changeStage relies on
	/// that order.
	/// </summary>
	private List<GameObject> StageObjects = new List<GameObject>();

	// Use this for initialization
	void Start ()
	{
		// Check for virgin status. Virgin = true
		int virginTeste = PlayerPrefs.GetInt("NotVirgin");
		// GetInt returns 0 for a key that was never stored, so a player with no saved flag sees
		// the tutorial.
		if (virginTeste == 0) {
			firstTime = true;
		} else {
			firstTime = false;
		}
		achieveScript = Camera.mainCamera.GetComponent<Achievements>();
		StageObjects.Add(Stage2);
		StageObjects.Add(Stage3);
		// Statics keep their values across scene loads, so they are reset here for a new run.
		currentStage = 1;
		difficultyRating = 0;
	}
	
    void Update()
    {	
		if (!isPaused) {
	        timeElapsed +=  Time.deltaTime;
	        // Counts down in whole seconds: with timerStartAt 60 and timeElapsed 12.3 this is
	        // Floor(47.7) = 47.
	        displaySeconds= Mathf.Floor(timerStartAt-timeElapsed);
			
			// This holds on each unpaused frame from the moment time runs out until changeStage
			// zeroes timeElapsed, and the stage-clear object is instantiated on each of those
			// frames.
			if (timeElapsed >= timerStartAt) {
				Instantiate(guiStageClear, new Vector3(0,0,0), Quaternion.identity);
			} 
		}
		
		// Runs even while paused, so the HUD always shows the latest values.
		currentScore = DrController.Score.ToString();
		doctorLife = DrController.Lives.ToString();
		countDown = displaySeconds.ToString();	
    }
	
	public void Pause(bool P) {
		if (P) {
			isPaused = true;
			// With timeScale 0, Time.deltaTime is zero, so the countdown in Update and any
			// deltaTime-driven motion stop.
			Time.timeScale = 0;
			audio.Pause();
			audio.PlayOneShot(pauseSound);
			
		}
		// Resuming also hides the achievements panel that the pause menu turns on.
		if (!P) {
			isPaused = false;
			achieveScript.showGUI = false;
			Time.timeScale = 1;
			audio.Play();
		}
	}
	
	public void changeStage(int n) {
		
		achieveScript.setMaxStages(n);
		// The bomb tally is passed to Achievements before it is cleared for the next stage.
		achieveScript.checkNoBomb(DrController.bombTally);
		DrController.bombTally = 0;
		
		// Difficulty Ratings - Every 4 stage should change up to next seconds/time.
		difficultyRating = 0;
		// difficultyRating must be zeroed before this call because setDifficulty only adds to it.
		n = setDifficulty(n);

		
		// Every stage object is switched off, then at most one is switched back on: n 1 leaves
		// both off, n 2 enables Stage2 and n 3 enables Stage3.
		foreach (GameObject go in StageObjects) {
			go.SetActiveRecursively(false);
		}
		
		if (n > 1) 
			StageObjects[n-2].SetActiveRecursively(true);
		
		
		// Difficulty
		timeElapsed = 0;
		// The player returns to its spawn point after timeElapsed is zeroed, which restarts the
		// countdown.
		DrController playerScript = Player.GetComponent<DrController>();
		Player.transform.position = playerScript.spawnPoint;
		
	}
	
	/// <summary>
	/// Folds a stage number into 1 to 3 by subtracting 3 while it is 4 or more, adding one to
	/// difficultyRating per step: n 7 gives 4 and then 1 with a rating of 2, n 10 gives 1 with a
	/// rating of 3, and n 3 stays 3 with a rating of 0.
	/// </summary>
	int setDifficulty (int n) {
		if (n >= 4) {
			difficultyRating = difficultyRating + 1;
			n = n - 3;
			}
		if (n >= 4)
			n = setDifficulty(n);
		return n;
		}
		
	
  	void OnGUI()
   	{
		GUI.skin = DrDNA;
		
		GUI.Label(new Rect(470,10,100,121),timerClock);
		GUI.Label(new Rect(490,35,50,50),countDown);		
		
		GUI.Label(new Rect(857,10,139,83),scoreBar);
		GUI.Label(new Rect(872,27,200,20),currentScore);
		
		// The bands are half-open, so 90 shows health90 and 91 shows healthFull; a value above 100
		// matches no branch, so no bar is drawn.
		if (DrController.playerHealth <= 100 && DrController.playerHealth > 90){
			GUI.Label(new Rect(14,10,139,82),healthFull);
		}
		else if (DrController.playerHealth <= 90 && DrController.playerHealth > 80){
			GUI.Label(new Rect(14,10,139,82),health90);
		}
		else if (DrController.playerHealth <= 80 && DrController.playerHealth > 70){
			GUI.Label(new Rect(14,10,139,82),health80);
		}
		else if (DrController.playerHealth <= 70 && DrController.playerHealth > 60){
			GUI.Label(new Rect(14,10,139,82),health70);
		}
		else if (DrController.playerHealth <= 60 && DrController.playerHealth > 50){
			GUI.Label(new Rect(14,10,139,82),health60);
		}
		else if (DrController.playerHealth <= 50 && DrController.playerHealth > 40){
			GUI.Label(new Rect(14,10,139,82),health50);
		}
		else if (DrController.playerHealth <= 40 && DrController.playerHealth > 30){
			GUI.Label(new Rect(14,10,139,82),health40);
		}
		else if (DrController.playerHealth <= 30 && DrController.playerHealth > 20){
			GUI.Label(new Rect(14,10,139,82),health30);
		}
		else if (DrController.playerHealth <= 20 && DrController.playerHealth > 10){
			GUI.Label(new Rect(14,10,139,82),health20);
		}
		else if (DrController.playerHealth <= 10 && DrController.playerHealth > 0){
			GUI.Label(new Rect(14,10,139,82),health10);
		}
		else if (DrController.playerHealth <= 0){
			GUI.Label(new Rect(14,10,139,82),healthEmpty);
		}


		GUI.skin = DrDNA2;		
		GUI.Label(new Rect(13,45,33,37),helixIcon);
		GUI.Label(new Rect(45,53,70,70),"x"+doctorLife);	
		
		if (firstTime)
		{
			// These are re-applied on every GUI pass, so the game stays frozen while the tutorial
			// is up.
			isPaused = true;
			Time.timeScale = 0;
			
			// Input.mousePosition counts y from the bottom while GUI rects count from the top, so
			// each button rect is mirrored within a 625-pixel height: y 500 and height 50 become y
			// 75. nextReal is built from skipButton and skipReal from nextButton.
			Rect nextReal = new Rect(skipButton.x,625-skipButton.y-skipButton.height,skipButton.width,skipButton.height);
			Rect backReal = new Rect(backButton.x,625-backButton.y-backButton.height,backButton.width,backButton.height);
						Rect skipReal = new Rect(nextButton.x,625-nextButton.y-nextButton.height,nextButton.width,nextButton.height);

			// Hover picks which version of the current page to draw, so each hover list needs an
			// entry for every index of txtTutorial.
			if (nextReal.Contains(Input.mousePosition) && currentTutPage != (txtTutorial.Count - 1)) {
				GUI.DrawTexture(tutorialLocation, txtTutorialSkip[currentTutPage]);
			}
			else if (skipReal.Contains(Input.mousePosition)) {
				GUI.DrawTexture(tutorialLocation, txtTutorialNext[currentTutPage]);
			}
			else if (backReal.Contains(Input.mousePosition) && currentTutPage != 0) {
				GUI.DrawTexture(tutorialLocation, txtTutorialBack[currentTutPage]);
			}
			else {
				GUI.DrawTexture(tutorialLocation, txtTutorial[currentTutPage]);
			}
			
			if (currentTutPage != (txtTutorial.Count - 1)){
				// Skip is offered on every page except the last, and storing NotVirgin as 1 keeps
				// Start from showing the tutorial on later runs.
				if (GUI.Button(skipButton, string.Empty, GUIStyle.none)) {
					// Destroy Menu
					PlayerPrefs.SetInt("NotVirgin",1);
					firstTime = false;
					isPaused = false;
					Time.timeScale = 1;
				}
			}
			
			if (GUI.Button(nextButton, string.Empty, GUIStyle.none)) {
				currentTutPage = currentTutPage + 1;
				// Pressing Next on the last page closes the tutorial: with 4 pages, Next on page 3
				// makes the index 4, which equals Count.
				if (currentTutPage == txtTutorial.Count) {
					PlayerPrefs.SetInt("NotVirgin",1);
					firstTime = false;
					isPaused = false;
					Time.timeScale = 1;
				}
					
			}
			if (currentTutPage != 0) {
				if(GUI.Button(backButton, string.Empty, GUIStyle.none)) {
					currentTutPage = currentTutPage - 1;
				}
			}
			
		}

		// The firstTime check keeps the pause menu from drawing over the tutorial, which also sets
		// isPaused and timeScale to 0.
		if (isPaused && (Time.timeScale == 0) && !firstTime) {
			
			GUI.DrawTexture(new Rect(Screen.width/2 - txtPause.width/2, Screen.height/2 - txtPause.height/2, txtPause.width, txtPause.height), txtPause);
			achieveScript.showGUI = true;
			// The achievements panel is refreshed on every GUI pass while the menu is open.
			achieveScript.refresh();
			
			if(GUI.Button(new Rect(pauseResumeX, pauseResumeY, 42, 42), string.Empty, GUIStyle.none)) {
				audio.PlayOneShot(clickFX);
				Pause(false);
				achieveScript.showGUI = false;

			}
			
			if(GUI.Button(new Rect(pauseBackX, pauseBackY, 42, 42), string.Empty, GUIStyle.none)) {
				audio.PlayOneShot(clickFX);
				// Unpausing first restores timeScale to 1, so the Start scene does not load
				// frozen, and the player object is destroyed before the level change.
				Pause(false);
				Destroy(Player);
				achieveScript.showGUI = false;
				Application.LoadLevel("Start");

			}
			
			// The hover rects use the same 625-pixel y mirror as the tutorial buttons to swap in
			// the highlighted menu art.
			if (new Rect(pauseResumeX,625-pauseResumeY-50,50,50).Contains(Input.mousePosition))
			{
				GUI.DrawTexture(new Rect(Screen.width/2 - 405, Screen.height/2 - 292,811,584), txtPauseBack);
			}
			if (new Rect(pauseBackX,625-pauseBackY-50,50,50).Contains(Input.mousePosition))
			{
				GUI.DrawTexture(new Rect(Screen.width/2 - 405, Screen.height/2 - 292,811,584), txtPauseMain);
			}
		}
	}
}
