/*
 * Runs the review screen for the third test, laid out like the second test's. It shows the engword
 * entry as the prompt, four stored options, five row buttons for ResetAllmyWin, and buttons for
 * replay, previous, next and a return to the anasel scene. Its items are the third block of the
 * mypick arrays. Unlike the other screens, X3test plays the item's recording each time it loads an
 * item, both from Start and after every step. Position, prompt and options are static pubvar
 * fields shared with the other test screens.
 */
using UnityEngine;
using System.Collections;

public class anaT3Code : MonoBehaviour {

	pubvar myPubvar = new pubvar();


	public GUISkin testGUIskin;

	private	int testnum = 3;

    /// <summary>
    /// Third block: with mypicknum 11, xitembase is 20, so item 1 is mypick index 21.
    /// </summary>
    int xitembase = 2 * (pubvar.mypicknum - 1);
	

	private GUIStyle guiStyle = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle2 = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle3 = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle4 = new GUIStyle(); //create a new variable

	private bool allO;
	public	 Texture2D specIcon;
	public   Texture2D p2Texture;
	public   Texture2D t3Icon;
	public   Texture2D  btn2Texture;

	/// <summary>
	/// Start sets this value in both of its branches, so this initial value is never what the
	/// toggle shows.
	/// </summary>
	private bool toggleErrOnly = true;

	public string stringOfKeyin;


	public Texture2D btnTexture;
	
	private AudioSource xaudio;
	private string soundFile;
	
    string xy1;


	void Start () {

		pubvar.myScreenW = Screen.width;
		myPubvar.AdjScale();

		pubvar.xitem = 1;
		pubvar.xEnd = false;
		int i;
		for (i=1; i<=pubvar.numWdLearn; i++) {
			if (!pubvar.mypick.rightwrong[i+xitembase]){
			    pubvar.xitem = i;
				break; 						
			}			

		}
		// Reached only when no item broke the loop, meaning all are right or numWdLearn is 0.
		// Review then starts at item 1 with the error-only toggle off.
		if (i == pubvar.numWdLearn+1) 
			allO = true;


		if (allO) {
			toggleErrOnly = false;
			pubvar.xitem = 1;

		} else {
			toggleErrOnly = true;
		}
		X3test();

	}
	
	
	private void OnApplicationQuit(){
		Application.CancelQuit();
		
	}

	void Update () {

	}
	
	void Awake () {

	}
	
	
	private void OnGUI() {

		// Maps the 1-based item to its mypick index. It is recomputed on every call because the
		// navigation buttons change xitem.
		int w1 = pubvar.xitem + xitembase;

		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);


