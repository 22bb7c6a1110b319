/*
 * Shows the end-of-run results screen. Per-creature point totals are worked out from
 * DrController's static trap counters, and OnGUI draws a block for each creature kind trapped at
 * least once, plus the overall score. A restart button reloads the Start scene, and an
 * achievements button sets showAchievements, which switches OnGUI to the Achievements panel with a
 * back button. Hover highlights compare Input.mousePosition, whose y runs up from the bottom, with
 * rects mirrored from the GUI button rects within a 625-pixel height.
 */
using UnityEngine;

public class Results : MonoBehaviour {

	public GUISkin DrDNA;
	public GUISkin DrDNA2;
	public GUISkin DrDNA3;

	public AudioClip clickFX;
	
	public Texture monkeyResults;
	public Texture rabbitResults;
	public Texture frillResults;
	public Texture blobResults;
	public Texture drResults;
	
	public Texture dragonResults;
	
	public Texture frillRabbitResults;
	public Texture rabbitMonkeyResults;
	public Texture monkeyFrillResults;
	
	private Achievements achieveScript;
	public bool showAchievements = false;
	
	public Texture screenBase;
	public Texture buttonAchieve;
	public Texture buttonRestart;
	
	public Texture actualAchievePage;
	public Texture actualAchievePageBack;
	
	public float backButtonX;
	public float backButtonY;

	/// <summary>
	/// These initializers run once, when the component is created, so counts changed afterwards do
	/// not show here. Each total is the small count times the small rate plus the big count times
	/// the big rate: 3 small and 1 big rabbit give 3*10 + 1*25 = 55.
	/// </summary>
	private string rabbitFinal = DrController.trappedRabbit.ToString();
	private int rabbitTotal = (DrController.trappedRabbit * 10) + (DrController.trappedRabbitBig * 25);
	private string rabbitFinalBig = DrController.trappedRabbitBig.ToString();
	private string monkeyFinal = DrController.trappedMonkey.ToString();
	private int monkeyTotal = (DrController.trappedMonkey * 30) + (DrController.trappedMonkeyBig * 75);
	private string monkeyFinalBig = DrController.trappedMonkeyBig.ToString();
	private string frillFinal = DrController.trappedFrill.ToString();
	private int frillTotal = (DrController.trappedFrill * 20) + (DrController.trappedFrillBig * 50);
	private string frillFinalBig = DrController.trappedFrillBig.ToString();
	
	private string frillRabbitFinal = DrController.trappedFrillRabbit.ToString();
	/// <summary>
	/// The mixed and special creatures follow the same pattern, and in every pair the big rate is
	/// 2.5 times the small one.
	/// </summary>
	private int frillRabbitTotal = (DrController.trappedFrillRabbit * 60) + (DrController.trappedFrillRabbitBig * 150);
	private string frillRabbitFinalBig = DrController.trappedFrillRabbitBig.ToString();
	private string rabbitMonkeyFinal = DrController.trappedRabbitMonkey.ToString();
	private int rabbitMonkeyTotal = (DrController.trappedRabbitMonkey * 80) + (DrController.trappedRabbitMonkeyBig * 200);
	private string rabbitMonkeyFinalBig = DrController.trappedRabbitMonkeyBig.ToString();
	private string monkeyFrillFinal = DrController.trappedMonkeyFrill.ToString();
	private int monkeyFrillTotal = (DrController.trappedMonkeyFrill * 100) + (DrController.trappedMonkeyFrillBig * 250);
	private string monkeyFrillFinalBig = DrController.trappedMonkeyFrillBig.ToString();
	
	private string dragonFinal = DrController.trappedDragon.ToString();
	private int dragonTotal = (DrController.trappedDragon * 320) + (DrController.trappedDragonBig * 800);
	private string dragonFinalBig = DrController.trappedDragonBig.ToString();
	
	private string blobFinal = DrController.trappedBlob.ToString();
	private int blobTotal = (DrController.trappedBlob * 280) + (DrController.trappedBlobBig * 700);
	private string blobFinalBig = DrController.trappedBlobBig.ToString();
	
	private string evilScientistFinal = DrController.trappedEvilScientist.ToString();
	private int evilScientistTotal = (DrController.trappedEvilScientist * 360) + (DrController.trappedEvilScientistBig * 900);
	private string evilScientistFinalBig = DrController.trappedEvilScientistBig.ToString();


