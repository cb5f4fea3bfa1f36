// The review menu and the review screens anaT1 to anaT6, through the player.
using UnityEngine;
using UnityPlayer;
using Xunit;
using static Game;

public class ReviewTests
{
	static readonly pubvar.wordDic dic = pubvar.mydic;

	/// <summary>
	/// Item i of test n sits in slot Base(n) + i, with Base(n) = (n - 1) * numWdLearn because
	/// mypicknum is numWdLearn + 1; with 10 words, test 3's item 2 is slot 22.
	/// </summary>
	static int Base(int test)
	{
		return (test - 1) * (pubvar.mypicknum - 1);
	}

	/// <summary>The records of test n as a finished run leaves them.</summary>
	static void Records(int n, Func<int, bool> right)
	{
		for (int i = 1; i <= pubvar.numWdLearn; i++)
		{
			// Item i gets word numWdLearn - i, so item 1 holds the last word and item numWdLearn
			// holds word 0; option 1 is always right and options 2 to 4 share the next word's
			// Chinese, which lets the asserts predict every screen.
			int a = Base(n) + i, w = pubvar.numWdLearn - i;
			pubvar.mypick.pwid[a] = w;
			pubvar.mypick.tx[a] = 1;
			pubvar.mypick.myopt1[a] = dic.chnword[w];
			pubvar.mypick.myopt2[a] = pubvar.mypick.myopt3[a] = pubvar.mypick.myopt4[a] = dic.chnword[(w + 1) % pubvar.numWdLearn];
			pubvar.mypick.youranswer[a] = right(i) ? "1" : "2";
			pubvar.mypick.rightwrong[a] = right(i);
		}
	}

	static int OptionButton(int k)
	{
		// ElementAt counts from 0 among the buttons drawn with the btnTexture image, in draw
		// order; the texture gets that name because Player.Load names each Texture2D field after
		// itself.
		return Player.Shown.Where(m => m.text == "<btnTexture>").ElementAt(k).number;
	}

	static void Step(string text)
	{
		// Clearing the log first means Played sees only the clips that this click played.
		Player.Log.Clear();
		Click(text);
	}

	[Fact]
	public void Anasel_OpensEachReview_AndBackReturnsToIt()
	{
		for (int n = 1; n <= 6; n++)
		{
			Load("anasel");
			Click(pubvar.testTitles[n]);
			Assert.Equal("anaT" + n, Player.Scene);
			Assert.Contains(pubvar.testTitles[n], Texts("label"));
			// StrTable[0] is the Back button's text on each review screen.
			Click(pubvar.StrTable[0]);
			Assert.Equal("anasel", Player.Scene);
		}
		NoExceptions();
	}

	[Fact]
	public void AnaT3_OpensOnTheFirstWrongItem_AndErrorsOnlySkipsTheRightOnes()
	{
		int[] wrong = { 2, 5, 9 };
		// TakeTest passes xitem after GenItems has counted the item, so the numbers here are
		// 1-based items: 2, 5 and 9 are answered wrong.
		TakeTest(3, i => !wrong.Contains(i));
		int a = Base(3) + 2;
		Load("anaT3");
		Assert.Equal(2, pubvar.xitem);
		Assert.True(Played(dic.fn[pubvar.mypick.pwid[a]]));
		var labels = Texts("label");
		Assert.Contains("2/" + pubvar.numWdLearn, labels);
		Assert.Contains(dic.engword[pubvar.mypick.pwid[a]], labels);
		Assert.Contains(pubvar.mypick.myopt3[a], labels);
		// Test 3's right answer is shown as the option number tx, not as a word.
		Assert.Contains(pubvar.StrTable[3] + "   " + pubvar.StrTable[4] + pubvar.mypick.youranswer[a] + "   " +
			pubvar.StrTable[5] + pubvar.mypick.tx[a], labels);

		Step(pubvar.StrTable[54]);
		Assert.Equal(5, pubvar.xitem);
		Assert.True(Played(dic.fn[pubvar.mypick.pwid[Base(3) + 5]]));
		Step(pubvar.StrTable[54]);
		Assert.Equal(9, pubvar.xitem);
		// No wrong item after 9: one step.
		Step(pubvar.StrTable[54]);
		Assert.Equal(10, pubvar.xitem);
		Step(pubvar.StrTable[52]);
		Assert.Equal(9, pubvar.xitem);
		Step(pubvar.StrTable[52]);
		Assert.Equal(5, pubvar.xitem);

		// The "[x] " prefix is the errors-only toggle while on; this click turns it off, so the
		// next step goes one item back even to a right one.
		Click("[x] " + pubvar.StrTable[46]);
		Step(pubvar.StrTable[52]);
		Assert.Equal(4, pubvar.xitem);
		Assert.Contains(pubvar.StrTable[2] + "   " + pubvar.StrTable[4] + pubvar.mypick.tx[Base(3) + 4] + "   " +
			pubvar.StrTable[5] + pubvar.mypick.tx[Base(3) + 4], Texts("label"));
		Player.Log.Clear();
		Player.Key(KeyCode.F10);
		Assert.True(Played(dic.fn[pubvar.mypick.pwid[Base(3) + 4]]));
		NoExceptions();
	}

