/*
 * Runs one timed multiple-choice test screen whose state lives mostly in the static fields of
 * pubvar. Start zeroes this test's counters, asks myPubvar.GenItems for an item and, when one
 * exists, X3test turns the option ids in pubvar.myoptions into text, records them in pubvar.mypick
 * and plays the target's clip. OnGUI draws the screen on each GUI event and sends a click or a 1–4
 * key to modifyoxs, which scores the choice against myoptions[0] and then loads the next item or
 * ends the test. Update ends the test when the timer runs out, and pubvar.xEnd stops either path
 * from ending it twice.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class t3SceneCode : MonoBehaviour {
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D t3Icon;
	public Texture2D btn2Texture;
	public GUISkin testGUIskin;
	public string stringOfKeyin;
	public Texture2D btnTexture;
	
	pubvar myPubvar = new pubvar();
	
	HHFtimer myTimer = new HHFtimer();
	
	string xy1, xy2;
	
	int testnum =3;
	/// <summary>
	/// Offset of this test's rows in the pubvar.mypick record arrays, computed from the static
	/// pubvar.mypicknum when the component is built; with mypicknum 3 it is (3-1)*2 = 4, so item 0
	/// is stored at index 4.
	/// </summary>
	int xitembase = (pubvar.mypicknum-1) * 2;
	
	GUIStyle guiStyle = new GUIStyle(); //create a new variable
	GUIStyle guiStyle2 = new GUIStyle(); //create a new variable
	GUIStyle guiStyle3 = new GUIStyle(); //create a new variable
					
	// Use this for initialization
	void Start () 
	{
		// Get screen width
		pubvar.myScreenW = Screen.width; 
		myPubvar.AdjScale();   // adjust UI
		// check XMode
		if (pubvar.xmode == 2) {
			pubvar.PreventRemoteControl(); 
		}         
		
		// Reset before GenItems so the first item's record index is exactly xitembase.
		pubvar.xitem = 0;
		
		// Row 0 counts right answers and row 1 wrong ones (see modifyoxs); only column testnum is
		// cleared, so other tests' tallies stay as they are.
		pubvar.oxs[0, testnum] = 0;
		pubvar.oxs[1, testnum] = 0;
		pubvar.oxs[2, testnum] = 0;
		pubvar.xEnd            = false;
		
		// X3test reads myoptions[0] to myoptions[5], so it runs only when GenItems reports an
		// item.
		if (myPubvar.GenItems(false, testnum))
			X3test();

		pubvar.timeRemaining = pubvar.timeLimit[testnum]; 
		pubvar.MyMsgBox = true;
	}
	
	void OnApplicationQuit() 
	{
		Application.CancelQuit();      // Prevent Exit Game by Pressing Esc key.
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Testing xEnd first means EndofTestX runs once, whether time ran out here or modifyoxs
		// ran out of items.
		if ( !pubvar.xEnd && myTimer.TestXOver()) 
		{
			pubvar.xEnd = true; 
			myPubvar.EndofTestX(testnum);
		} 
	}
	
	void Awake()
	{
		
	}
	
	void OnGUI(){
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint); 
		
		GUI.skin = testGUIskin;

	   	GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, pubvar.baseH), p2Texture);
		GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60, 60), specIcon);
	  	
		guiStyle.richText = true;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24; //change the font size
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW + 250, 55, 600, 40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
		
		GUI.DrawTexture(new Rect(300 + pubvar.deltaW, 105, 40, 40), t3Icon);
		guiStyle.fontSize = 36; //change the font size
		guiStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(350 + pubvar.deltaW, 105, 550, 40), pubvar.testTitles[testnum], guiStyle);
		
		guiStyle.fontSize = 32;
		
		//-keyin by pressing left button
		Event e = Event.current;
		// Click Square button to play question. 
		if (GUI.Button(new Rect(100 + pubvar.deltaW, 202, 300, 80), btnTexture) || 
			e.type == EventType.KeyDown && e.keyCode == KeyCode.F10 )
		{
			// Slot 0 is the target; every press starts another coroutine with its own AudioSource,
			// so quick repeated presses overlap.
			StartCoroutine(PlaySingleSound(0));
		} 
		
		guiStyle.alignment = TextAnchor.UpperLeft;
		guiStyle.normal.textColor = pubvar.mycolor2;
		GUI.Label(new Rect(40 + pubvar.deltaW, 160, pubvar.baseW - 200, 36), "Question:", guiStyle);
		
		guiStyle.normal.textColor = pubvar.mycolor6;
		// The small buttons beside option rows 1–4 pass that row number to ResetAllmyWin.
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW -100, 300, 60, 40), btn2Texture, testGUIskin.customStyles[1])) 
		{
			myPubvar.ResetAllmyWin(1);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW -100, 345, 60, 40), btn2Texture, testGUIskin.customStyles[1])) 
		{
			myPubvar.ResetAllmyWin(2);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW -100, 390, 60, 40), btn2Texture, testGUIskin.customStyles[1])) 
		{
			myPubvar.ResetAllmyWin(3);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW -100, 435, 60, 40), btn2Texture, testGUIskin.customStyles[1])) 
		{
			myPubvar.ResetAllmyWin(4);
		}


		guiStyle.fontSize = 36;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(35 + pubvar.deltaW, 300, 65, 40), "1.", guiStyle);
		// A click on the option or its number key on the top row or keypad both choose option 1;
		// the xEnd check drops answers once the test is over.
		if (GUI.Button(new Rect(65 + pubvar.deltaW, 300, pubvar.baseW - 170, 40), pubvar.xoopt1, testGUIskin.customStyles[1]) ||
			e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha1 ||  e.keyCode == KeyCode.Keypad1))   
		{
			if (!pubvar.xEnd)
				modifyoxs(testnum, 1, pubvar.xoopt1);
		}
		GUI.Label(new Rect(35 + pubvar.deltaW, 345, 65, 40), "2.", guiStyle);
		if (GUI.Button(new Rect(65 + pubvar.deltaW, 345, pubvar.baseW - 170, 40), pubvar.xoopt2, testGUIskin.customStyles[1]) ||
			e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha2 ||  e.keyCode == KeyCode.Keypad2))   
		{
			if (!pubvar.xEnd)
				modifyoxs(testnum, 2, pubvar.xoopt2);
		}
		GUI.Label(new Rect(35 + pubvar.deltaW, 390, 65, 40), "3.", guiStyle);
		if (GUI.Button(new Rect(65 + pubvar.deltaW, 390, pubvar.baseW - 170, 40), pubvar.xoopt3, testGUIskin.customStyles[1]) ||
			e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha3 ||  e.keyCode == KeyCode.Keypad3))   
		{
			if (!pubvar.xEnd)
				modifyoxs(testnum, 3, pubvar.xoopt3);
		}
		GUI.Label(new Rect(35 + pubvar.deltaW, 435, 65, 40), "4.", guiStyle);
		if (GUI.Button(new Rect(65 + pubvar.deltaW, 435, pubvar.baseW - 170, 40), pubvar.xoopt4, testGUIskin.customStyles[1]) ||
			e.type == EventType.KeyDown && (e.keyCode == KeyCode.Alpha4 ||  e.keyCode == KeyCode.Keypad4))   
		{
			if (!pubvar.xEnd)
				modifyoxs(testnum, 4, pubvar.xoopt4);
		}
		
		guiStyle.fontSize = 32;
		GUI.Label(new Rect(730 + pubvar.deltaW, 160, 250, 32), pubvar.StrTable[1] + myTimer.timeStr(pubvar.timeRemaining), guiStyle);
		myPubvar.showRightWrong(600, 500, testnum, guiStyle);
                
        /*----  Next Button  ----*/
		guiStyle2 = GUI.skin.button; //button
		// GUIStyle is a class, so guiStyle2 now shares the skin's button style and these settings
		// change testGUIskin's button style too.
		guiStyle2.fontSize = 32; //change the font size
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		xy2 = myPubvar.CngBtnTxt(testnum);	
		// The first click while the test runs raises the yes/no flag; JmpNxtTstScn is called on
		// every click either way.
		if (GUI.Button(new Rect(208 + pubvar.deltaW, 625, 200, 50), xy2, guiStyle2)) {
			if (!pubvar.xEnd && !pubvar.MyYNdiag) {
				pubvar.MyYNdiag = true;
			}
			myPubvar.JmpNxtTstScn(testnum, guiStyle2);
		}   
		
		// The dialog is redrawn on each OnGUI pass while the flag is set and the test is still
		// running.
		if (!pubvar.xEnd && pubvar.MyYNdiag) {
			pubvar.myMsg = pubvar.StrTable[155];
			myPubvar.myDrawYNWin();
		} 
		
		if (pubvar.MyYesBtn) {
			myPubvar.JmpNxtTstScn(testnum, guiStyle2);
		}       
		
		pubvar.LowTitle2(guiStyle);
	}
	
	/// <summary>
	/// Takes the prompt from engword of myoptions[0] and the four option texts from chnword of ids
	/// myoptions[1..4], then stores ids and texts at index xitem + xitembase, the same index
	/// modifyoxs later fills with the answer; myoptions[5] goes to tx.
	/// </summary>
	void X3test(){
		pubvar.xtarget = pubvar.mydic.engword[pubvar.myoptions[0]];

		pubvar.xoopt1 = pubvar.mydic.chnword[pubvar.myoptions[1]];	// options for pronouncing
		pubvar.xoopt2 = pubvar.mydic.chnword[pubvar.myoptions[2]];	// options for pronouncing
		pubvar.xoopt3 = pubvar.mydic.chnword[pubvar.myoptions[3]];	// options for pronouncing
		pubvar.xoopt4 = pubvar.mydic.chnword[pubvar.myoptions[4]];	// options for pronouncing
	
		int a = pubvar.xitem+ xitembase;
		
		pubvar.mypick.tx[a]  = pubvar.myoptions[5];			// options
		pubvar.mypick.pwid[a] = pubvar.myoptions[0];			// option 1 of the Test.
		
		pubvar.mypick.myopt1num[a]  = pubvar.myoptions[1];			// options
		pubvar.mypick.myopt1[a] = pubvar.xoopt1;			// option 1
		
		pubvar.mypick.myopt2num[a]  = pubvar.myoptions[2];			// options
		pubvar.mypick.myopt2[a] = pubvar.xoopt2;			// option 2
		
		pubvar.mypick.myopt3num[a]  = pubvar.myoptions[3];			// options
		pubvar.mypick.myopt3[a] = pubvar.xoopt3;			// option 3
		
		pubvar.mypick.myopt4num[a]  = pubvar.myoptions[4];			// options
		pubvar.mypick.myopt4[a] = pubvar.xoopt4;			// option 4
		
		myPubvar.myCloseWin();

		StartCoroutine(PlaySingleSound(0));			// autoplay voice file
	
	}
	
	/// <summary>
	/// Scores option x1 (1–4) by id, not by text: with myoptions = {17, 5, 17, 9, 30, ...} and x1 =
	/// 2, myoptions[2] equals myoptions[0], so oxs[0,tt] rises and true is stored. Afterwards
	/// GenItems either supplies the next item or, by returning false, ends the test.
	/// </summary>
	void modifyoxs(int tt, int x1, string y1){	
		int a = pubvar.xitem+ xitembase;
		
		// Ends the current item's recording coroutine and removes its AudioSource before the next
		// item starts its own.
		StopAllCoroutines();
		foreach (AudioSource s in GetComponents<AudioSource>()) Destroy(s);
		
		if (pubvar.myoptions[0] == pubvar.myoptions[x1]){	// if the user picked a right word, pubvar.options[0] is always the right word.
			pubvar.oxs[0, tt] = pubvar.oxs[0, tt]+ 1;  		// marked as Right.
			pubvar.mypick.rightwrong[a] = true; 			// put into the array of records
		}else{
			pubvar.oxs[1, tt] = pubvar.oxs[1, tt]+ 1;		// marked as Wrong.
			pubvar.mypick.rightwrong[a] = false;			// put into the array of records
		}
		
		// The answer is kept as the option number in text, e.g. "2", not as the option's words.
		pubvar.mypick.youranswer[a] = x1.ToString();		// pubvar.options[0] is always the right word, 
		
		if (myPubvar.GenItems(false, testnum)){	
			X3test();
		}else{
			pubvar.xEnd = true; 
			myPubvar.EndofTestX(tt);
		}
	}
	
	/// <summary>
	/// Loads the clip named by mydic.fn for option slot whx from the Resources "voices/" folder,
	/// waits the clip's length and then destroys its AudioSource; because StopAllCoroutines in
	/// modifyoxs cuts this wait short, modifyoxs removes the sources itself.
	/// </summary>
	IEnumerator PlaySingleSound(int whx){
		AudioSource yaudio = gameObject.AddComponent<AudioSource>();
		string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
		
		yaudio.clip = (AudioClip) Resources.Load("voices/" + soundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy(yaudio);
	}

}
