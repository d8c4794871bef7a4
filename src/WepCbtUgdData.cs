using UnityEngine;

/// <summary>
/// One reload time upgrade step. changeBltTime is a float, while the three prices are whole
/// numbers.
/// </summary>
[System.Serializable]
public class WepCbtUgdData {

	
    /*
     * Name:        WepCbtUgdData
     * Desc:        constructor.
     * Param:       float, int * 3
     * Return:      NULL
     */
	public WepCbtUgdData(float cbt, int gld, int tkn, int dla){
		changeBltTime = cbt;
		gold = gld;
		token = tkn;
		dollar = dla;
	}
	
	public float changeBltTime;
	public int gold;
	public int token;
	public int dollar;

}
