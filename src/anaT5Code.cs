/*
 * Reviews one stored multiple-choice test result. Start chooses the first item whose rightwrong
 * flag is false, or item 1 when all are true. X5test caches that item's target word, taken from
 * mydic.chnword, and its four options in pubvar for OnGUI to draw. Here the options are buttons,
 * and each one plays a sound whose file name is the option string itself. Moving between items
 * reloads the cache but plays nothing, so sound only starts from a button or the F10 key.
 */
using UnityEngine;
using System.Collections;
public class anaT5Code : MonoBehaviour {
	public GUISkin testGUIskin;
	pubvar myPubvar = new pubvar();
	int testnum=5;
	/// <summary>
	/// Set at component creation from the static pubvar.mypicknum. For example, mypicknum 5 gives
	/// 4*4 = 16, so item 1 reads index 17.
	/// </summary>
	int xitembase = 4*(pubvar.mypicknum-1);
	bool allO;
	public Texture2D specIcon;
	public Texture2D p2Texture;
	public Texture2D t3Icon;
	public Texture2D btn2Texture;
	public string stringOfKeyin ="";
	public Texture2D btnTexture;
	GUIStyle guiStyle = new GUIStyle();
	GUIStyle guiStyle2 = new GUIStyle();

	bool toggleErrOnly = true;
		
	string soundFile;
	string xy1;
	
	void  Start (){
        pubvar.myScreenW = Screen.width;
        myPubvar.AdjScale();
		pubvar.xitem = 1;		//now xitem=1 저장되면 바뀜
		pubvar.xEnd=false;		//not end yet

		int zz = 1;
		// If every flag is true, zz ends one past numWdLearn, which the check below treats as all
		// correct. With numWdLearn 0 the loop never runs and zz stays 1, which counts the same
		// way.
		for(;zz<=pubvar.numWdLearn;zz++){
			if(!pubvar.mypick.rightwrong[zz+xitembase])	{		//첫번째가 틀렸다면
				pubvar.xitem = zz;
				break;
			}
		}
		if(zz==pubvar.numWdLearn+1){allO = true;}	//모두 맞았다면
		if (allO){
			toggleErrOnly = false;
			pubvar.xitem = 1;
		}
		else {
			toggleErrOnly = true;
		}
		X5test();
	}

	void OnApplicationQuit (){  		// 종료시 Alert 방지  CancelQuit from editor
		Application.CancelQuit ();
	}
	
	// Update is called once per frame
	void  Update (){}
	void  Awake (){}
	
	void  OnGUI (){
		// Fixed for the whole pass, so controls drawn after a navigation click still use the item
		// that was current when the pass began.
		int xxitem = pubvar.xitem + xitembase;

        GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);

