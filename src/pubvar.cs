/*
 * What every screen shares: the lesson's words and UI strings, loaded once from Resources when
 * pubvar is first used; the running test's state; the records that the review screens read; and
 * the pieces of screen that the tests and the reviews draw alike. The state lives in statics, so it
 * survives scene loads; each screen keeps an instance for the helpers.
 */
using UnityEngine;
using System.Collections;

public class pubvar {

	/// <summary>
	/// The lesson's words: entry i of each array belongs to word i; fn names its clip under
	/// Resources/voices.
	/// </summary>
	public class wordDic {
		public string[] engword, chnword, fn;
	}

	/// <summary>
	/// One slot per test item: item i of test n is slot (n-1)*(mypicknum-1)+i.
	/// </summary>
	public class pickRec {
		public int[] pwid, tx, myopt1num, myopt2num, myopt3num, myopt4num;
		public string[] myopt1, myopt2, myopt3, myopt4, youranswer;
		public bool[] rightwrong;
	}

	public static wordDic mydic = new wordDic();
	public static pickRec mypick = new pickRec();
	public static string myTitle;
	public static int numWdLearn;
	public static int mypicknum;
	public static string[] StrTable;

	public static string[] testTitles = {"", "Test 1: Word to meaning", "Test 2: Meaning to word",
		"Test 3: Listening", "Test 4: Spelling", "Test 5: Sound of the meaning", "Test 6: Sound of the word"};
	public static Color myBlue = new Color(0.1f, 0.25f, 0.7f);
	public static Color mycolor2 = new Color(0.4f, 0.4f, 0.4f);
	public static Color mycolor3 = new Color(0.7f, 0.1f, 0.1f);
	public static Color mycolor6 = new Color(0.1f, 0.1f, 0.1f);
	/// <summary>
	/// The lit option button's background while its clip plays.
	/// </summary>
	public static Texture2D aa6 = new Texture2D(1, 1);
	public static float baseW = 1024;
	public static float baseH = 768;
	/// <summary>
	/// Seconds for tests 1 to 6.
	/// </summary>
	public static float[] timeLimit = {0, 180, 180, 180, 180, 180, 180};
	/// <summary>
	/// 2 is the exam mode.
	/// </summary>
	public static int xmode = 0;

	public static int xitem;
	public static bool xEnd;
	public static string xtarget, xoopt1, xoopt2, xoopt3, xoopt4;
	/// <summary>
	/// [0] the target's word index, [1] to [4] the options' word indices, [5] the option that holds
	/// the target.
	/// </summary>
	public static int[] myoptions = new int[6];
	/// <summary>
	/// Per test: row 0 right, row 1 wrong, row 2 left unanswered when the test ended.
	/// </summary>
	public static int[,] oxs = new int[3, 7];
	public static float timeRemaining;
	public static bool MyMsgBox, MyYNdiag, MyYesBtn;
	public static string myMsg;
	public static int myScreenW;
	public static Vector2 scale, pivotPoint;
	public static float deltaW;

	/// <summary>
	/// The running test's words in the order it asks them.
	/// </summary>
	static int[] xorder;
	/// <summary>
	/// The open word window: 0 the prompt, 1 to 4 the options, -1 none.
	/// </summary>
	static int myWin = -1;

