/*
 * Holds the label content choices, from none to combinations of labels, values and percents.
 */
using UnityEngine;

#region Helper Classes
public static class WMG_Enums{
	public enum labelTypes  { 
	    None = 0, 
	    Labels_Only = 1, 
	    Labels_Percents = 2, 
	    Labels_Values = 3, 
	    Labels_Values_Percents = 4, 
	    Values_Only = 5,
	    Percents_Only = 6,
	    Values_Percents = 7
	};
}
#endregion
