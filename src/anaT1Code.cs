/*
 * Runs the review screen for the first test: it shows the picked word's chnword entry as the
 * prompt, steps back and forth through the numWdLearn items, replays the item's recording and
 * returns to the anasel scene. It keeps no position of its own, because xitem and the prompt are
 * static pubvar fields shared with the other test screens. Start picks the first item, X1test
 * copies that item into pubvar.xtarget and xoopt1, and OnGUI draws those fields and moves xitem
 * through moveNxtPre before calling X1test again. With xitembase 0, item w is mypick index w.
 */
using UnityEngine;
using System.Collections;

public class anaT1Code : MonoBehaviour {

	pubvar myPubvar = new pubvar();

	public GUISkin testGUIskin;

	private int testnum = 1;

	private GUIStyle guiStyle = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle2 = new GUIStyle(); //create a new variable
	private GUIStyle guiStyle4 = new GUIStyle(); //create a new variable

	private int xitembase = 0;
	private bool allO = false;

	public	 Texture2D specIcon;
	public   Texture2D p2Texture;
	public   Texture2D t1Icon;
	public   Texture2D  btn2Texture;

	private bool toggleErrOnly = true;

	public string stringOfKeyin;

	public Texture2D btnTexture;

	private static AudioClip mySound;
	private AudioSource xaudio;
	private string soundFile;
	
    string xy1;


	void Start () {

		pubvar.myScreenW = Screen.width;
		myPubvar.AdjScale();

		pubvar.xitem = 1;
		pubvar.xEnd = false;
		int i;
		// Starts on the first item whose rightwrong flag is false. For example, flags true then
		// false for items 1 and 2 set xitem to 2.
		for (i=1; i<=pubvar.numWdLearn; i++) {
			if (!pubvar.mypick.rightwrong[i+xitembase]){
				pubvar.xitem = i;
 			    break; 						
			}			

		}

		// The loop ends with i at numWdLearn + 1 only when nothing broke out: every item is marked
		// right, or numWdLearn is 0. In that case the error-only toggle is cleared and review
		// starts at item 1.
		if (i == pubvar.numWdLearn+1) 
			allO = true;


		if (allO) {
			toggleErrOnly = false;
			pubvar.xitem = 1;

		} else {
			toggleErrOnly = true;
		}
		X1test();

	 
		
	}

	
	private void OnApplicationQuit(){
		Application.CancelQuit();

	}

	void Update () {

	}

	void Awake () {
		
	}


	private void OnGUI() {

		// w1 turns the 1-based item number into its index in the mypick arrays. It is recomputed
		// on every OnGUI call because the buttons below change xitem.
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

		GUI.DrawTexture(new Rect(pubvar.deltaW + 280,105, 40, 40), t1Icon);

		guiStyle.fontSize = 36;
		guiStyle.alignment = TextAnchor.MiddleLeft;

		GUI.Label( new Rect(pubvar.deltaW + 330,105,550,40), pubvar.testTitles[testnum],guiStyle);

		// show if you have finished last test or not

		pubvar.TheXitem(40,560,guiStyle);

		guiStyle.fontSize = 30;

		guiStyle.alignment = TextAnchor.MiddleCenter;
       

		guiStyle4 = GUI.skin.toggle;

		guiStyle4.fontSize = 32;

		guiStyle4.alignment = TextAnchor.MiddleLeft;

		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW + pubvar.baseW / 2 + 0, 560, 40, 40), toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);


		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;

		guiStyle2.alignment = TextAnchor.MiddleCenter;

		Event e = Event.current;

		// The key test matches only during the KeyDown event pass of OnGUI, so one F10 press
		// starts one playback, the same as a click.
		if(GUI.Button(new Rect(pubvar.deltaW + 534,625, 200, 50), btnTexture, guiStyle2) || ( e.type == EventType.KeyDown && e.keyCode == KeyCode.F10 )) {		
            soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[w1]];		
			StartCoroutine(PlaySingleSound(soundFile));

		}


		
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.fontSize = pubvar.dynamicfontsize(pubvar.xtarget);
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW + 40, 150, pubvar.baseW - 65,300), pubvar.xtarget, guiStyle);

		guiStyle.alignment = TextAnchor.MiddleCenter;

		guiStyle.normal.textColor = pubvar.mycolor6;

		pubvar.rightAndwrong(40,300,testnum,w1,guiStyle);



		guiStyle2 = GUI.skin.button;
		guiStyle2.alignment = TextAnchor.MiddleCenter;		
		// On item 1 the back button is not drawn at all, because the && stops before GUI.Button is
		// called.
		xy1 = pubvar.xitem > 1 ? pubvar.StrTable[52] : pubvar.StrTable[53];
		if(pubvar.xitem > 1 && GUI.Button(new Rect(pubvar.deltaW + 45, 625, 200, 50),xy1,guiStyle2))		
		{
			myPubvar.moveNxtPre(-1,toggleErrOnly,xitembase);			
		    // xitem is checked again after moveNxtPre, and the step back happens only if it is
		    // still above 1.
		    if (pubvar.xitem > 1) 
			{
				pubvar.xitem -= 1;
				X1test();
			}
		}

		xy1 = pubvar.xitem< pubvar.numWdLearn ? pubvar.StrTable[54]:pubvar.StrTable[55];	
		// Next is shown once the following mypick slot has an answer, or on the last item. With
		// numWdLearn 10 and xitem 10, the label is StrTable[55], and a click calls moveNxtPre but
		// leaves xitem unchanged.
		if ( pubvar.mypick.youranswer[w1+1] != null || pubvar.xitem == pubvar.numWdLearn) {
			if(GUI.Button(new Rect(pubvar.deltaW + 290, 625, 200, 50),xy1,guiStyle2))   // not show this test has not finished
			{
				myPubvar.moveNxtPre(1,toggleErrOnly,xitembase);	
			    if (pubvar.xitem < pubvar.numWdLearn) {
					pubvar.xitem += 1;
					X1test();
				}
			}	
		}


		if(GUI.Button(new Rect(pubvar.deltaW + 779,625, 200, 50), pubvar.StrTable[0], guiStyle2)) 	
				Application.LoadLevel("anasel");

	

		pubvar.LowTitle2(guiStyle);

	}
		

	private void X1test() {
		
		int w1 = pubvar.xitem + xitembase;

		// The pwid word id links the item to its mydic entries.
		pubvar.xtarget = pubvar.mydic.chnword[pubvar.mypick.pwid[w1]];
		pubvar.xoopt1 = pubvar.mydic.engword[pubvar.mypick.pwid[w1]];

		
	}	

	IEnumerator PlaySingleSound(string ysoundFile) {
		// Each playback adds its own AudioSource and removes it after the clip's length, so
		// overlapping presses never share a source.
		AudioSource yaudio = (AudioSource) gameObject.AddComponent( "AudioSource" );
		yaudio.clip = (AudioClip) Resources.Load("voices/" + ysoundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy(yaudio);
		
	}
}