	static pubvar(){
		// words.txt: the title, then engword<TAB>chnword<TAB>fn a line.
		string[] lines = Lines("words");
		myTitle = lines[0];
		numWdLearn = lines.Length - 1;
		mydic.engword = new string[numWdLearn];
		mydic.chnword = new string[numWdLearn];
		mydic.fn = new string[numWdLearn];
		for (int i = 0; i < numWdLearn; i++){
			string[] w = lines[i + 1].Split('\t');
			mydic.engword[i] = w[0];
			mydic.chnword[i] = w[1];
			mydic.fn[i] = w[2];
		}

		mypicknum = numWdLearn + 1;
		// The review screens read the slot after test 6's last item.
		int n = 6 * (mypicknum - 1) + 2;
		mypick.pwid = new int[n];
		mypick.tx = new int[n];
		mypick.myopt1num = new int[n];
		mypick.myopt2num = new int[n];
		mypick.myopt3num = new int[n];
		mypick.myopt4num = new int[n];
		mypick.myopt1 = new string[n];
		mypick.myopt2 = new string[n];
		mypick.myopt3 = new string[n];
		mypick.myopt4 = new string[n];
		mypick.youranswer = new string[n];
		mypick.rightwrong = new bool[n];

		// StrTable.txt: index<TAB>text a line.
		string[][] st = System.Array.ConvertAll(Lines("StrTable"), s => s.Split('\t'));
		int last = 0;
		foreach (string[] s in st)
			last = System.Math.Max(last, int.Parse(s[0]));
		StrTable = new string[last + 1];
		foreach (string[] s in st)
			StrTable[int.Parse(s[0])] = s[1];

		aa6.name = "aa6";
	}

	static string[] Lines(string file){
		TextAsset t = (TextAsset) Resources.Load(file);
		return t.text.Replace("\r", "").TrimEnd('\n').Split('\n');
	}

	/// <summary>
	/// A uniform scale that fits the baseW x baseH layout to the screen's height, and deltaW that
	/// centres it across the screen's width.
	/// </summary>
	public void AdjScale(){
		float s = Screen.height / baseH;
		scale = new Vector2(s, s);
		pivotPoint = new Vector2(0, 0);
		deltaW = (Screen.width / s - baseW) / 2;
	}

	/// <summary>
	/// The next item of test tt, or false once every word has been asked. The first call of a test
	/// (xitem 0) shuffles the lesson's words, so each test asks every word once in an order of its
	/// own. The target goes into one option at random and three other words fill the rest.
	/// </summary>
	public bool GenItems(bool xflag, int tt){
		if (xitem >= numWdLearn)
			return false;
		if (xitem == 0)
			xorder = Shuffled();
		xitem++;
		myoptions[0] = xorder[xitem - 1];
		myoptions[5] = Random.Range(1, 5);
		int[] others = Shuffled();
		int k = 0;
		for (int i = 1; i <= 4; i++){
			if (i == myoptions[5]){
				myoptions[i] = myoptions[0];
			}else{
				if (others[k] == myoptions[0])
					k++;
				myoptions[i] = others[k++];
			}
		}
		return true;
	}

	static int[] Shuffled(){
		int[] a = new int[numWdLearn];
		for (int i = 0; i < numWdLearn; i++)
			a[i] = i;
		for (int i = numWdLearn - 1; i > 0; i--){
			int j = Random.Range(0, i + 1);
			int t = a[i];
			a[i] = a[j];
			a[j] = t;
		}
		return a;
	}

	/// <summary>
	/// Counts the items left unanswered and closes the dialog and the windows.
	/// </summary>
	public void EndofTestX(int tt){
		oxs[2, tt] = numWdLearn - oxs[0, tt] - oxs[1, tt];
		myCloseWin();
	}

	public string CngBtnTxt(int tt){
		return xEnd ? StrTable[7] : StrTable[6];
	}

	/// <summary>
	/// After the end, or once Yes was pressed, loads the next test, after test 6 the review menu; a
	/// test still running is ended first. Otherwise the dialog is up and this does nothing.
	/// </summary>
	public void JmpNxtTstScn(int tt, GUIStyle style){
		if (!xEnd && !MyYesBtn)
			return;
		if (!xEnd){
			xEnd = true;
			EndofTestX(tt);
		}
		MyYNdiag = false;
		MyYesBtn = false;
		Application.LoadLevel(tt < 6 ? "t" + (tt + 1) + "Scene" : "anasel");
	}