	[Fact]
	public void AnaT3_HidesNextWhileTheNextItemWasNeverAnswered()
	{
		// With every answer null, only the items answered below count as answered, so Next can
		// vanish at item 2.
		Array.Clear(pubvar.mypick.youranswer);
		Load("t3Scene");
		AnswerWrong();
		AnswerWrong();
		// StrTable[6] is the end button's text while the test runs; Yes (StrTable[8]) then ends it
		// with two items answered and loads test 4.
		Click(pubvar.StrTable[6]);
		Click(pubvar.StrTable[8]);
		Load("anaT3");
		Assert.Contains(pubvar.StrTable[54], Texts("button"));
		Click(pubvar.StrTable[54]);
		Assert.Equal(2, pubvar.xitem);
		Assert.DoesNotContain(pubvar.StrTable[54], Texts("button"));
		NoExceptions();
	}

	[Fact]
	public void AnaT4_SideButtonsOpenTheWordWindow_AMisspellingAlone()
	{
		TakeTest(4, i => false);
		Load("anaT4");
		int a = Base(4) + 1;
		// The option after the right one, wrapping round: right 4 gives fake 1.
		int right = pubvar.mypick.tx[a], fake = right % 4 + 1;
		string[] shown = { pubvar.xoopt1, pubvar.xoopt2, pubvar.xoopt3, pubvar.xoopt4 };
		string word = dic.engword[pubvar.mypick.pwid[a]], both = word + "  " + dic.chnword[pubvar.mypick.pwid[a]];

		// The test takes control 1 for the prompt's side button and control 1 + k for option k's.
		Player.Click(1 + right);
		Assert.Contains(both, Texts("label"));
		Click(pubvar.StrTable[10]);
		Assert.DoesNotContain(both, Texts("label"));

		int labels = Texts("label").Count;
		// A misspelling matches no word of the lesson, so its window adds only the row's own label
		// and no English-Chinese line.
		Player.Click(1 + fake);
		Assert.Equal(labels + 1, Texts("label").Count);
		Assert.Equal(2, Texts("label").Count(t => t == shown[fake - 1]));

		Player.Click(1);
		Assert.Contains(both, Texts("label"));
		NoExceptions();
	}

	[Theory]
	[InlineData(5)]
	[InlineData(6)]
	public void AnaT5AndAnaT6_OptionButtonsPlayTheOptionsClips(int n)
	{
		TakeTest(n, i => i != 1);
		Load("anaT" + n);
		int a = Base(n) + 1;
		// Opening the review plays nothing until a button or F10 asks for a clip.
		Assert.DoesNotContain(Player.Log, s => s.StartsWith("played"));
		string prompt = n == 5 ? dic.chnword[pubvar.mypick.pwid[a]] : dic.engword[pubvar.mypick.pwid[a]];
		Assert.Contains(prompt, Texts("label"));
		Player.Click(OptionButton(1));
		Assert.True(Played(pubvar.mypick.myopt1[a]));
		Player.Click(OptionButton(3));
		Assert.True(Played(pubvar.mypick.myopt3[a]));
		Player.Log.Clear();
		Player.Key(KeyCode.F10);
		Assert.True(Played(dic.fn[pubvar.mypick.pwid[a]]));
		NoExceptions();
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void AnaT1AndAnaT2_OpenAndStepOnWhateverTheRecordsHold(int n)
	{
		// Tests 1 and 2 are not in this code: their records are written here.
		Records(n, i => i % 2 == 0);
		Load("anaT" + n);
		Assert.Equal(1, pubvar.xitem);
		if (n == 1)
			Assert.Contains(pubvar.StrTable[3] + "   " + pubvar.StrTable[4] + "2   " + pubvar.StrTable[5] +
				dic.engword[pubvar.numWdLearn - 1], Texts("label"));
		// Even items are right, so errors-only goes from item 1 to item 3, whose word is
		// numWdLearn - 3.
		Step(pubvar.StrTable[54]);
		Assert.Equal(3, pubvar.xitem);
		Assert.Contains(dic.chnword[pubvar.numWdLearn - 3], Texts("label"));
		Step(pubvar.StrTable[52]);
		Assert.Equal(1, pubvar.xitem);
		Click(pubvar.StrTable[0]);
		Assert.Equal("anasel", Player.Scene);
		NoExceptions();
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, false)]
	[InlineData(3, false)]
	[InlineData(4, false)]
	[InlineData(5, false)]
	[InlineData(6, false)]
	[InlineData(3, true)]
	[InlineData(6, true)]
	public void AllRightOrOnlyTheLastWrong_OpensOnThatItemWithItsOwnPrompt(int n, bool lastWrong)
	{
		Records(n, i => !lastWrong || i < pubvar.numWdLearn);
		// Blanking these first makes the asserts see what this load wrote, not what an earlier
		// test left.
		pubvar.xtarget = pubvar.xoopt1 = "";
		Load("anaT" + n);
		// With no wrong item the screen opens on item 1; with only the last one wrong it opens on
		// that one.
		int item = lastWrong ? pubvar.numWdLearn : 1, w = pubvar.numWdLearn - item;
		Assert.Equal(item, pubvar.xitem);
		Assert.Contains((lastWrong ? "[x] " : "[ ] ") + pubvar.StrTable[46], Texts("toggle"));
		Assert.Equal(n == 1 || n == 5 ? dic.chnword[w] : dic.engword[w], pubvar.xtarget);
		if (n > 1)
			Assert.Equal(dic.chnword[w], pubvar.xoopt1);
		NoExceptions();
	}
}
