/*
 * Tracks twenty achievements whose progress is kept in PlayerPrefs under string keys, and mirrors
 * whether each is earned in a static bool. Start and refresh call loadAchievements, which works
 * out every flag again from the stored values and the inspector thresholds. They then call
 * setDescriptions, which turns the flags and values into one marked-up text for a FormattedLabel.
 * Gameplay code calls the public event methods; each updates its stored value and, when a flag
 * first changes from false to true, spawns the cheevoPop prefab with a message. OnGUI draws the
 * list in a window only while showGUI is set, and refreshes it on every window callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class Achievements : MonoBehaviour
{

	/// <summary>
	/// Prefab spawned at the origin for each newly earned achievement. It must carry an
	/// achievePopUp component, because its Cheevo text is set right after Instantiate.
	/// </summary>
	public GameObject cheevoPop;
	
	/// <summary>
	/// While true, OnGUI draws the achievement window. windowRect holds the window's position and
	/// size, and is reassigned from the GUI.Window result on each call.
	/// </summary>
	public bool showGUI;
	public Rect windowRect = new Rect(20, 20, 120, 50);
	/// <summary>
	/// Width handed to the FormattedLabel constructor each time setDescriptions rebuilds the label.
	/// </summary>
	public float labelWidth;
	
	/// <summary>
	/// setDescriptions reads this by index 0 through 19, one entry per achievement line in display
	/// order. It must hold at least twenty entries or the list indexer throws. Each value goes into
	/// the "[S n]" tag just before that line's progress figures.
	/// </summary>
	public List<int> Spacing = new List<int>();
	/// <summary>
	/// One of hexGreen or hexRed is copied into hexColor before each line: green when the
	/// achievement is earned, red otherwise. hexColor is scratch that is overwritten for every
	/// line.
	/// </summary>
	public string hexGreen;
	public string hexRed;
	private string hexColor;
	
	/// <summary>
	/// Descriptions is refilled on each setDescriptions call, compiledText is its concatenation,
	/// and achieveDisplay is built from that text and drawn by intoMyWindow.
	/// </summary>
	private List<string> Descriptions = new List<string>();
	private FormattedLabel achieveDisplay;
	private string compiledText;
	
	/// <summary>
	/// These static flags are shared by every instance. loadAchievements sets them from stored
	/// progress, and the event methods set them too. An event method shows a popup only while its
	/// flag is still false, so a popup appears once per false-to-true change. Int fields named
	/// "for..." are thresholds compared with &gt;=.
	/// </summary>
	public static bool goo;
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key never written, so a threshold of 0 or less is met
	/// with no progress at all.
	/// </summary>
	public int forGooCount;
	
	public static bool oneOfEachS;
	public static bool oneOfEachB;
	public static bool makeLarge;
	
	/// <summary>
	/// All three tiers are checked against the same "Stages Survived" value, each with its own
	/// threshold. The code never checks the tiers against each other, so their order comes only
	/// from the inspector values.
	/// </summary>
	public static bool SurviveBronze;
	public static bool SurviveSilver;
	public static bool SurviveGold;
	public int forSurviveBronze;
	public int forSurviveSilver;
	public int forSurviveGold;
	
	/// <summary>
	/// These three have no threshold. noHealth is earned from a nonzero "NoHP" key, NineLives from
	/// a best of nine lives, and doppelganger from any trapped evil scientist.
	/// </summary>
	public static bool noHealth;
	public static bool NineLives;
	public static bool doppelganger;
	
	public static bool ScoreBronze;
	public static bool ScoreSilver;
	public static bool ScoreGold;
	public int forScoreBronze;
	public int forScoreSilver;
	public int forScoreGold;
	
	/// <summary>
	/// dragDisplacementSingle compares the best single drag, "Max Drag", with forEnemyDrag.
	/// careerDragger compares the running float total, "Total Drag", with forCareerDrag.
	/// </summary>
	public static bool dragDisplacementSingle;
	public static bool careerDragger;
	public int forEnemyDrag;
	public int forCareerDrag;
	
	/// <summary>
	/// dontTazeMeBro uses the best "Single Taze" value and captiveAudience the best "Simul Taze"
	/// value, each against its own threshold.
	/// </summary>
	public static bool dontTazeMeBro;
	public static bool captiveAudience;
	public int forTazeBro;
	public int forCaptiveAudience;
	
	public static bool extraLivesSissies;
	
	public static bool whoNeedsCoreMechanics;
	
	/// <summary>
	/// Earned when the stored "Max Combined" best reaches forMeltingPot.
	/// </summary>
	public static bool meltingPot;
	public int forMeltingPot;
	
	
	
	
	
	
	// Use this for initialization
	void Start () {
		// Order matters here: setDescriptions colours each line from the static flags, so they
		// must be loaded first.
		loadAchievements();
		setDescriptions();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void setDescriptions()
	{
		// Both the text and the list are reset because refresh runs this again on every window
		// callback. Without the reset, the lines would pile up on each draw.
		compiledText = string.Empty;
		Descriptions.Clear();
		if(goo)	{ hexColor = hexGreen; }
		else { hexColor = hexRed; }
		// Each line is a colour tag, a title, a description, a spacing tag and then the progress
		// figures. Goo always shows the raw stored count, so with forGooCount 50 and 57 explosions
		// it reads 57/50.
		string tempDesc = "[c "+hexColor+"][FS 16]Goo Maker[FS 14] - Explode your subjects into a gooey mess: [FS 16][S "
				+Spacing[0]+"]"+PlayerPrefs.GetInt("Goo")+"/"+forGooCount+"\n";
		Descriptions.Add(tempDesc);
		
		int rabbit = PlayerPrefs.GetInt("Trapped Rabbit");
		int frill = PlayerPrefs.GetInt("Trapped Frill");
		int monkey = PlayerPrefs.GetInt("Trapped Monkey");
		int doubleFrillRabbit = PlayerPrefs.GetInt("Trapped FrillRabbit");
		int doubleRabbitMonkey = PlayerPrefs.GetInt("Trapped RabbitMonkey");
		int doubleMonkeyFrill = PlayerPrefs.GetInt("Trapped MonkeyFrill");
		int blob = PlayerPrefs.GetInt("Trapped Blob");
		int dragon = PlayerPrefs.GetInt("Trapped Dragon");
		int evilSci = PlayerPrefs.GetInt("Trapped EvilScientist");
		// Counts how many of the nine normal-size kinds have at least one capture, whatever the
		// amount. For example, rabbit 4, frill 1, dragon 2 and the rest 0 give 3, shown as 3/9.
		// The colour still comes from oneOfEachS.
		int count = 0;
		if(rabbit>=1) {count++;} if(frill>=1) {count++;} if(monkey>=1) {count++;} 
		if(doubleFrillRabbit>=1) {count++;} if(doubleRabbitMonkey>=1) {count++;} 
		if(doubleMonkeyFrill>=1) {count++;} if(blob>=1) {count++;} if(dragon>=1) {count++;} 
		if(evilSci>=1) {count++;}
		if(oneOfEachS) { hexColor = hexGreen;}
		else { hexColor = hexRed; }
		tempDesc = "[c "+hexColor+"][FS 16]Catch 'em All[FS 14] - Trap one of each normal size animal: [FS 16][S "
				+Spacing[1]+"]"+count+"/"+9+"\n";
		Descriptions.Add(tempDesc);
		
		// The same nine kinds are read again under keys ending in " Big" for the large-size line.
		rabbit = PlayerPrefs.GetInt("Trapped Rabbit Big");
		frill = PlayerPrefs.GetInt("Trapped Frill Big");
		monkey = PlayerPrefs.GetInt("Trapped Monkey Big");
		doubleFrillRabbit = PlayerPrefs.GetInt("Trapped FrillRabbit Big");
		doubleRabbitMonkey = PlayerPrefs.GetInt("Trapped RabbitMonkey Big");
		doubleMonkeyFrill = PlayerPrefs.GetInt("Trapped MonkeyFrill Big");
		blob = PlayerPrefs.GetInt("Trapped Blob Big");
		dragon = PlayerPrefs.GetInt("Trapped Dragon Big");
		evilSci = PlayerPrefs.GetInt("Trapped EvilScientist Big");
		count = 0;
		if(rabbit>=1) {count++;} if(frill>=1) {count++;} if(monkey>=1) {count++;} 
		if(doubleFrillRabbit>=1) {count++;} if(doubleRabbitMonkey>=1) {count++;} 
		if(doubleMonkeyFrill>=1) {count++;} if(blob>=1) {count++;} if(dragon>=1) {count++;} 
		if(evilSci>=1) {count++;}
		if(oneOfEachB) { hexColor = hexGreen;}
		else { hexColor = hexRed; }
		tempDesc = "[c "+hexColor+"][FS 16]Catch 'em All: Platinum Edition[FS 14] - Trap one of each large size animal: [FS 16][S "
				+Spacing[2]+"]"+count+"/"+9+"\n";
		Descriptions.Add(tempDesc);
		
		// Enlargicate has no stored count, so count is set to 1 or 0 from the flag, giving 1/1 or
		// 0/1.
		if(makeLarge)	{ hexColor = hexGreen; count = 1;}
		else { hexColor = hexRed; count = 0;}
		tempDesc = "[c "+hexColor+"][FS 16]Enlargicate[FS 14] - Make at least 1 large animal: [FS 16][S "
				+Spacing[3]+"]"+count+"/"+1+"\n";
		Descriptions.Add(tempDesc);
		
		// Once a tier is earned, the progress shown is pinned to its threshold; otherwise it is
		// the stored best. With forSurviveBronze 5, three stages read 3/5 in red, and eight stages
		// read 5/5 in green rather than 8/5.
		if(SurviveBronze) { hexColor = hexGreen; count = forSurviveBronze;}
		else { hexColor = hexRed; count = PlayerPrefs.GetInt("Stages Survived");}
		tempDesc = "[c "+hexColor+"][FS 16]Survival Bronze[FS 14] - Make it through some stages: [FS 16][S "
				+Spacing[4]+"]"+count+"/"+forSurviveBronze+"\n";
		Descriptions.Add(tempDesc);
		
		if(SurviveSilver) { hexColor = hexGreen; count = forSurviveSilver;}
		else { hexColor = hexRed; count = PlayerPrefs.GetInt("Stages Survived");}
		tempDesc = "[c "+hexColor+"][FS 16]Survival Silver[FS 14] - Make it through some more stages: [FS 16][S "
				+Spacing[5]+"]"+count+"/"+forSurviveSilver+"\n";
		Descriptions.Add(tempDesc);
		
		if(SurviveGold) { hexColor = hexGreen; count = forSurviveGold;}
		else { hexColor = hexRed; count = PlayerPrefs.GetInt("Stages Survived");}
		tempDesc = "[c "+hexColor+"][FS 16]Survival Gold[FS 14] - Make it through too many stages: [FS 16][S "
				+Spacing[6]+"]"+count+"/"+forSurviveGold+"\n";
		Descriptions.Add(tempDesc);
		
		// Achievements with no numeric progress print only their title and spacing tag, with no
		// "n/m" figures.
		if(noHealth) {hexColor=hexGreen;}
		else {hexColor=hexRed;}
		tempDesc = "[c "+hexColor+"][FS 16]Alternative Medicine?[FS 14] - Never pick up a health pack in a game [FS 16][S "
				+Spacing[7]+"]\n";
		Descriptions.Add(tempDesc);
		
		// Nine is a fixed target here, in loadAchievements and in setMaxLives; it is not an
		// inspector field.
		if(NineLives) { hexColor = hexGreen; count = 9;}
		else { hexColor = hexRed; count = PlayerPrefs.GetInt("Max Lives");}
		tempDesc = "[c "+hexColor+"][FS 16]Nine Lives[FS 14] - Have nine lives at one time. Meow? [FS 16][S "
				+Spacing[8]+"]"+count+"/"+9+"\n";
		Descriptions.Add(tempDesc);
		
		if(doppelganger) {hexColor=hexGreen;}
		else {hexColor=hexRed;}
		tempDesc = "[c "+hexColor+"][FS 16]Doppelganger[FS 14] - Find and trap evil you [FS 16][S "
				+Spacing[9]+"]\n";
		Descriptions.Add(tempDesc);
		
		// The score tiers follow the same pinned pattern as survival, and all three read "Max
		// Score".
		if(ScoreBronze) { hexColor = hexGreen; count = forScoreBronze;}
		else { hexColor = hexRed; count = PlayerPrefs.GetInt("Max Score");}
		tempDesc = "[c "+hexColor+"][FS 16]Score Bronze[FS 14] - Get some points: [FS 16][S "
				+Spacing[10]+"]"+count+"/"+forScoreBronze+"\n";
		Descriptions.Add(tempDesc);
		
		if(ScoreSilver) { hexColor = hexGreen; count = forScoreSilver;}
		else { hexColor = hexRed; count = PlayerPrefs.GetInt("Max Score");}
		tempDesc = "[c "+hexColor+"][FS 16]Score Silver[FS 14] - Get some more points: [FS 16][S "
				+Spacing[11]+"]"+count+"/"+forScoreSilver+"\n";
		Descriptions.Add(tempDesc);
		
		if(ScoreGold) { hexColor = hexGreen; count = forScoreGold;}
		else { hexColor = hexRed; count = PlayerPrefs.GetInt("Max Score");}
		tempDesc = "[c "+hexColor+"][FS 16]Score Gold[FS 14] - Woah that's a lot of points!: [FS 16][S "
				+Spacing[12]+"]"+count+"/"+forScoreGold+"\n";
		Descriptions.Add(tempDesc);
		
		if(dragDisplacementSingle) {hexColor=hexGreen; count = forEnemyDrag;}
		else {hexColor=hexRed; count = PlayerPrefs.GetInt("Max Drag");}
		tempDesc = "[c "+hexColor+"][FS 16]Animal Cruelty[FS 14] - Drag around an enemy with the tractor beam: [FS 16][S "
				+Spacing[13]+"]"+count+"/"+forEnemyDrag+"\n";
		Descriptions.Add(tempDesc);
		
		if(careerDragger) {hexColor=hexGreen; count = forCareerDrag;}
		else {hexColor=hexRed; count = (int)Mathf.Floor(PlayerPrefs.GetFloat("Total Drag"));}
		tempDesc = "[c "+hexColor+"][FS 16]Drag Queen[FS 14] - You're a career dragger!: [FS 16][S "
				+Spacing[14]+"]"+count+"/"+forCareerDrag+"\n";
		Descriptions.Add(tempDesc);
		
		if(dontTazeMeBro) {hexColor=hexGreen; count=forTazeBro;}
		else {hexColor=hexRed; count = PlayerPrefs.GetInt("Single Taze");}
		tempDesc = "[c "+hexColor+"][FS 16]Don't Taze Me Bro![FS 14] - Taze a single enemy multiple times: [FS 16][S "
				+Spacing[15]+"]"+count+"/"+forTazeBro+"\n";
		Descriptions.Add(tempDesc);
		
		if(captiveAudience) {hexColor=hexGreen; count = forCaptiveAudience;}
		else {hexColor=hexRed; count = PlayerPrefs.GetInt("Simul Taze");}
		tempDesc = "[c "+hexColor+"][FS 16]Captive Audience[FS 14] - Keep animals simulataneously stuneed: [FS 16][S "
				+Spacing[16]+"]"+count+"/"+forCaptiveAudience+"\n";
		Descriptions.Add(tempDesc);
		
		if(extraLivesSissies) {hexColor=hexGreen;}
		else {hexColor=hexRed;}
		tempDesc = "[c "+hexColor+"][FS 16]Extra Lives are for Sissies[FS 14] - Never pick up an extra life [FS 16][S "
				+Spacing[17]+"]\n";
		Descriptions.Add(tempDesc);
		
		if(whoNeedsCoreMechanics) {hexColor=hexGreen;}
		else {hexColor=hexRed;}
		tempDesc = "[c "+hexColor+"][FS 16]Who Needs Core Mechanics?[FS 14] - Never throw a DNA bomb for an entire stage"
				+"[FS 16][S "+Spacing[18]+"]\n";
		Descriptions.Add(tempDesc);
		
		if(meltingPot) {hexColor=hexGreen; count=forMeltingPot;}
		else {hexColor=hexRed; count = PlayerPrefs.GetInt("Max Combined");}
		tempDesc = "[c "+hexColor+"][FS 16]Melting Pot[FS 14] - Attempt combining many animals together: [FS 16][S "
				+Spacing[19]+"]"+count+"/"+forMeltingPot+"\n";
		Descriptions.Add(tempDesc);
		
		// Lines are joined in the order they were added, which is the order of the Spacing
		// indices.
		foreach(string s in Descriptions)
		{
			compiledText+=s;
		}
		// A new label is built on every call, using the labelWidth current at that moment.
		achieveDisplay = new FormattedLabel(labelWidth,compiledText);
	}
	
	void loadAchievements()
	{
		// count tallies how many of the twenty achievements are earned, for reporting at the end.
		// tempScore is reused for each stored value.
		int tempScore = 0;	int count = 0;
		tempScore = PlayerPrefs.GetInt("Goo");
		// Every flag is assigned in both branches, so after this method all flags match what
		// PlayerPrefs holds.
		if( tempScore >= forGooCount) { goo = true; count++;} else {goo = false;}
		int rabbit = PlayerPrefs.GetInt("Trapped Rabbit");
		int frill = PlayerPrefs.GetInt("Trapped Frill");
		int monkey = PlayerPrefs.GetInt("Trapped Monkey");
		int doubleFrillRabbit = PlayerPrefs.GetInt("Trapped FrillRabbit");
		int doubleRabbitMonkey = PlayerPrefs.GetInt("Trapped RabbitMonkey");
		int doubleMonkeyFrill = PlayerPrefs.GetInt("Trapped MonkeyFrill");
		int blob = PlayerPrefs.GetInt("Trapped Blob");
		int dragon = PlayerPrefs.GetInt("Trapped Dragon");
		int evilSci = PlayerPrefs.GetInt("Trapped EvilScientist");
		
		// All nine keys must be at least 1. This differs from setDescriptions, which only counts
		// the kinds caught.
		if(rabbit >= 1 && frill >= 1 && monkey >= 1 && doubleFrillRabbit >= 1 && doubleRabbitMonkey >= 1 && doubleMonkeyFrill >= 1
				&& blob >= 1 && dragon >= 1 && evilSci >= 1)
		{
			oneOfEachS = true;	count++;
		} else {oneOfEachS = false;}
		
		rabbit = PlayerPrefs.GetInt("Trapped Rabbit Big");
		frill = PlayerPrefs.GetInt("Trapped Frill Big");
		monkey = PlayerPrefs.GetInt("Trapped Monkey Big");
		doubleFrillRabbit = PlayerPrefs.GetInt("Trapped FrillRabbit Big");
		doubleRabbitMonkey = PlayerPrefs.GetInt("Trapped RabbitMonkey Big");
		doubleMonkeyFrill = PlayerPrefs.GetInt("Trapped MonkeyFrill Big");
		blob = PlayerPrefs.GetInt("Trapped Blob Big");
		dragon = PlayerPrefs.GetInt("Trapped Dragon Big");
		evilSci = PlayerPrefs.GetInt("Trapped EvilScientist Big");
		
		if(rabbit >= 1 && frill >= 1 && monkey >= 1 && doubleFrillRabbit >= 1 && doubleRabbitMonkey >= 1 && doubleMonkeyFrill >= 1
				&& blob >= 1 && dragon >= 1 && evilSci >= 1)
		{
			oneOfEachB = true;	count++;
		} else {oneOfEachB = false;}
		
		// Any nonzero value in a flag-style key counts as earned; the event methods write 1.
		tempScore = PlayerPrefs.GetInt("Make Large");
		if(tempScore == 0) { makeLarge = false;}
		else { makeLarge = true; count++;}
		
		tempScore = PlayerPrefs.GetInt("Stages Survived");
		// Each tier is tested on its own against the same value, so one stored value can earn
		// several tiers, and each adds to count.
		if(tempScore >= forSurviveBronze) {SurviveBronze = true; count++;}
		else {SurviveBronze = false;}
		if(tempScore >= forSurviveSilver) {SurviveSilver = true; count++;}
		else {SurviveSilver = false;}
		if(tempScore >= forSurviveGold) {SurviveGold = true; count++;}
		else {SurviveGold = false;}
		
		tempScore = PlayerPrefs.GetInt("NoHP");
		if(tempScore == 0) {noHealth = false;}
		else {noHealth = true; count++;}
		
		tempScore = PlayerPrefs.GetInt("Max Lives");
		if(tempScore >= 9) {NineLives = true; count++;}
		else {NineLives = false;}
		
		// An evil scientist of either size earns this. The keys were already read above but are
		// read again here.
		int rSci = PlayerPrefs.GetInt("Trapped EvilScientist");
		int rSciL = PlayerPrefs.GetInt("Trapped EvilScientist Big");
		if(rSci >= 1 || rSciL >= 1) {doppelganger = true; count++;}
		else {doppelganger = false;}
		
		tempScore = PlayerPrefs.GetInt("Max Score");
		if(tempScore >= forScoreBronze) {ScoreBronze = true; count++;}
		else {ScoreBronze = false;}
		if(tempScore >= forScoreSilver) {ScoreSilver = true; count++;}
		else {ScoreSilver = false;}
		if(tempScore >= forScoreGold) {ScoreGold = true; count++;}
		else {ScoreGold = false;}
		
		tempScore = PlayerPrefs.GetInt("Max Drag");
		if(tempScore >= forEnemyDrag) {dragDisplacementSingle = true; count++;}
		else {dragDisplacementSingle = false;}
		
		// Flooring against an integer threshold gives the same result as the unfloored compare in
		// addTotalDrag. For example, 49.9 floors to 49, which misses a threshold of 50 either way.
		tempScore = (int)Mathf.Floor(PlayerPrefs.GetFloat("Total Drag"));
		if(tempScore >= forCareerDrag) {careerDragger = true; count++;}
		else {careerDragger = false;}
		
		tempScore = PlayerPrefs.GetInt("Single Taze");
		if(tempScore >= forTazeBro) {dontTazeMeBro = true; count++;}
		else {dontTazeMeBro = false;}
		
		tempScore = PlayerPrefs.GetInt("Simul Taze");
		if(tempScore >= forCaptiveAudience) {captiveAudience = true; count++;}
		else {captiveAudience = false;}
		
		tempScore = PlayerPrefs.GetInt("NoLife");
		if(tempScore == 0) {extraLivesSissies = false;}
		else {extraLivesSissies = true; count++;}
		
		tempScore = PlayerPrefs.GetInt("NoBomb");
		if(tempScore == 0) {whoNeedsCoreMechanics = false;}
		else {whoNeedsCoreMechanics = true; count++;}
		
		tempScore = PlayerPrefs.GetInt("Max Combined");
		if(tempScore >= forMeltingPot) {meltingPot = true; count++;}
		else {meltingPot = false;}
		
		// The scene must contain a GameObject named "KongregateAPI" carrying that component,
		// because the Find result is used straight away. The earned count and the stored best
		// score are submitted only when IsKongregate is true. Since refresh calls this method,
		// each refresh submits again.
		KongregateAPI kong = GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>();
		if(kong.IsKongregate) //attempt to log achievement completions if Kong's been loaded
		{
			kong.submitAchievementCount(count);
			tempScore = PlayerPrefs.GetInt("Max Score");
			kong.submitHighScore(tempScore);
		}
	}
	
	public void gooExplosion()
	{
		// The stored count rises on every call, even after the achievement is earned. The popup
		// shows only on the call that first reaches the threshold while goo is false.
		int tempScore = PlayerPrefs.GetInt("Goo");
		tempScore++;
		PlayerPrefs.SetInt("Goo",tempScore);
		if(goo == false && tempScore >= forGooCount)
		{
			GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
			achievePopUp popp = popUp.GetComponent<achievePopUp>();
			popp.Cheevo = "Achieved: \n Goo Maker!";
			goo = true;
		}
		// Logs the new total after each explosion.
		Debug.Log(tempScore);
	}
	public void addCapture(string captured)
	{
		// captured is used as the PlayerPrefs key as it stands. Only the exact "Trapped ..." names
		// read below affect Catch 'em All, its Platinum Edition or Doppelganger; any other key is
		// just counted.
		int tempScore = PlayerPrefs.GetInt(captured);
		tempScore++;
		PlayerPrefs.SetInt(captured,tempScore);
		
		// Each of the three checks is skipped once its flag is true, and they are not exclusive. A
		// capture that completes the normal-size set with an evil scientist can raise both Catch
		// 'em All and Doppelganger in one call.
		if(oneOfEachS == false) //check for all one of each small captured
		{
			int rabbit = PlayerPrefs.GetInt("Trapped Rabbit");
			int frill = PlayerPrefs.GetInt("Trapped Frill");
			int monkey = PlayerPrefs.GetInt("Trapped Monkey");
			int doubleFrillRabbit = PlayerPrefs.GetInt("Trapped FrillRabbit");
			int doubleRabbitMonkey = PlayerPrefs.GetInt("Trapped RabbitMonkey");
			int doubleMonkeyFrill = PlayerPrefs.GetInt("Trapped MonkeyFrill");
			int blob = PlayerPrefs.GetInt("Trapped Blob");
			int dragon = PlayerPrefs.GetInt("Trapped Dragon");
			int evilSci = PlayerPrefs.GetInt("Trapped EvilScientist");
			
			if(rabbit >= 1 && frill >= 1 && monkey >= 1 && doubleFrillRabbit >= 1 && doubleRabbitMonkey >= 1 && doubleMonkeyFrill >= 1
					&& blob >= 1 && dragon >= 1 && evilSci >= 1)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved: \n Catch 'em All!";
				oneOfEachS = true;
			}
		}
		
		if(oneOfEachB == false) //check for all one of each large captured
		{
			int rabbit = PlayerPrefs.GetInt("Trapped Rabbit Big");
			int frill = PlayerPrefs.GetInt("Trapped Frill Big");
			int monkey = PlayerPrefs.GetInt("Trapped Monkey Big");
			int doubleFrillRabbit = PlayerPrefs.GetInt("Trapped FrillRabbit Big");
			int doubleRabbitMonkey = PlayerPrefs.GetInt("Trapped RabbitMonkey Big");
			int doubleMonkeyFrill = PlayerPrefs.GetInt("Trapped MonkeyFrill Big");
			int blob = PlayerPrefs.GetInt("Trapped Blob Big");
			int dragon = PlayerPrefs.GetInt("Trapped Dragon Big");
			int evilSci = PlayerPrefs.GetInt("Trapped EvilScientist Big");
			
			if(rabbit >= 1 && frill >= 1 && monkey >= 1 && doubleFrillRabbit >= 1 && doubleRabbitMonkey >= 1 && doubleMonkeyFrill >= 1
					&& blob >= 1 && dragon >= 1 && evilSci >= 1)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Catch 'em All: Platinum Edition!";
				oneOfEachB = true;
			}
		}
		
		if(doppelganger == false)	//check for doppel
		{
			int rSci = PlayerPrefs.GetInt("Trapped EvilScientist");
			int rSciL = PlayerPrefs.GetInt("Trapped EvilScientist Big");
			if(rSci >= 1 || rSciL >= 1) 
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved: \n Doppelganger!";
				doppelganger = true;
			}
		}
		
	}
	public void madeLarge()
	{
		// Only the first call writes the key and shows the popup; later calls do nothing.
		if(makeLarge == false)
		{
			PlayerPrefs.SetInt("Make Large",1);
			GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
			achievePopUp popp = popUp.GetComponent<achievePopUp>();
			popp.Cheevo = "Achieved:\n Enlargicate!";
			makeLarge = true;
		}
	}
	public void setMaxStages(int currentStage)
	{
		// Only a new best is stored; a stage at or below the stored value does nothing, including
		// showing no popups. Tiers are compared with currentStage, so one jump can earn several.
		// With a stored 2, thresholds 3/6/10 and a call with 7, Bronze then Silver pop up and Gold
		// stays unearned.
		int tempScore = PlayerPrefs.GetInt("Stages Survived");
		if(currentStage > tempScore)
		{
			PlayerPrefs.SetInt("Stages Survived",currentStage);
			if(SurviveBronze == false && currentStage >= forSurviveBronze)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Survival Bronze!";
				SurviveBronze = true;
			}
			if(SurviveSilver == false && currentStage >= forSurviveSilver)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Survival Silver!";
				SurviveSilver = true;
			}
			if(SurviveGold == false && currentStage >= forSurviveGold)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Survival Gold!";
				SurviveGold = true;
			}
		}
	}
	
	///Start of new achievements, can make use of above stuff too
	public void checkNoHealth(int hpCount)
	{
		// Earned only when the caller passes exactly 0. The flag is stored as 1 under "NoHP",
		// which loadAchievements reads as earned.
		if(noHealth == false && hpCount == 0)
		{
			PlayerPrefs.SetInt("NoHP",1);
			GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
			achievePopUp popp = popUp.GetComponent<achievePopUp>();
			popp.Cheevo = "Achieved:\n Alternative Medicine?!";
			noHealth = true;
		}
	}
	public void setMaxLives(int currentLives)
	{
		// Same new-best pattern, with the fixed nine-life target.
		int tempScore = PlayerPrefs.GetInt("Max Lives");
		if(currentLives > tempScore)
		{
			PlayerPrefs.SetInt("Max Lives",currentLives);
			if(NineLives == false && currentLives >= 9)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Nine Lives!";
				NineLives = true;
			}
		}
	}
	public void setMaxScore(int currentScore)
	{
		// Same new-best pattern as setMaxStages, across the three score tiers.
		int tempScore = PlayerPrefs.GetInt("Max Score");
		if(currentScore > tempScore)
		{
			PlayerPrefs.SetInt("Max Score",currentScore);
			if(ScoreBronze == false && currentScore >= forScoreBronze)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved: \n Score Bronze";
				ScoreBronze = true;
			}
			if(ScoreSilver == false && currentScore >= forScoreSilver)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Score Silver";
				ScoreSilver = true;
			}
			if(ScoreGold == false && currentScore >= forScoreGold)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Score Gold";
				ScoreGold = true;
			}
		}
	}
	public void setMaxDrag(int currentDrag)
	{
		// Keeps the best single drag as an int. The popup can fire only on a call that sets a new
		// best.
		int tempScore = PlayerPrefs.GetInt("Max Drag");
		if(currentDrag > tempScore)
		{
			PlayerPrefs.SetInt("Max Drag",currentDrag);
			if(dragDisplacementSingle == false && currentDrag >= forEnemyDrag)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Animal Cruelty!";
				dragDisplacementSingle = true;
			}
		}
	}
	public void addTotalDrag(float dragAmt)
	{
		// Unlike the set methods, this adds dragAmt on every call. The int threshold is converted
		// to float for the comparison.
		float tempScore = PlayerPrefs.GetFloat("Total Drag");
		tempScore += dragAmt;
		PlayerPrefs.SetFloat("Total Drag",tempScore);
		if(careerDragger == false && tempScore >= forCareerDrag)
		{
			GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
			achievePopUp popp = popUp.GetComponent<achievePopUp>();
			popp.Cheevo = "Achieved:\n Drag Queen!";
			careerDragger = true;
		}
	}
	public void refresh()
	{
		// Reloads the flags before rebuilding the text, so colours and figures reflect current
		// PlayerPrefs.
		loadAchievements();
		setDescriptions();
	}
	public void setMaxStun(int currentStun)
	{
		// Same new-best pattern for the best stun count on a single enemy.
		int tempScore = PlayerPrefs.GetInt("Single Taze");
		if(currentStun > tempScore)
		{
			PlayerPrefs.SetInt("Single Taze", currentStun);
			if(dontTazeMeBro == false && currentStun >= forTazeBro)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Don't Taze Me Bro!";
				dontTazeMeBro = true;
			}
		}
	}
	public void setSimulStun(int currentSStun)
	{
		// Same new-best pattern for the most enemies stunned at once.
		int tempScore = PlayerPrefs.GetInt("Simul Taze");
		if(currentSStun > tempScore)
		{
			PlayerPrefs.SetInt("Simul Taze", currentSStun);
			if(captiveAudience == false && currentSStun >= forCaptiveAudience)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Captive Audience!";
				captiveAudience = true;
			}
		}
	}
	public void checkNoLife(int lifeCount)
	{
		// Same rule as checkNoHealth: only an exact 0 earns it, stored as 1 under "NoLife".
		if(extraLivesSissies == false && lifeCount == 0)
		{
			PlayerPrefs.SetInt("NoLife",1);
			GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
			achievePopUp popp = popUp.GetComponent<achievePopUp>();
			popp.Cheevo = "Achieved:\n Extra Lives are for Sissies";
			extraLivesSissies = true;
		}
	}
	public void checkNoBomb(int bombCount)
	{
		// Only an exact 0 earns it, stored as 1 under "NoBomb".
		if(whoNeedsCoreMechanics == false && bombCount == 0)
		{
			PlayerPrefs.SetInt("NoBomb", 1);
			GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
			achievePopUp popp = popUp.GetComponent<achievePopUp>();
			popp.Cheevo = "Achieved:\n Who Needs Core Mechanics?";
			whoNeedsCoreMechanics = true;
		}
	}
	public void setMaxCombine(int currentCombine)
	{
		// Same new-best pattern for the largest combination attempted.
		int tempScore = PlayerPrefs.GetInt("Max Combined");
		if(currentCombine > tempScore)
		{
			PlayerPrefs.SetInt("Max Combined",currentCombine);
			if(meltingPot == false && currentCombine >= forMeltingPot)
			{
				GameObject popUp = (GameObject)Instantiate(cheevoPop, new Vector3(0,0,0), Quaternion.identity);
				achievePopUp popp = popUp.GetComponent<achievePopUp>();
				popp.Cheevo = "Achieved:\n Melting Pot";
				meltingPot = true;
			}
		}
	}
	
	void OnGUI()
	{
		// Sets GUI.depth to 0 before drawing the window.
		GUI.depth = 0;
		// Window id 0 has an empty title and uses GUIStyle.none, so no window background style is
		// drawn. The returned rect is stored back into windowRect.
		if(showGUI) { windowRect = GUI.Window( 0, windowRect, intoMyWindow, string.Empty,GUIStyle.none); }
	}
	
	void intoMyWindow(int windowID )
	{
		// Each callback re-reads all stored values, rebuilds the text and label, and in a
		// Kongregate session submits again, all before drawing. This is also why achieveDisplay is
		// set by the time draw runs.
		refresh();
		achieveDisplay.draw();
	}
}
