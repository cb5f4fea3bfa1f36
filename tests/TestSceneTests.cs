// Tests 3 to 6 as a learner takes them, through the player.
using UnityEngine;
using UnityPlayer;
using Xunit;
using static Game;

/// <summary>
/// Takes tests 3 to 6 through the player and checks the shared static state in pubvar after each
/// answer. Each test loads a scene and reads the target word from myoptions[0] and the 1-based
/// correct slot from myoptions[5]. It answers with the Game helpers, then checks the per-item
/// records in pubvar.mypick and the tallies in oxs. In oxs, row 0 counts right answers, row 1 wrong
/// ones and row 2 items left unanswered, with one column per test number.
/// </summary>
public class TestSceneTests
{
	static readonly pubvar.wordDic dic = pubvar.mydic;

	/// <summary>
	/// The four shown options in button order, which are myoptions[1] to [4].
	/// </summary>
	static int[] Options()
	{
		return new[] { pubvar.myoptions[1], pubvar.myoptions[2], pubvar.myoptions[3], pubvar.myoptions[4] };
	}

	[Fact]
	public void Test3_PlaysTheWordThenScoresAndRecordsEachAnswerUntilTheLastWord()
	{
		Load("t3Scene");
		// With mypicknum 1, xbase is 0, so item 1's record is at index 1.
		int xbase = 2 * (pubvar.mypicknum - 1);
		var asked = new List<int>();
		for (int item = 1; item <= pubvar.numWdLearn; item++)
		{
			int target = pubvar.myoptions[0], slot = pubvar.myoptions[5];
			Assert.Equal(item, pubvar.xitem);
			Assert.True(Played(dic.fn[target]));
			int[] options = Options();
			Assert.Equal(4, options.Distinct().Count());
			Assert.Equal(target, options[slot - 1]);
			// The first five buttons are not options; the next four carry the option words.
			Assert.Equal(options.Select(o => dic.chnword[o]), Texts("button").Skip(5).Take(4));
			asked.Add(target);
			Player.Log.Clear();
			// Item 1 is replayed with F10 and answered right, and item 2 is answered wrong. Later
			// items are answered by clicking the correct word's text, which must score the same as
			// AnswerRight.
			if (item == 1)
			{
				Player.Key(KeyCode.F10);
				Assert.True(Played(dic.fn[target]));
				AnswerRight();
			}
			else if (item == 2)
				AnswerWrong();
			else
				Click(dic.chnword[options[slot - 1]]);
			int a = xbase + item;
			Assert.Equal(target, pubvar.mypick.pwid[a]);
			Assert.Equal(slot, pubvar.mypick.tx[a]);
			Assert.Equal(dic.chnword[options[3]], pubvar.mypick.myopt4[a]);
			Assert.Equal(options[3], pubvar.mypick.myopt4num[a]);
			Assert.Equal(item != 2, pubvar.mypick.rightwrong[a]);
			// A wrong answer is recorded as the slot after the correct one, wrapping round: slot 4
			// gives 4 % 4 + 1 = 1.
			Assert.Equal(item == 2 ? (slot % 4 + 1).ToString() : slot.ToString(), pubvar.mypick.youranswer[a]);
		}
		// Every word index from 0 to numWdLearn - 1 is asked exactly once.
		Assert.Equal(Enumerable.Range(0, pubvar.numWdLearn), asked.OrderBy(w => w));
		Assert.Contains("Right: " + (pubvar.numWdLearn - 1) + "   Wrong: 1", Texts("label"));

		// An answer after the last item leaves the right tally at numWdLearn - 1, with none left
		// unanswered.
		AnswerRight();
		Assert.True(pubvar.xEnd);
		Assert.Equal(pubvar.numWdLearn - 1, pubvar.oxs[0, 3]);
		Assert.Equal(0, pubvar.oxs[2, 3]);
		Click(pubvar.StrTable[7]);
		Assert.Equal("t4Scene", Player.Scene);
		NoExceptions();
	}

	[Fact]
	public void Test4_OffersTheTrueSpellingAmongThreeMisspellings_InAnOrderOfItsOwn()
	{
		// Test 3 is run first so that its records exist for the order comparison below.
		TakeTest(3, i => true);
		Load("t4Scene");
		bool phrase = false;
		while (!pubvar.xEnd)
		{
			string word = dic.engword[pubvar.myoptions[0]];
			string[] shown = { pubvar.xoopt1, pubvar.xoopt2, pubvar.xoopt3, pubvar.xoopt4 };
			Assert.Equal(shown, Texts("button").Skip(5).Take(4));
			Assert.Equal(word, shown[pubvar.myoptions[5] - 1]);
			var fakes = shown.Where((s, i) => i != pubvar.myoptions[5] - 1).ToList();
			Assert.Equal(3, fakes.Distinct().Count());
			Assert.DoesNotContain(word, fakes);
			if (word == "thank you")
			{
				phrase = true;
				// Only the longest word is misspelt.
				Assert.All(fakes, f => Assert.Equal("you", f.Split(' ')[1]));
			}
			AnswerRight();
		}
		Assert.True(phrase);
		Assert.Equal(pubvar.numWdLearn, pubvar.oxs[0, 4]);
		int n = pubvar.numWdLearn;
		// Test 4's run of n records must differ from test 3's, so the words come in another order.
		Assert.NotEqual(pubvar.mypick.pwid.Skip(2 * n + 1).Take(n), pubvar.mypick.pwid.Skip(3 * n + 1).Take(n));
		Click(pubvar.StrTable[7]);
		Assert.Equal("t5Scene", Player.Scene);
		NoExceptions();
	}

