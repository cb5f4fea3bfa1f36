/*
 * Declares generic helpers that swap two values or two lists and that update a cached value while
 * setting a change flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// Cache, flag and swapped values are passed by ref, so an implementation changes the caller's own
/// variables rather than local copies.
/// </summary>
public interface IWMG_Caching_Functions {
	/* Update a cache object along with notifying that a value has changed
	 * cache - the cached value
	 * val - the new value
	 * flag - the variable to notify a change
	 */
	void updateCacheAndFlagList<T>(ref List<T> cache, List<T> val, ref bool flag);

	/* Update a cache object along with notifying that a value has changed
	 * cache - the cached value
	 * val - the new value
	 * flag - the variable to notify a change
	 */
	void updateCacheAndFlag<T>(ref T cache, T val, ref bool flag);
	
	/* Swap two values. val1 will hold val2's original data and vice-versa
	 * val1 - the first value
	 * val2 - the second value
	 */
	void SwapVals<T> (ref T val1, ref T val2);
	
	/* Swap two lists. val1 will hold val2's original data and vice-versa
	 * val1 - the first list
	 * val2 - the second list
	 */
	void SwapValsList<T> (ref List<T> val1, ref List<T> val2);
}
