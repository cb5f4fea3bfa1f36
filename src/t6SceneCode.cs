/*
 * Runs a timed four-option test in which each item shows pubvar.xtarget from mydic.engword and
 * plays the options' clips, named by mydic.fn, in turn while highlighting their buttons. Start
 * clears this test's tallies, resets the button backgrounds and asks myPubvar.GenItems for the first
 * item. X6test stores the item in pubvar.mypick and starts playback, and modifyoxs scores the
 * answer, then loads the next item or ends the test. Update ends it on timeout, and pubvar.xEnd
 * guards against later answers.
 */
using UnityEngine;
using System.Collections;

public class t6SceneCode : MonoBehaviour
{
	private HHFtimer myTimer = new HHFtimer();
	int testnum=6;
	public Texture2D specIcon, p2Texture, t3Icon,btn2Texture;
	public GUISkin testGUIskin;
	GUIStyle guiStyle = new GUIStyle();
	GUIStyle guiStyle2 = new GUIStyle();
	private pubvar myPubvar= new pubvar();
	public string stringOfKeyin;
	/// <summary>
	/// Base slot of this test in the pubvar.mypick arrays, read once when the component is created;
	/// with mypicknum 2 it is 5*(2-1)=5, so the first item is stored in slot 5.
	/// </summary>
	int xitembase=5*(pubvar.mypicknum-1);
	public Texture2D btnTexture;
	private string xy1,xy2;
	/// <summary>
	/// xtmp holds the idle option background and ytmp the highlighted one; all four option styles 2
	/// to 5 are set from these two.
	/// </summary>
	private Texture2D xtmp,ytmp;
	void Start () 
	{
		pubvar.myScreenW=Screen.width;
		myPubvar.AdjScale();
		if (pubvar.xmode==2) {pubvar.PreventRemoteControl();}
		pubvar.xitem=0;
		// Right and wrong counts for this test live in rows 0 and 1, which modifyoxs increments.
		pubvar.oxs[0,testnum]=0;
		pubvar.oxs[1,testnum]=0;
		pubvar.oxs[2,testnum]=0;
		
		pubvar.xEnd=false;
		xtmp=testGUIskin.customStyles[2].normal.background; //save button skin to assign back after press
		ytmp=pubvar.aa6; //pressed button
		// Styles are edited on the shared skin, so any highlight left on it is cleared before the
		// first item's playback.
		rePaintBtn();
		if (myPubvar.GenItems(false,testnum)==true) {X6test();} //generate first problem and start test
		pubvar.timeRemaining=pubvar.timeLimit[testnum];
		pubvar.MyMsgBox=true;
	}

	/// <summary>
	/// Cancels each quit request, keeping the application running during the test.
	/// </summary>
	void OnApplicationQuit()
	{
		Application.CancelQuit();
	}
	