	/// <summary>
	/// The yes/no dialog with myMsg; Space answers yes.
	/// </summary>
	public void myDrawYNWin(){
		Event e = Event.current;
		GUI.Label(new Rect(deltaW + 312, 250, 400, 40), myMsg, GUI.skin.label);
		if (GUI.Button(new Rect(deltaW + 332, 310, 170, 50), StrTable[8], GUI.skin.button) ||
			e.type == EventType.KeyDown && e.keyCode == KeyCode.Space){
			MyYesBtn = true;
			MyYNdiag = false;
		}
		if (GUI.Button(new Rect(deltaW + 522, 310, 170, 50), StrTable[9], GUI.skin.button))
			MyYNdiag = false;
	}

	public void myCloseWin(){
		myWin = -1;
		MyYNdiag = false;
	}

	public void ResetAllmyWin(int n){
		myWin = n;
	}

	/// <summary>
	/// The open word window over the options: its row's text and, where that text is a word of the
	/// lesson, the word's English and Chinese.
	/// </summary>
	public void myDrawWin(){
		if (myWin < 0)
			return;
		string[] rows = {xtarget, xoopt1, xoopt2, xoopt3, xoopt4};
		string txt = rows[myWin];
		GUI.Label(new Rect(deltaW + 200, 300, 600, 40), txt, GUI.skin.label);
		for (int i = 0; i < numWdLearn; i++){
			if (txt == mydic.engword[i] || txt == mydic.chnword[i] || txt == mydic.fn[i]){
				GUI.Label(new Rect(deltaW + 200, 345, 600, 40), mydic.engword[i] + "  " + mydic.chnword[i], GUI.skin.label);
				break;
			}
		}
		if (GUI.Button(new Rect(deltaW + 200, 390, 170, 50), StrTable[10], GUI.skin.button))
			myWin = -1;
	}

	/// <summary>
	/// With errOnly, moves xitem so that the caller's one step in direction dir (+1 or -1) lands on
	/// the nearest wrong item that way; with none there, or without errOnly, xitem stays and the
	/// caller steps one item.
	/// </summary>
	public void moveNxtPre(int dir, bool errOnly, int xbase){
		if (!errOnly)
			return;
		for (int i = xitem + dir; i >= 1 && i <= numWdLearn; i += dir){
			if (!mypick.rightwrong[i + xbase]){
				xitem = i - dir;
				return;
			}
		}
	}

	public void showRightWrong(int x, int y, int tt, GUIStyle style){
		GUI.Label(new Rect(deltaW + x, y, 400, 40), StrTable[2] + ": " + oxs[0, tt] + "   " + StrTable[3] + ": " + oxs[1, tt], style);
	}

	public static void TheXitem(int x, int y, GUIStyle style){
		GUI.Label(new Rect(deltaW + x, y, 300, 40), xitem + "/" + numWdLearn, style);
	}

	/// <summary>
	/// Slot w1 right or wrong, the learner's answer and the right one: for test 1 the English word,
	/// which anaT1 keeps in xoopt1, for the others the number of the right option.
	/// </summary>
	public static void rightAndwrong(int x, int y, int tt, int w1, GUIStyle style){
		string answer = tt == 1 ? xoopt1 : mypick.tx[w1].ToString();
		GUI.Label(new Rect(deltaW + x, y, 900, 40), (mypick.rightwrong[w1] ? StrTable[2] : StrTable[3]) + "   " +
			StrTable[4] + mypick.youranswer[w1] + "   " + StrTable[5] + answer, style);
	}

	/// <summary>
	/// A smaller font for a longer text.
	/// </summary>
	public static int dynamicfontsize(string text){
		return text.Length > 40 ? 24 : text.Length > 20 ? 30 : 36;
	}

	public static void LowTitle2(GUIStyle style){
		GUI.Label(new Rect(deltaW, baseH - 40, baseW, 30), StrTable[11], style);
	}

	/// <summary>
	/// In the exam mode the test does not run on while the window is not in front.
	/// </summary>
	public static void PreventRemoteControl(){
		Application.runInBackground = false;
	}
}