		GUI.skin = testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW,0, pubvar.baseW, pubvar.baseH), p2Texture);

		GUI.DrawTexture(new Rect(pubvar.deltaW + 910, 70, 60, 60), specIcon);


		// this is to stylize label's position (alignment) and fontsize
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;

		GUI.Label( new Rect(pubvar.deltaW + 250,55,600,40), pubvar.myTitle + pubvar.StrTable[57],guiStyle);

		GUI.DrawTexture(new Rect(pubvar.deltaW + 280,105, 40, 40), t3Icon);

		guiStyle.fontSize = 36;
		guiStyle.alignment = TextAnchor.MiddleLeft;

		GUI.Label( new Rect(pubvar.deltaW + 330,105,550,40), pubvar.testTitles[testnum],guiStyle);

		// Row 0 sits beside the prompt at y 200. Rows 1 to 4 line up with the option labels at y
		// 300, 345, 390 and 435.
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 200, 60, 40), btn2Texture, testGUIskin.customStyles[1])) {
			myPubvar.ResetAllmyWin(0);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 300, 60, 40), btn2Texture, testGUIskin.customStyles[1])) {
			myPubvar.ResetAllmyWin(1);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 345, 60, 40), btn2Texture, testGUIskin.customStyles[1])) {
			myPubvar.ResetAllmyWin(2);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 390, 60, 40), btn2Texture, testGUIskin.customStyles[1])) {
			myPubvar.ResetAllmyWin(3);
		}
		if (GUI.Button(new Rect(pubvar.deltaW + pubvar.baseW - 100, 435, 60, 40), btn2Texture, testGUIskin.customStyles[1])) {
			myPubvar.ResetAllmyWin(4);
		}


		// show if you have finished last test or not
		
		pubvar.TheXitem(40,560, guiStyle);
		
		
		// guiStyle4 refers to the skin's toggle style, but the toggle below is drawn with
		// customStyles[0].
		guiStyle4 = GUI.skin.toggle;
		
		guiStyle4.fontSize = 32;

		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW / 2 + 30, 530, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);

		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		
		Event e = Event.current;
		
		// F10 only matches during the KeyDown event pass, so one press replays the recording once.
		if(GUI.Button(new Rect(pubvar.deltaW + 534,625, 200, 50), btnTexture, guiStyle2) || ( e.type == EventType.KeyDown && e.keyCode == KeyCode.F10 )) {				
			soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[w1]];		
			StartCoroutine(PlaySingleSound(soundFile));
			
		}
		
		guiStyle.fontSize = 36;
		
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW + 40, 160, pubvar.baseW - 200,100), pubvar.xtarget, guiStyle);

		guiStyle.normal.textColor = pubvar.mycolor6;
		
		// The options use the skin's label style at size 30 with no wrapping, so each fits one
		// 40-high row. The numbers use guiStyle at size 36 in mycolor6.
		guiStyle3 = GUI.skin.label;
		guiStyle3.fontSize = 30;
		
		guiStyle3.alignment = TextAnchor.MiddleLeft;
		guiStyle3.wordWrap = false;
		
		guiStyle.fontSize = 36;
		guiStyle.wordWrap = false;


        GUI.Label(new Rect(pubvar.deltaW + 35, 300, 20, 40), "1." , guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 300, pubvar.baseW - 170, 40), pubvar.xoopt1 , guiStyle3);
         
        GUI.Label(new Rect(pubvar.deltaW + 35, 345, 20, 40), "2." , guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 345, pubvar.baseW - 170, 40), pubvar.xoopt2 , guiStyle3);
         
		GUI.Label(new Rect(pubvar.deltaW + 35, 390, 20, 40), "3." , guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 390, pubvar.baseW - 170, 40), pubvar.xoopt3 , guiStyle3);
         
		GUI.Label(new Rect(pubvar.deltaW + 35, 435, 20, 40), "4." , guiStyle);
        GUI.Label(new Rect(pubvar.deltaW + 65, 435, pubvar.baseW - 170, 40), pubvar.xoopt4 , guiStyle3);
 

		pubvar.rightAndwrong(40,490,testnum,w1,guiStyle);

		myPubvar.myDrawWin();

		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;	
		xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53];
		// On item 1 the && keeps the back button hidden. After moveNxtPre, xitem is checked again
		// before stepping back.
		if(pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW + 45, 625, 200, 50),xy1,guiStyle2))		
		{
			myPubvar.moveNxtPre(-1,toggleErrOnly,xitembase);			
		    if (pubvar.xitem > 1) {
				pubvar.xitem -= 1;
				X3test();
			}
		}
		
		xy1 = pubvar.xitem< pubvar.numWdLearn ? pubvar.StrTable[54]:pubvar.StrTable[55];	
		// Next appears once the following mypick slot holds an answer, or on the last item. There
		// a click calls moveNxtPre, but xitem does not pass numWdLearn.
		if ( pubvar.mypick.youranswer[w1+1] != null || pubvar.xitem == pubvar.numWdLearn) {
			if(GUI.Button(new Rect(pubvar.deltaW + 290, 625, 200, 50),xy1,guiStyle2))   // not show this test has not finished
			{
				myPubvar.moveNxtPre(1,toggleErrOnly,xitembase);	
			    if (pubvar.xitem < pubvar.numWdLearn) {
					pubvar.xitem += 1;
					X3test();
				}
			}	
		}
		
		
		if(GUI.Button(new Rect(pubvar.deltaW + 779,625, 200, 50), pubvar.StrTable[0], guiStyle2)) 	
			Application.LoadLevel("anasel");
		
		
		pubvar.LowTitle2(guiStyle);
		

	}
		

	private void X3test() {
		
        int w1 = pubvar.xitem + xitembase;
		
		// The word id and the four options all come from index w1, so they describe the same item.
		pubvar.xtarget = pubvar.mydic.engword[pubvar.mypick.pwid[w1]];
		
		pubvar.xoopt1 = pubvar.mypick.myopt1[w1];
		pubvar.xoopt2 = pubvar.mypick.myopt2[w1];
		pubvar.xoopt3 = pubvar.mypick.myopt3[w1];
		pubvar.xoopt4 = pubvar.mypick.myopt4[w1];




		// Playing here means Start and every step to a new item sound the word without a click.
		// The replay button and F10 play it again on demand.
		soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[w1]];		
		StartCoroutine(PlaySingleSound(soundFile));

		
	}	
	
	
	IEnumerator PlaySingleSound(string ysoundFile) {
		// Each playback adds a separate AudioSource and destroys it after the clip's length, so an
		// automatic play and a manual replay can overlap.
		AudioSource yaudio = (AudioSource) gameObject.AddComponent( "AudioSource" );
		yaudio.clip = (AudioClip) Resources.Load("voices/" + ysoundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy(yaudio);
		
	}
}