	void Update () 
	{
		// The xEnd check makes the timeout end the test only once.
		if (!pubvar.xEnd && myTimer.TestXOver())
		{
			pubvar.xEnd=true;
			myPubvar.EndofTestX(testnum);
		}
	}
	void Awake()
	{
		
	}

	
	void OnGUI()
	{
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);
		GUI.skin=testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW,0,pubvar.baseW,pubvar.baseH),p2Texture);
		GUI.DrawTexture(new Rect(pubvar.deltaW+910,70,60,60),specIcon);			guiStyle.richText=true;
		guiStyle.alignment = TextAnchor.UpperCenter;
		guiStyle.fontSize=24;
		guiStyle.normal.textColor= pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW+250,55,600,40),pubvar.myTitle+pubvar.StrTable[57],guiStyle);
		GUI.DrawTexture(new Rect(pubvar.deltaW+300,105,40,40),t3Icon);
		guiStyle.fontSize=36;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(pubvar.deltaW+350,105,550,40),pubvar.testTitles[testnum],guiStyle);
		Event e = Event.current;
		guiStyle.alignment=TextAnchor.UpperLeft;
		
		guiStyle.normal.textColor= pubvar.mycolor2;
		GUI.Label(new Rect(pubvar.deltaW+40,160,pubvar.baseW-200,36),"Question:",guiStyle);
		guiStyle.normal.textColor=pubvar.mycolor6;
		guiStyle.fontSize=32;
		GUI.Label(new Rect(pubvar.deltaW+40,202,pubvar.baseW-200,100),pubvar.xtarget,guiStyle);
		
		if (GUI.Button(new Rect(pubvar.deltaW+pubvar.baseW-100,200,60,40),btn2Texture,testGUIskin.customStyles[1]))
		{
			myPubvar.ResetAllmyWin(0);
		}
		
		int buttonW=100;
		GUI.Label(new Rect(pubvar.deltaW+35,300,65,40),"1.",guiStyle);
		if(GUI.Button(new Rect(pubvar.deltaW+80,300,buttonW,50),btnTexture,testGUIskin.customStyles[2]))
		{
			StartCoroutine(PlaySingleSound(1));
		}
		// Option 1 is answered by a click or by a KeyDown event for Alpha1 or Keypad1;
		// options 2 to 4 work the same way.
		if (GUI.Button(new Rect(pubvar.deltaW+85+buttonW,300,buttonW,50),"1",guiStyle2) || e.type==EventType.KeyDown &&(e.keyCode==KeyCode.Alpha1||e.keyCode==KeyCode.Keypad1)) 
		{
			if (pubvar.xEnd==false){modifyoxs(testnum,1,pubvar.xoopt1);}
		}
		
		GUI.Label(new Rect(pubvar.deltaW+35,360,65,40),"2.",guiStyle);
		if(GUI.Button(new Rect(pubvar.deltaW+80,360,buttonW,50),btnTexture,testGUIskin.customStyles[3]))
		{
			StartCoroutine(PlaySingleSound(2));	
		}
		if (GUI.Button(new Rect(pubvar.deltaW+85+buttonW,360,buttonW,50),"2",guiStyle2) || e.type==EventType.KeyDown &&(e.keyCode==KeyCode.Alpha2||e.keyCode==KeyCode.Keypad2)) 
		{
			if (pubvar.xEnd==false){modifyoxs(testnum,2,pubvar.xoopt2);}
		}
		GUI.Label(new Rect(pubvar.deltaW+35,420,65,40),"3.",guiStyle);
		if(GUI.Button(new Rect(pubvar.deltaW+80,420,buttonW,50),btnTexture,testGUIskin.customStyles[4]))
		{
			StartCoroutine(PlaySingleSound(3));	
		}
		if (GUI.Button(new Rect(pubvar.deltaW+85+buttonW,420,buttonW,50),"3",guiStyle2) || e.type==EventType.KeyDown &&(e.keyCode==KeyCode.Alpha3||e.keyCode==KeyCode.Keypad3)) 
		{
			if (pubvar.xEnd==false){modifyoxs(testnum,3,pubvar.xoopt3);}
		}
		GUI.Label(new Rect(pubvar.deltaW+35,480,65,40),"4.",guiStyle);
		if(GUI.Button(new Rect(pubvar.deltaW+80,480,buttonW,50),btnTexture,testGUIskin.customStyles[5]))
		{
			StartCoroutine(PlaySingleSound(4));	
		}
		if (GUI.Button(new Rect(pubvar.deltaW+85+buttonW,480,buttonW,50),"4",guiStyle2) || e.type==EventType.KeyDown &&(e.keyCode==KeyCode.Alpha4||e.keyCode==KeyCode.Keypad4)) 
		{
			if (pubvar.xEnd==false){modifyoxs(testnum,4,pubvar.xoopt4);}
		}
		guiStyle.fontSize=32;
		GUI.Label(new Rect(pubvar.deltaW+730,160,250,32),pubvar.StrTable[1]+myTimer.timeStr(pubvar.timeRemaining),guiStyle); //計時
		myPubvar.showRightWrong(600, 500, testnum, guiStyle);
		//**************** Lower buttons *********************
		guiStyle2=GUI.skin.GetStyle("button");
		guiStyle2.fontSize=32;
		xy2=myPubvar.CngBtnTxt(testnum);
		if(GUI.Button(new Rect(pubvar.deltaW+208,625,200,50), xy2, guiStyle2))
		{
			rePaintBtn();
			if (pubvar.xEnd==false && pubvar.MyYNdiag==false){pubvar.MyYNdiag=true;}
			myPubvar.JmpNxtTstScn(testnum,guiStyle2);
		}
		if (pubvar.xEnd==false && pubvar.MyYNdiag==true)
		{
			pubvar.myMsg=pubvar.StrTable[155]; //155=Exit test? (SPACEBAR=Y)
			myPubvar.myDrawYNWin();
		}
		if(pubvar.MyYesBtn==true){myPubvar.JmpNxtTstScn(testnum,guiStyle2);}  //continue to next test if YES button is clicked
		
		pubvar.LowTitle2(guiStyle);
	}
	/// <summary>
	/// Entry 0 of pubvar.myoptions is the target's index, entries 1 to 4 are the option indices and
	/// entry 5 goes into tx.
	/// </summary>
	void X6test()
	{
		pubvar.xtarget=pubvar.mydic.engword[pubvar.myoptions[0]];
		pubvar.xoopt1=pubvar.mydic.fn[pubvar.myoptions[1]];
		pubvar.xoopt2=pubvar.mydic.fn[pubvar.myoptions[2]];
		pubvar.xoopt3=pubvar.mydic.fn[pubvar.myoptions[3]];
		pubvar.xoopt4=pubvar.mydic.fn[pubvar.myoptions[4]];

		int mx=pubvar.xitem+xitembase;
	    pubvar.mypick.tx[mx]=pubvar.myoptions[5];
		pubvar.mypick.pwid[mx]=pubvar.myoptions[0];
		pubvar.mypick.myopt1num[mx]=pubvar.myoptions[1];
		pubvar.mypick.myopt1[mx]=pubvar.xoopt1;
		pubvar.mypick.myopt2num[mx]=pubvar.myoptions[2];
		pubvar.mypick.myopt2[mx]=pubvar.xoopt2;
		pubvar.mypick.myopt3num[mx]=pubvar.myoptions[3];
		pubvar.mypick.myopt3[mx]=pubvar.xoopt3;
		pubvar.mypick.myopt4num[mx]=pubvar.myoptions[4];
		pubvar.mypick.myopt4[mx]=pubvar.xoopt4;
		
		//need to close the YN win when generating new problem
		myPubvar.myCloseWin();

		StartCoroutine(Play4Sound());
	}
	void modifyoxs(int tt,int x1,string y1)
	{
		int mx=pubvar.xitem+xitembase;
		StopAllCoroutines();
		foreach(AudioSource s in GetComponents<AudioSource>()) Destroy(s);
		rePaintBtn(); //clear option buttons' highlight after answer
		// Right means the chosen entry equals entry 0; with myoptions {8, 3, 15, 8, 21}, pressing
		// 3 compares 8 with 8 and increments oxs[0,tt].
		if (pubvar.myoptions[0]==pubvar.myoptions[x1])
		{
			pubvar.oxs[0,tt]=pubvar.oxs[0,tt]+1;
			pubvar.mypick.rightwrong[mx]=true;
		}else{
			pubvar.oxs[1,tt]=pubvar.oxs[1,tt]+1;
			pubvar.mypick.rightwrong[mx]=false;
		}
		pubvar.mypick.youranswer[mx]=x1.ToString();
		// The record above was written to mx before GenItems runs, so it stays with the answered
		// item.
		if (myPubvar.GenItems(false,testnum)==true) {X6test();} else {pubvar.xEnd=true;myPubvar.EndofTestX(tt);}
	}
	/// <summary>
	/// Plays each option's clip in turn on a newly added AudioSource and highlights that option's
	/// button until the clip length has passed.
	/// </summary>
	IEnumerator Play4Sound()
	{
		AudioSource yaudio=gameObject.AddComponent <AudioSource>();
		int i=1;
		while(i<=4) 
		{
			string soundFile=pubvar.mydic.fn[pubvar.myoptions[i]];
			yaudio.clip=(AudioClip)Resources.Load("voices/"+soundFile);
			yaudio.Play();
			// At i=2 style 2 returns to idle and style 3 is highlighted, because styles 2 to 5
			// match options 1 to 4.
			switch (i)
			{
			case 1:
				testGUIskin.customStyles[2].normal.background=ytmp;
				break;
			case 2:
				testGUIskin.customStyles[2].normal.background=xtmp;
				testGUIskin.customStyles[3].normal.background=ytmp;
				break;
			case 3:
				testGUIskin.customStyles[3].normal.background=xtmp;
				testGUIskin.customStyles[4].normal.background=ytmp;
				break;
			case 4:
				testGUIskin.customStyles[4].normal.background=xtmp;
				testGUIskin.customStyles[5].normal.background=ytmp;
				break;
			}
			yield return new WaitForSeconds(yaudio.clip.length);
			i++;
		}
		testGUIskin.customStyles[5].normal.background=xtmp;
		Destroy(yaudio);
	}
	/// <summary>
	/// Plays one option's clip on a separate added AudioSource and removes it after the clip
	/// length.
	/// </summary>
	IEnumerator PlaySingleSound(int whx)
	{
		AudioSource yaudio=gameObject.AddComponent <AudioSource>();
		string soundFile=pubvar.mydic.fn[pubvar.myoptions[whx]];
		yaudio.clip=(AudioClip)Resources.Load("voices/"+soundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy(yaudio);
	}	
	void rePaintBtn()
	{
		for (int i=2;i<=5;i++)	{testGUIskin.customStyles[i].normal.background=xtmp;}
	}
}