        GUI.skin = testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW,0,pubvar.baseW,pubvar.baseH), p2Texture);
		GUI.DrawTexture(new Rect(pubvar.deltaW+910,70,60,60), specIcon);
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW+250,55,600,40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);
		GUI.DrawTexture(new Rect(pubvar.deltaW+280,105,40,40), t3Icon);		
		guiStyle.fontSize = 36;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(pubvar.deltaW+330,105,550,40), pubvar.testTitles[testnum], guiStyle);

		if(GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,200,60,40), btn2Texture, testGUIskin.customStyles[1])){myPubvar.ResetAllmyWin(0);} 

        pubvar.TheXitem(40,560,guiStyle);
		toggleErrOnly = GUI.Toggle(new Rect(pubvar.deltaW+pubvar.baseW/2+30,530,40,40),toggleErrOnly, pubvar.StrTable[46], testGUIskin.customStyles[0]);

		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;

        Event e = Event.current;

        // The F10 key replays the target's sound exactly as the button does.
        if (GUI.Button(new Rect(pubvar.deltaW+534,625,200,50), btnTexture, guiStyle2)||
            (e.type == EventType.KeyDown && e.keyCode == KeyCode.F10)
            )
			{
				soundFile = pubvar.mydic.fn[pubvar.mypick.pwid[xxitem]];
				StartCoroutine(PlaySingleSound(soundFile));
			}
		guiStyle.fontSize = 36;
		guiStyle.normal.textColor = pubvar.mycolor3;
		guiStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(pubvar.deltaW+40,160,pubvar.baseW-200,100), pubvar.xtarget, guiStyle);
		
		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle.fontSize = 36;
        guiStyle.wordWrap = false;
		GUI.Label(new Rect(pubvar.deltaW+35,300,20,40), "1.", guiStyle);
		// The option text is passed straight to PlaySingleSound, so it must name a clip under
		// voices/.
		if(GUI.Button(new Rect(pubvar.deltaW+65,300,pubvar.baseW-170,40), btnTexture)){soundFile = pubvar.xoopt1;StartCoroutine(PlaySingleSound(soundFile));}
		GUI.Label(new Rect(pubvar.deltaW+35,345,20,40), "2.", guiStyle);
		if(GUI.Button(new Rect(pubvar.deltaW+65,345,pubvar.baseW-170,40), btnTexture)){soundFile = pubvar.xoopt2;StartCoroutine(PlaySingleSound(soundFile));}
		GUI.Label(new Rect(pubvar.deltaW+35,390,20,40), "3.", guiStyle);
		if(GUI.Button(new Rect(pubvar.deltaW+65,390,pubvar.baseW-170,40), btnTexture)){soundFile = pubvar.xoopt3;StartCoroutine(PlaySingleSound(soundFile));}
		GUI.Label(new Rect(pubvar.deltaW+35,435,20,40), "4.", guiStyle);
		if(GUI.Button(new Rect(pubvar.deltaW+65,435,pubvar.baseW-170,40), btnTexture)){soundFile = pubvar.xoopt4;StartCoroutine(PlaySingleSound(soundFile));}

		pubvar.rightAndwrong(40,490,testnum,xxitem,guiStyle);

		myPubvar.myDrawWin();

		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;

		xy1 = (pubvar.xitem > 1)?pubvar.StrTable[52]:pubvar.StrTable[53];
		if (pubvar.xitem > 1){
			if (GUI.Button(new Rect(pubvar.deltaW+45,625,200,50), xy1, guiStyle2)) 
			{		//앞번호
					// moveNxtPre runs before xitem is stepped back, and the step happens only
					// while xitem is above 1.
					myPubvar.moveNxtPre(-1,toggleErrOnly,xitembase);
				if(pubvar.xitem>1){pubvar.xitem--;X5test();}
			}
		}
		
		xy1 = (pubvar.xitem < pubvar.numWdLearn)?pubvar.StrTable[54]:pubvar.StrTable[55];

		if(pubvar.mypick.youranswer[xxitem+1]!=null || pubvar.xitem == pubvar.numWdLearn)
		{	//이미 학습한 경우에만
			if (GUI.Button(new Rect(pubvar.deltaW+290,625,200,50),xy1, guiStyle2)) 
			{		//뒷번호
					myPubvar.moveNxtPre(1,toggleErrOnly,xitembase);
				// On the last item, only moveNxtPre runs.
				if(pubvar.xitem<pubvar.numWdLearn){pubvar.xitem ++;X5test();}
 			}
 		}
		
		if(GUI.Button(new Rect(pubvar.deltaW+779,625,200,50),pubvar.StrTable[0], guiStyle2)){Application.LoadLevel("anasel");}

		pubvar.LowTitle2(guiStyle);
	}

	/// <summary>
	/// Copies the current item's target from mydic.chnword, through its pwid entry, along with the
	/// four option strings. It starts no sound.
	/// </summary>
	void X5test(){
		int xxitem = pubvar.xitem + xitembase;

		pubvar.xtarget = pubvar.mydic.chnword[pubvar.mypick.pwid[xxitem]];
		pubvar.xoopt1 = pubvar.mypick.myopt1[xxitem];
		pubvar.xoopt2 = pubvar.mypick.myopt2[xxitem];
		pubvar.xoopt3 = pubvar.mypick.myopt3[xxitem];
		pubvar.xoopt4 = pubvar.mypick.myopt4[xxitem];
	}

	/// <summary>
	/// Each call adds its own AudioSource, so plays can overlap. The source is destroyed after the
	/// clip's length has passed.
	/// </summary>
	IEnumerator PlaySingleSound(string ysoundFile)
    {
         AudioSource yaudio = (AudioSource)gameObject.AddComponent("AudioSource");
         yaudio.clip = (AudioClip)Resources.Load("voices/"+ysoundFile);
         yaudio.Play();
         yield return new WaitForSeconds(yaudio.clip.length);
         Destroy(yaudio);
     }
}
