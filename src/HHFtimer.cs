/*
 * The test's timer: Update counts pubvar.timeRemaining down by the frame's time, and the timer
 * label shows it as m:ss.
 */
using UnityEngine;

public class HHFtimer {

	/// <summary>
	/// True once the time has run out; the time then stays at 0.
	/// </summary>
	public bool TestXOver(){
		pubvar.timeRemaining -= Time.deltaTime;
		if (pubvar.timeRemaining > 0)
			return false;
		pubvar.timeRemaining = 0;
		return true;
	}

	/// <summary>
	/// Whole seconds rounded up, so "0:00" shows only when the time is out: 65.2 gives "1:06".
	/// </summary>
	public string timeStr(float seconds){
		int s = (int) System.Math.Ceiling(seconds);
		return s / 60 + ":" + (s % 60).ToString("00");
	}
}
