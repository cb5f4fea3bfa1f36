/*
 * Runs test 4 through the same start, timer, scoring and next-button flow as the test 3 screen,
 * but with spelling choices: the option slot whose id matches the target shows the real engword
 * text and the others show fake spellings. genfakewords builds the fakes by swapping one letter at
 * a time for a replacement taken from faketable. It collects up to nine candidates in fakestr and
 * copies three consecutive ones, from a random start, into selectedfakestr. For a phrase,
 * getLongestWord splits it into the rntstr field and records the longest word's index in whichrnt;
 * only that word is altered, and addPrePost rebuilds the phrase from rntstr, so getLongestWord
 * must run first.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class t4SceneCode : MonoBehaviour {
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
	
	int testnum =4;
	/// <summary>
	/// Three records per pick here, so mypicknum 3 gives (3-1)*3 = 6.
	/// </summary>
	int xitembase = (pubvar.mypicknum-1) * 3;
	
	GUIStyle guiStyle = new GUIStyle(); //create a new variable
	GUIStyle guiStyle2 = new GUIStyle(); //create a new variable
	GUIStyle guiStyle3 = new GUIStyle(); //create a new variable
					
	/// <summary>
	/// Row n belongs to the letter 'a'+n across 26 rows; column 0 is the letter itself and columns
	/// 1–3 are the replacements genfakewords uses, e.g. row 2 gives "k", "ch" and "ci" for c.
	/// </summary>
	public string[,] faketable = new string[,]
	{
		 {"a","e","i","o"}
		,{"b","d","p","g"}
		,{"c","k","ch","ci"}
		,{"d","t","de","q"}
		,{"e","a","i","ea"}
		,{"f","v","e","h"}
		,{"g","k","i","p"}
		,{"h","f","p","n"}
		,{"i","a","e","l"}
		,{"j","l","i","g"}
		,{"k","c","ch","e"}
		,{"l","r","ll","rl"}
		,{"m","n","mn","nm"}
		,{"n","m","mn","nm"}
		,{"o","u","d","oa"}
		,{"p","b","ph","pr"}
		,{"q","d","p","k"}
		,{"r","l","er","e"}
		,{"s","z","es","se"}
		,{"t","d","b","te"}
		,{"u","ue","ur","ir"}
		,{"v","f","vr","ve"}
		,{"w","u","wr","wh"}
		,{"x","s","eks","aks"}
		,{"y","i","j","ry"}
		,{"z","s","zr","zl"}
	};	
	/// <summary>
	/// Candidate fakes, three per altered letter position; cleared at the start of every
	/// genfakewords call.
	/// </summary>
	public string[] fakestr = new string[] {string.Empty,string.Empty,string.Empty,string.Empty,string.Empty
		,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	/// <summary>
	/// The three fakes handed out, in order, to the wrong option slots by X4test.
	/// </summary>
	public string[] selectedfakestr = new string[] {string.Empty,string.Empty,string.Empty};
	/// <summary>
	/// Set when the target contains a space, so fakes of the longest word are put back into the
	/// full phrase.
	/// </summary>
	public bool xxflag;
					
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
		
		pubvar.xitem = 0;
		
		pubvar.oxs[0, testnum] = 0;
		pubvar.oxs[1, testnum] = 0;
		pubvar.oxs[2, testnum] = 0;
		pubvar.xEnd            = false;
		
		if (myPubvar.GenItems(false, testnum))
			X4test();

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
		
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 32;
		
		//-keyin by pressing left button
		Event e = Event.current;
		// Click Square button to play question. 
		if (GUI.Button(new Rect(100 + pubvar.deltaW, 202, 300, 80), btnTexture) || 
			e.type == EventType.KeyDown && e.keyCode == KeyCode.F10 )
		{
			StartCoroutine(PlaySingleSound(0));
		} 
		
		guiStyle.alignment = TextAnchor.UpperLeft;
		guiStyle.normal.textColor = pubvar.mycolor2;
		GUI.Label(new Rect(40 + pubvar.deltaW, 160, pubvar.baseW - 200, 36), "Question:", guiStyle);
		
		guiStyle.normal.textColor = pubvar.mycolor6;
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
		GUI.Label(new Rect(35 + pubvar.deltaW, 300, 65, 40), "1.", guiStyle);
		// Number keys 1–4 on the top row or keypad act the same as clicking the matching option.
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
		guiStyle2.fontSize = 32; //change the font size
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		xy2 = myPubvar.CngBtnTxt(testnum);	
		if (GUI.Button(new Rect(208 + pubvar.deltaW, 625, 200, 50), xy2, guiStyle2)) {
			if (!pubvar.xEnd && !pubvar.MyYNdiag) {
				pubvar.MyYNdiag = true;
			}
			myPubvar.JmpNxtTstScn(testnum, guiStyle2);
		}   
		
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
	/// The option texts are cleared first so no text from the previous item survives in a slot this
	/// pass skips.
	/// </summary>
	void X4test(){
		int a=0;
		pubvar.xoopt1 = string.Empty;
		pubvar.xoopt2 = string.Empty;
		pubvar.xoopt3 = string.Empty;
		pubvar.xoopt4 = string.Empty;
		
		pubvar.xtarget = pubvar.mydic.engword[pubvar.myoptions[0]];
		
		genfakewords(pubvar.xtarget);
		// Slots whose id matches the target show the real word, and the rest take fakes in order
		// through a; with target id 12 and ids {7, 12, 4, 9}, slot 2 is real and slots 1, 3 and 4
		// get fakes 0, 1 and 2.
		if(pubvar.myoptions[1] == pubvar.myoptions[0]){
			pubvar.xoopt1 = pubvar.xtarget;
		}else{
			pubvar.xoopt1 = selectedfakestr[a++];		// options for pronouncing
		}
		if(pubvar.myoptions[2] == pubvar.myoptions[0]){
			pubvar.xoopt2 = pubvar.xtarget;
		}else{
			pubvar.xoopt2 = selectedfakestr[a++];	// options for pronouncing
		}
		if(pubvar.myoptions[3] == pubvar.myoptions[0]){
			pubvar.xoopt3 = pubvar.xtarget;
		}else{
			pubvar.xoopt3 = selectedfakestr[a++];	// options for pronouncing
		}
		if(pubvar.myoptions[4] == pubvar.myoptions[0]){
			pubvar.xoopt4 = pubvar.xtarget;
		}else{
			pubvar.xoopt4 = selectedfakestr[a++];	// options for pronouncing
		}
	
		// Record index, the same one modifyoxs uses for this item's answer.
		int b = pubvar.xitem+ xitembase;
		
		pubvar.mypick.tx[b]  = pubvar.myoptions[5];			// options
		pubvar.mypick.pwid[b] = pubvar.myoptions[0];			// option 1 of the Test.
		
		pubvar.mypick.myopt1num[b]  = pubvar.myoptions[1];			// options
		pubvar.mypick.myopt1[b] = pubvar.xoopt1;			// option 1
		
		pubvar.mypick.myopt2num[b]  = pubvar.myoptions[2];			// options
		pubvar.mypick.myopt2[b] = pubvar.xoopt2;			// option 2
		
		pubvar.mypick.myopt3num[b]  = pubvar.myoptions[3];			// options
		pubvar.mypick.myopt3[b] = pubvar.xoopt3;			// option 3
		
		pubvar.mypick.myopt4num[b]  = pubvar.myoptions[4];			// options
		pubvar.mypick.myopt4[b] = pubvar.xoopt4;			// option 4
		
		myPubvar.myCloseWin();

		StartCoroutine(PlaySingleSound(0));			// autoplay voice file
	
	}
		
	void modifyoxs(int tt, int x1, string y1){	
		int a = pubvar.xitem + xitembase;
				
		// Stops the question clip's coroutine and removes every AudioSource so audio from this
		// item does not carry over into the next.
		StopAllCoroutines();
		foreach (AudioSource s in GetComponents<AudioSource>()) Destroy(s);
		
		// Scoring still compares ids in myoptions, so the slot showing the real word is the one
		// judged right, even though the other slots show fake text.
		if (pubvar.myoptions[0] == pubvar.myoptions[x1]){	// if the user picked a right word, pubvar.options[0] is always the right word.
			pubvar.oxs[0, tt] = pubvar.oxs[0, tt]+ 1;  		// marked as Right.
			pubvar.mypick.rightwrong[a] = true; 			// put into the array of records
		}else{
			pubvar.oxs[1, tt] = pubvar.oxs[1, tt]+ 1;		// marked as Wrong.
			pubvar.mypick.rightwrong[a] = false;			// put into the array of records
		}
		
		pubvar.mypick.youranswer[a] = x1.ToString();		// pubvar.options[0] is always the right word, 
		
		if (myPubvar.GenItems(false, testnum)){	
			X4test();
		}else{
			pubvar.xEnd = true; 
			myPubvar.EndofTestX(tt);
		}
	}
	
	IEnumerator PlaySingleSound(int whx){
		AudioSource yaudio = gameObject.AddComponent<AudioSource>();
		string soundFile = pubvar.mydic.fn[pubvar.myoptions[whx]];
		
		yaudio.clip = (AudioClip) Resources.Load("voices/" + soundFile);
		yaudio.Play();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy(yaudio);
	}

	/// <summary>
	/// Builds wrong spellings of org. For "cat", 'c' gives "kat", "chat", "ciat", 'a' gives "cet",
	/// "cit", "cot" and 't' gives "cad", "cab", "cate"; k then reaches 9 and the loop stops.
	/// </summary>
	void genfakewords (string org){
		string rntstr = string.Empty;
		int j = 0;
		int k;
		
		for (int d = 0;d <= 9;d++){
			fakestr[d] = string.Empty;
		}	
		
		xxflag = false;
		
		// For a phrase only the longest word is altered; getLongestWord also fills rntstr and
		// whichrnt, which addPrePost needs later.
		if (org.Contains(" ")){
			rntstr = getLongestWord(org);
			xxflag = true;
		}else{
			rntstr = org;
		}
		
		int talllen = rntstr.Length;
		k = 0;
		for (int i = 0;i < talllen;i++){
			char x = rntstr[i];
			
			j = x;
			// Codes 97–122 are 'a' to 'z', so j-97 picks the faketable row, and each replacement
			// is put in place of character i.
			if (j <= 122 && j >= 97){
				fakestr[k++] = rntstr.Substring(0,i) + faketable[j-97,1] + rntstr.Substring(i+1,talllen-i-1);
				fakestr[k++] = rntstr.Substring(0,i) + faketable[j-97,2] + rntstr.Substring(i+1,talllen-i-1);
				fakestr[k++] = rntstr.Substring(0,i) + faketable[j-97,3] + rntstr.Substring(i+1,talllen-i-1);
			}
			// Capital letters 65–90 use the same row with the replacement upper-cased; any other
			// character adds nothing and k does not move.
			if (j <= 90 && j >= 65){
				fakestr[k++] = rntstr.Substring(0,i) + faketable[j-65,1].ToUpper() + rntstr.Substring(i+1,talllen-i-1);
				fakestr[k++] = rntstr.Substring(0,i) + faketable[j-65,2].ToUpper() + rntstr.Substring(i+1,talllen-i-1);
				fakestr[k++] = rntstr.Substring(0,i) + faketable[j-65,3].ToUpper() + rntstr.Substring(i+1,talllen-i-1);
			}
			// Three letters fill slots 0–8, so stopping here keeps k inside fakestr's ten slots; a
			// two-letter word fills only six.
			if (k >= 9) break;
		}
			
		// A space is added after every word but the last, so the plain joining in addPrePost puts
		// the separators back.
		if (xxflag){
			for (int rnti = 0;rnti < this.rntstr.Length - 1;rnti++){
				this.rntstr[rnti] = this.rntstr[rnti] + " ";
			}
		}
		
		k = 0;
		// The integer Random.Range excludes its upper bound, so selection starts at slot 1, 2 or
		// 3; with "cat" and a start of 3 the picks are "cet", "cit", "cot".
		j = Random.Range(1,4);
		for (int i = j;i <= 9;i++){
			// Each candidate is checked against the fakes already chosen; on a match i moves to
			// the next candidate, and at index 9 fakestr[9] is overwritten with a fixed word
			// instead.
			for (int t = 0;t < k;t++){
				string tstr = string.Empty;
				if (!xxflag) {
					tstr = fakestr[i];
				}else{
					tstr = addPrePost(fakestr[i]);
				}
				if (tstr == selectedfakestr[t]){
					if (i < 9){
						i++;
					}else{
						fakestr[9] = "computer";
					}
				}
			} //-for
			
			if (!xxflag) {
				selectedfakestr[k] = fakestr[i];
			}else{
				selectedfakestr[k] = addPrePost(fakestr[i]);
			}
			
			k++;
			// Three fakes are enough for the three wrong option slots.
			if (k >= 3) break;
		}
	}
	
	/// <summary>
	/// Index in rntstr of the word being altered; -1 until a non-empty word is found.
	/// </summary>
	public int whichrnt;
	public string [] rntstr;
	/// <summary>
	/// Splits on single spaces, so runs of spaces give empty entries. Because only a strictly
	/// longer word wins, the first of equally long words is kept; "ice cream cone" returns "cream"
	/// with whichrnt 1.
	/// </summary>
	public string getLongestWord (string inx){
		string tt = string.Empty;
		whichrnt = -1;
		
		int maxwidth = 0;
		
		rntstr = inx.Split(" "[0]);
		
		for (int i = 0;i < rntstr.Length;i++)
		{
			if (rntstr[i].Length > maxwidth){
				tt = rntstr[i];
				maxwidth = tt.Length;
				if (i >= 0){
					whichrnt = i;
				}
			}
		}
			
		return tt;
	}
	
	/// <summary>
	/// Rebuilds the phrase with inx plus a space in place of the word at whichrnt; with rntstr
	/// {"ice ", "cream ", "cone"} and inx "crean" it returns "ice crean cone".
	/// </summary>
	string addPrePost (string inx){
		string tt = string.Empty;
		
		for (int k = 0;k < rntstr.Length;k++){
			if (k == whichrnt){
				tt = tt + inx + " ";
			}else{
				tt = tt + rntstr[k];
			}
		}
		
		return tt;
	}
}
