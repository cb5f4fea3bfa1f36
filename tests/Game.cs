// What the tests read off the player's screen and how they answer; the statics are shared, so
// the tests run one at a time.
using UnityEngine;
using UnityPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static void Load(string scene)
	{
		Player.Log.Clear();
		Player.Load(scene);
	}

	public static List<string> Texts(string kind = null)
	{
		return Player.Shown.Where(m => kind == null || m.kind == kind).Select(m => m.text).ToList();
	}

	public static Mark Control(string text)
	{
		return Player.Shown.Single(m => m.number > 0 && m.text == text);
	}

	public static void Click(string text)
	{
		Player.Click(Control(text).number);
	}

	public static bool Played(string fn)
	{
		return Player.Log.Contains("played " + fn);
	}

	public static void AnswerRight()
	{
		Player.Key((KeyCode)(48 + pubvar.myoptions[5]));
	}

	public static void AnswerWrong()
	{
		Player.Key((KeyCode)(256 + pubvar.myoptions[5] % 4 + 1));
	}

	/// <summary>Takes test n from its start, answering right the items that right() names.</summary>
	public static void TakeTest(int n, Func<int, bool> right)
	{
		Load("t" + n + "Scene");
		while (!pubvar.xEnd)
		{
			if (right(pubvar.xitem))
				AnswerRight();
			else
				AnswerWrong();
		}
	}

	public static void NoExceptions()
	{
		Assert.DoesNotContain(Player.Log, s => s.StartsWith("exception"));
	}
}
