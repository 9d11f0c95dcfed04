/*
 * Supplies a fixed adjacency table for 23 map slots. Each call to getAdjacentValue builds a new
 * list in which the array at list position i holds the zero-based indices of the slots next to
 * slot i.
 */
using System.Collections.Generic;
using System.Linq;

public class MapLvlAdjacent {

	public MapLvlAdjacent() { }

	// index start from 0 inclusive value
	public List<int[]> getAdjacentValue() {
		List<int[]> _getAdjacentValue = new List<int[]>();

		// Array names count from 1 but the slots count from 0, so indexMap1 describes slot 0 and
		// indexMap23 describes slot 22; every listed value lies between 0 and 22.
		int[] indexMap1 		= new int[] { 1, 9 };
		int[] indexMap2 	 	= new int[] { 0, 2, 9 };
		int[] indexMap3 	 	= new int[] { 1, 3, 9 };
		int[] indexMap4 	 	= new int[] { 2, 4, 7, 8, 9 };
		int[] indexMap5 	 	= new int[] { 3, 5, 7 };
		int[] indexMap6 	 	= new int[] { 4, 6, 7, 15 };
		int[] indexMap7 	 	= new int[] { 5, 7, 15, 16 };
		int[] indexMap8 	 	= new int[] { 3, 4, 5, 6, 8, 14, 15 };
		int[] indexMap9 	 	= new int[] { 3, 7, 9, 12, 13, 14 };
		int[] indexMap10 		= new int[] { 0, 1, 2, 3, 8, 10, 12 };
		int[] indexMap11 		= new int[] { 9, 11, 12, 22 };
		int[] indexMap12 		= new int[] { 10, 12, 13, 20, 21, 22 };
		int[] indexMap13 	 	= new int[] { 8, 9, 10, 11, 13 };
		int[] indexMap14 	 	= new int[] { 8, 11, 12, 14, 19, 20 };
		int[] indexMap15 	 	= new int[] { 7, 8, 13, 15, 18, 19 };
		int[] indexMap16 	 	= new int[] { 5, 6, 7, 14, 16, 17, 18 };
		int[] indexMap17 	 	= new int[] { 6, 15, 17 };
		int[] indexMap18 	 	= new int[] { 15, 16, 18 };
		int[] indexMap19 	 	= new int[] { 14, 15, 17, 19 };
		int[] indexMap20 	 	= new int[] { 13, 14, 18, 20 };
		int[] indexMap21 	 	= new int[] { 11, 13, 19, 21 };
		int[] indexMap22 	 	= new int[] { 11, 20, 22 };
		int[] indexMap23 	 	= new int[] { 10, 11, 21 };

		// The add order alone decides which slot each array describes, so inserting or reordering
		// an entry shifts every later slot. For example, result[0] is {1, 9} and result[9] is {0,
		// 1, 2, 3, 8, 10, 12}.
		_getAdjacentValue.Add(indexMap1);
		_getAdjacentValue.Add(indexMap2);
		_getAdjacentValue.Add(indexMap3);
		_getAdjacentValue.Add(indexMap4);
		_getAdjacentValue.Add(indexMap5);
		_getAdjacentValue.Add(indexMap6);
		_getAdjacentValue.Add(indexMap7);
		_getAdjacentValue.Add(indexMap8);
		_getAdjacentValue.Add(indexMap9);
		_getAdjacentValue.Add(indexMap10);
		_getAdjacentValue.Add(indexMap11);
		_getAdjacentValue.Add(indexMap12);
		_getAdjacentValue.Add(indexMap13);
		_getAdjacentValue.Add(indexMap14);
		_getAdjacentValue.Add(indexMap15);
		_getAdjacentValue.Add(indexMap16);
		_getAdjacentValue.Add(indexMap17);
		_getAdjacentValue.Add(indexMap18);
		_getAdjacentValue.Add(indexMap19);
		_getAdjacentValue.Add(indexMap20);
		_getAdjacentValue.Add(indexMap21);
		_getAdjacentValue.Add(indexMap22);
		_getAdjacentValue.Add(indexMap23);

		// A new list and new arrays are made on each call, so a caller that changes the result
		// does not alter what later calls return.
		return _getAdjacentValue;
	}
}
