using UnityEngine;

/// <summary>
/// One damage upgrade step: the damage value and its price in gold, tokens and dollars.
/// </summary>
[System.Serializable]
public class WepDmgUgdData {

    /*
     * Name:        WepDmgUgdData
     * Desc:        constructor.
     * Param:       int * 4
     * Return:      NULL
     */
	public WepDmgUgdData(int dmg, int gld, int tkn, int dla){
		damage = dmg;
		gold = gld;
		token = tkn;
		dollar = dla;
	}

	public int damage;
	public int gold;
	public int token;
	public int dollar;
}
