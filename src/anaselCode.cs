/*
 * The review menu, scene "anasel": a button for each test opens its review screen, anaT1 to
 * anaT6, whose Back button returns here. Test 6's Next button loads it too.
 */
using UnityEngine;
using System.Collections;

public class anaselCode : MonoBehaviour {

	pubvar myPubvar = new pubvar();

	public GUISkin testGUIskin;
	public Texture2D p2Texture;

	GUIStyle guiStyle = new GUIStyle(); //create a new variable
	GUIStyle guiStyle2 = new GUIStyle(); //create a new variable

	void Start () {
		pubvar.myScreenW = Screen.width;
		myPubvar.AdjScale();
	}

	void OnGUI() {
		GUIUtility.ScaleAroundPivot(pubvar.scale, pubvar.pivotPoint);

		GUI.skin = testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW, 0, pubvar.baseW, pubvar.baseH), p2Texture);

		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.fontSize = 24;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW + 250, 55, 600, 40), pubvar.myTitle + pubvar.StrTable[57], guiStyle);

		guiStyle.fontSize = 36;
		GUI.Label(new Rect(pubvar.deltaW + 250, 105, 600, 40), pubvar.StrTable[12], guiStyle);

		guiStyle2 = GUI.skin.button;
		guiStyle2.fontSize = 32;
		guiStyle2.alignment = TextAnchor.MiddleCenter;
		// One button a test, 1 to 6, each opening anaT1 to anaT6.
		for (int i = 1; i <= 6; i++) {
			if (GUI.Button(new Rect(pubvar.deltaW + 212, 110 + i * 70, 600, 50), pubvar.testTitles[i], guiStyle2))
				Application.LoadLevel("anaT" + i);
		}

		pubvar.LowTitle2(guiStyle);
	}
}
