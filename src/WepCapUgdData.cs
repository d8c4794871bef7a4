using UnityEngine;

/// <summary>
/// One magazine capacity upgrade step, priced in gold, tokens and dollars.
/// </summary>
[System.Serializable]
public class WepCapUgdData {
   
    /*
     * Name:        WepCapUgdData
     * Desc:        constructor.
     * Param:       int * 4
     * Return:      NULL
     */
	public WepCapUgdData(int cap, int gld, int tkn, int dla){
		capacity = cap;
		gold = gld;
		token = tkn;
		dollar = dla;
	}

	public int capacity;
	public int gold;
	public int token;
	public int dollar;
}
