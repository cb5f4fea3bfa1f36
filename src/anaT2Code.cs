/*
 * Runs the review screen for the second test. The word's engword entry is the prompt, and four
 * options stored in the mypick arrays are listed under it, with replay, previous and next buttons
 * and a return to the anasel scene. It uses the same static pubvar state as the other test
 * screens. Start chooses the first item, X2test copies that item's prompt and options into
 * pubvar.xtarget and xoopt1 to xoopt4, and OnGUI draws them and moves xitem. A button beside the
 * prompt and beside each option passes its row number, 0 to 4, to ResetAllmyWin.
 */
using UnityEngine;
using System.Collections;

public class anaT2Code : MonoBehaviour {

	pubvar myPubvar = new pubvar();

	
	public GUISkin testGUIskin;

	private	int testnum = 2;

    /// <summary>
    /// This test's items form the second block of the mypick arrays. With mypicknum 11, xitembase
    /// is 10, so item 1 is index 11. The value is read once, when the component is created, so
    /// later changes to mypicknum do not move it.
    /// </summary>
    int xitembase = pubvar.mypicknum - 1;

	private GUIStyle guiStyle = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle2 = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle3 = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle4 = new GUIStyle(); //create a new variable
	private bool allO;

	public	 Texture2D specIcon;
	public   Texture2D p2Texture;
	public   Texture2D t2Icon;
	public   Texture2D  btn2Texture;

	private bool toggleErrOnly;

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
		// Uses the same start rule as the first test, but on this block: the first item whose flag
		// at index i + xitembase is false.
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
		X2test();
		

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

		GUI.DrawTexture(new Rect(pubvar.deltaW + 910,70, 60, 60), specIcon);

		// this is to stylize label's position (alignment) and fontsize
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;

		GUI.Label( new Rect(pubvar.deltaW + 250,55,600,40), pubvar.myTitle + pubvar.StrTable[57],guiStyle);

		GUI.DrawTexture(new Rect(pubvar.deltaW + 280,105, 40, 40), t2Icon);

		guiStyle.fontSize = 36;
		guiStyle.alignment = TextAnchor.MiddleLeft;

		GUI.Label( new Rect(pubvar.deltaW + 330,105,550,40), pubvar.testTitles[testnum],guiStyle);

		// show if you have finished last test or not
		
		pubvar.TheXitem(40,560,guiStyle);

		
		guiStyle4 = GUI.skin.toggle;

		guiStyle4.fontSize = 32;

		guiStyle4.alignment = TextAnchor.MiddleLeft;

		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW / 2 + 30, 530, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);

        

		// guiStyle2 now refers to the skin's own button style, so the size and alignment set here
		// stay on that style for the buttons that follow.
		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;

		Event e = Event.current;


		// F10 only matches during the KeyDown event pass, so one press plays the recording once.
		if(GUI.Button(new Rect(pubvar.deltaW + 534,625, 200, 50), btnTexture, guiStyle2) || ( e.type == EventType.KeyDown && e.keyCode == KeyCode.F10 )) {		
			soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[w1]];		
			StartCoroutine(PlaySingleSound(soundFile));

		}
        
		guiStyle.fontSize = 36;

		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW + 40, 160, pubvar.baseW - 200,100), pubvar.xtarget, guiStyle);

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


		guiStyle.normal.textColor = pubvar.mycolor6;

		// The options use the skin's label style at size 30 with wrapping off, so each stays on
		// its single 40-high row. The numbers beside them use guiStyle at size 36 in mycolor6.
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
  

		pubvar.rightAndwrong(40,485,testnum,w1,guiStyle);

		myPubvar.myDrawWin();

		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;	
		xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53];
		// The && keeps the back button from being drawn on item 1. xitem is checked again after
		// moveNxtPre before stepping back.
		if(pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW + 45, 625, 200, 50),xy1,guiStyle2))		
		{
			myPubvar.moveNxtPre(-1,toggleErrOnly,xitembase);			
		    if (pubvar.xitem > 1) {
				pubvar.xitem -= 1;
				X2test();
			}
		}
		
		xy1 = pubvar.xitem< pubvar.numWdLearn ? pubvar.StrTable[54]:pubvar.StrTable[55];	
		// Next appears once the following mypick slot holds an answer, or on the last item. There
		// a click calls moveNxtPre, but xitem stays at numWdLearn.
		if ( pubvar.mypick.youranswer[w1+1] != null || pubvar.xitem == pubvar.numWdLearn) {
			if(GUI.Button(new Rect(pubvar.deltaW + 290, 625, 200, 50),xy1,guiStyle2))   // not show this test has not finished
			{
				myPubvar.moveNxtPre(1,toggleErrOnly,xitembase);	
			    if (pubvar.xitem < pubvar.numWdLearn) {
					pubvar.xitem += 1;
					X2test();
				}
			}	
		}
		
		
		if(GUI.Button(new Rect(pubvar.deltaW + 779,625, 200, 50), pubvar.StrTable[0], guiStyle2)) 	
			Application.LoadLevel("anasel");
		
		
		pubvar.LowTitle2(guiStyle);

	}
		

	private void X2test() {
		
		int w1 = pubvar.xitem + xitembase;


		// The four options are read at the same index w1 as the word id, so the arrays of one
		// block stay aligned item by item.
		pubvar.xtarget = pubvar.mydic.engword[pubvar.mypick.pwid[w1]];
		
		pubvar.xoopt1 = pubvar.mypick.myopt1[w1];
		pubvar.xoopt2 = pubvar.mypick.myopt2[w1];
		pubvar.xoopt3 = pubvar.mypick.myopt3[w1];
		pubvar.xoopt4 = pubvar.mypick.myopt4[w1];


		
	}	
	
	
	IEnumerator PlaySingleSound(string ysoundFile) {
		// Each playback gets its own AudioSource, which is destroyed once the clip's length has
		// passed.
		AudioSource yaudio = (AudioSource) gameObject.AddComponent( "AudioSource" );
		yaudio.clip = (AudioClip) Resources.Load("voices/" + ysoundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy(yaudio);
		
	}
}