	[Fact]
	public void Test5_PlaysTheOptionsInTurnEachButtonLitWhileItsClipPlays()
	{
		Load("t5Scene");
		Assert.Contains(dic.chnword[pubvar.myoptions[0]], Texts("label"));
		// The four option clips play in turn, 0.55 seconds apart.
		for (int i = 1; i <= 4; i++)
		{
			Assert.True(Played(dic.fn[pubvar.myoptions[i]]));
			// The option buttons are the 2nd, 4th, 6th and 8th; only the playing one is lit.
			var lit = Player.Shown.Where(m => m.lit != null).Select(m => m.number);
			Assert.Equal(new[] { 2 * i }, lit);
			Player.Log.Clear();
			Player.Wait(0.55f);
		}
		Assert.DoesNotContain(Player.Shown, m => m.lit != null);

		// Shown item 6 is the third option button, so clicking it replays the third option's clip.
		Player.Click(6);
		Assert.True(Played(dic.fn[pubvar.myoptions[3]]));
		int[] options = Options();
		Click(pubvar.myoptions[5].ToString());
		Assert.Equal(1, pubvar.oxs[0, 5]);
		// Test 5 stores the first option's clip name in myopt1, at 4 * (mypicknum - 1) + 1.
		Assert.Equal(dic.fn[options[0]], pubvar.mypick.myopt1[4 * (pubvar.mypicknum - 1) + 1]);
		Assert.Equal(2, pubvar.xitem);
		NoExceptions();
	}

	[Fact]
	public void Test6_ShowsTheWordAndEndsAtTheReviewMenu()
	{
		Load("t6Scene");
		Assert.Contains(dic.engword[pubvar.myoptions[0]], Texts("label"));
		while (!pubvar.xEnd)
			AnswerWrong();
		Assert.Equal(pubvar.numWdLearn, pubvar.oxs[1, 6]);
		Click(pubvar.StrTable[7]);
		Assert.Equal("anasel", Player.Scene);
		NoExceptions();
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	public void AnswerWhileAClipPlays_StopsItsSourceAndLeavesOnlyTheNextItems(int n)
	{
		Load("t" + n + "Scene");
		// In tests 5 and 6, clicking item 6 starts a clip so that the answer comes while it plays.
		if (n >= 5)
			Player.Click(6);
		AnswerRight();
		Assert.Single(Player.Script.GetComponents<AudioSource>());
		NoExceptions();
	}

	[Fact]
	public void TimeOut_EndsTheTestAndCountsTheItemsLeft()
	{
		Load("t3Scene");
		AnswerRight();
		AnswerWrong();
		// Waiting one second short of timeLimit[3] keeps the test running, and the extra 1.05
		// seconds crosses the limit.
		Player.Wait(pubvar.timeLimit[3] - 1);
		Assert.False(pubvar.xEnd);
		Player.Wait(1.05f);
		Assert.True(pubvar.xEnd);
		Assert.Contains("Time: 0:00", Texts("label"));
		// Two items were answered, so the rest count as left unanswered.
		Assert.Equal(pubvar.numWdLearn - 2, pubvar.oxs[2, 3]);
		// After a timeout, an answer adds nothing to the right tally.
		AnswerRight();
		Assert.Equal(1, pubvar.oxs[0, 3]);
		Assert.Contains(pubvar.StrTable[7], Texts("button"));
		NoExceptions();
	}

	[Fact]
	public void NextBeforeTheEnd_AsksFirst_NoGoesOn_YesOrSpaceEndsAndMovesOn()
	{
		Load("t3Scene");
		// StrTable[6] before the end asks for confirmation with StrTable[155]. StrTable[9]
		// declines it, and StrTable[8] or Space accepts it.
		Click(pubvar.StrTable[6]);
		Assert.Contains(pubvar.StrTable[155], Texts("label"));
		Click(pubvar.StrTable[9]);
		Assert.DoesNotContain(pubvar.StrTable[155], Texts("label"));
		AnswerRight();
		Assert.Equal("t3Scene", Player.Scene);
		Assert.Equal(2, pubvar.xitem);

		Click(pubvar.StrTable[6]);
		Click(pubvar.StrTable[8]);
		Assert.Equal("t4Scene", Player.Scene);
		// Leaving after one answer counts the other numWdLearn - 1 items as left.
		Assert.Equal(pubvar.numWdLearn - 1, pubvar.oxs[2, 3]);

		Click(pubvar.StrTable[6]);
		Player.Key(KeyCode.Space);
		Assert.Equal("t5Scene", Player.Scene);
		Assert.Equal(pubvar.numWdLearn, pubvar.oxs[2, 4]);
		NoExceptions();
	}
}