	// Use this for initialization
	void Start () {
		// Removes the object tagged Player when this screen starts.
		Destroy(GameObject.FindWithTag("Player"));
		achieveScript = Camera.mainCamera.GetComponent<Achievements>();
	}
	
	// Update is called once per frame
	void Update () {
		// The cursor is forced visible every frame, since Reticule hides it during play.
		if (!Screen.showCursor) Screen.showCursor = true;
	}
	
	void OnGUI () {
		if (!showAchievements) {
		
			GUI.skin = DrDNA2;
			
			
			
			// These match the clickable buttons below, expressed in mouse coordinates: the
			// achievements button at GUI y 450 with height 150 maps to 625 - 450 - 150 = 25, and
			// restart at y 540 with height 80 maps to 5.
			Rect achieveButton = new Rect(800,25,170,150);
			Rect restartButton = new Rect(75,5,80,80);
			// Only one backdrop is drawn per pass: the achievements highlight wins over the
			// restart highlight, and the plain base shows when neither is hovered.
			if (achieveButton.Contains(Input.mousePosition))
			{
				GUI.Label(new Rect(0,-3,screenBase.width,screenBase.height),buttonAchieve, GUIStyle.none);
			} else if (restartButton.Contains(Input.mousePosition))
			{
				GUI.Label(new Rect(0,-3,screenBase.width,screenBase.height),buttonRestart, GUIStyle.none);
			} else {
				GUI.Label(new Rect(0,-3,screenBase.width,screenBase.height),screenBase, GUIStyle.none);		
			}
			
			// Each block is drawn only if at least one small or big creature of that kind was
			// trapped, and its labels show the per-kind rates beside the counts.
			if (DrController.trappedRabbit >= 1 || DrController.trappedRabbitBig >= 1) {
				GUI.Label(new Rect(100,60,200,98),rabbitResults);
				GUI.Label(new Rect(185,79,200,118),"Rabbit");
				GUI.Label(new Rect(173,94,200,118),"Sm 10x "+rabbitFinal);
				GUI.Label(new Rect(173,109,200,118),"Lg 25x "+rabbitFinalBig);
				GUI.Label(new Rect(173,124,200,118),"Total "+ rabbitTotal);
			}
			if (DrController.trappedMonkey >= 1 || DrController.trappedMonkeyBig >= 1) {
				GUI.Label(new Rect(400,60,200,98),monkeyResults);
				GUI.Label(new Rect(485,79,200,118),"Monkey");
				GUI.Label(new Rect(473,94,200,118),"Sm 30x "+monkeyFinal);
				GUI.Label(new Rect(473,109,200,118),"Lg 75x "+monkeyFinalBig);
				GUI.Label(new Rect(473,124,200,118),"Total "+ monkeyTotal);
			}
			if (DrController.trappedFrill >= 1 || DrController.trappedFrillBig >= 1) {
				GUI.Label(new Rect(700,60,200,98),frillResults);
				GUI.Label(new Rect(775,79,200,118),"Lizard");
				GUI.Label(new Rect(770,94,200,118),"Sm 20x "+frillFinal);
				GUI.Label(new Rect(770,109,200,118),"Lg 50x "+frillFinalBig);
				GUI.Label(new Rect(770,124,200,118),"Total "+ frillTotal);
			}
			
			if (DrController.trappedFrillRabbit >= 1 || DrController.trappedFrillRabbitBig >= 1) {
				GUI.Label(new Rect(700,180,200,98),frillRabbitResults);
				GUI.Label(new Rect(770,199,200,118),"Lizard-Rabbit");
				GUI.Label(new Rect(770,214,200,118),"Sm 60x "+frillRabbitFinal);
				GUI.Label(new Rect(770,229,200,118),"Lg 150x "+frillRabbitFinalBig);
				GUI.Label(new Rect(770,244,200,118),"Total "+ frillRabbitTotal);
			}
			if (DrController.trappedRabbitMonkey >= 1 || DrController.trappedRabbitMonkeyBig >= 1) {
				GUI.Label(new Rect(100,180,200,98),rabbitMonkeyResults);
				GUI.Label(new Rect(173,199,200,118),"Rabbit-Monkey");
				GUI.Label(new Rect(173,214,200,118),"Sm 80x "+rabbitMonkeyFinal);
				GUI.Label(new Rect(173,229,200,118),"Lg 200x "+rabbitMonkeyFinalBig);
				GUI.Label(new Rect(173,244,200,118),"Total "+ rabbitMonkeyTotal);
			}
			if (DrController.trappedMonkeyFrill >= 1 || DrController.trappedMonkeyFrillBig >= 1) {
				GUI.Label(new Rect(400,180,200,98),monkeyFrillResults);
				GUI.Label(new Rect(473,199,200,118),"Monkey-Lizard");
				GUI.Label(new Rect(473,214,200,118),"Sm 100x "+monkeyFrillFinal);
				GUI.Label(new Rect(473,229,200,118),"Lg 250x "+monkeyFrillFinalBig);
				GUI.Label(new Rect(473,244,200,118),"Total "+ monkeyFrillTotal);
			}
			
			if (DrController.trappedBlob >= 1 || DrController.trappedBlobBig >= 1) {
				GUI.Label(new Rect(100,300,200,98),blobResults);
				GUI.Label(new Rect(190,319,200,118),"Blob");
				GUI.Label(new Rect(173,335,200,118),"Sm 280x "+blobFinal);
				GUI.Label(new Rect(173,350,200,118),"Lg 700x "+blobFinalBig);
				GUI.Label(new Rect(173,365,200,118),"Total "+ blobTotal);
			}
			if (DrController.trappedDragon >= 1 || DrController.trappedDragonBig >= 1) {
				GUI.Label(new Rect(400,300,200,98),dragonResults);
				GUI.Label(new Rect(490,319,200,118),"Dragon");
				GUI.Label(new Rect(473,335,200,118),"Sm 320x "+dragonFinal);
				GUI.Label(new Rect(473,350,200,118),"Lg 800x "+dragonFinalBig);
				GUI.Label(new Rect(473,365,200,118),"Total "+ dragonTotal);
			}
			if (DrController.trappedEvilScientist >= 1 || DrController.trappedEvilScientistBig >= 1) {
				GUI.Label(new Rect(700,300,200,98),drResults);
				GUI.Label(new Rect(775,319,200,118),"Evil Doctor");
				GUI.Label(new Rect(770,335,200,118),"Sm 360x "+evilScientistFinal);
				GUI.Label(new Rect(770,350,200,118),"Lg 900x "+evilScientistFinalBig);
				GUI.Label(new Rect(770,365,200,118),"Total "+ evilScientistTotal);
			}
			
			GUI.skin = DrDNA3;
			
			
			// The overall total comes from DrController.Score, not from the per-kind totals above.
			GUI.Label(new Rect(425,425,500,500), "Total: "+DrController.Score);
			
			// Restart starts the click sound on this object and then loads the Start scene.
			if(GUI.Button(new Rect(75,540,80,80), string.Empty))
			{
				audio.PlayOneShot(clickFX);
				Application.LoadLevel("Start");
			}
			// Opening achievements sets showAchievements, which sends this method to the else
			// branch on the next pass, and tells Achievements to show and refresh its panel.
			if(GUI.Button(new Rect(800,450,170,150), string.Empty))
			{
				audio.PlayOneShot(clickFX);
				showAchievements = true;
				achieveScript.showGUI = true;
				achieveScript.refresh();
			}
		} else {
			// The base art stays behind the centred 811 by 584 achievements page.
			GUI.Label(new Rect(0,-3,screenBase.width,screenBase.height),screenBase, GUIStyle.none);
			
			GUI.DrawTexture(new Rect(Screen.width/2 - 405, Screen.height/2 - 292,811,584), actualAchievePage);
			// Back hides the Achievements panel and returns to the results view.
			if(GUI.Button(new Rect (backButtonX,backButtonY,50,50), string.Empty, GUIStyle.none))
			{
				audio.PlayOneShot(clickFX);
				achieveScript.showGUI = false;
				showAchievements = false;
			}
			
			// This uses the same 625-pixel mirror: a backButtonY of 500 becomes 625 - 500 - 50 =
			// 75 in mouse coordinates, and hovering swaps in the highlighted page.
			if (new Rect (backButtonX,625-backButtonY-50,50,50).Contains(Input.mousePosition))
			{
				GUI.DrawTexture(new Rect(Screen.width/2 - 405, Screen.height/2 - 292,811,584), actualAchievePageBack);
			}
		
		}
	}
}
