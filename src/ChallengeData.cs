/*
 * Stores the monster counts for one chapter's challenges as a plain serializable record. The
 * constructor copies each argument into the matching public field, with no checks or derived
 * values. It takes two type numbers, ten a-counts and twelve b-counts.
 */
using System;
using UnityEngine;

/// <summary>
/// The attribute lets Unity serialize instances held in fields of its components.
/// </summary>
[System.Serializable]
public class ChallengeData {

    /*
     * Name:        ChallengeData
     * Desc:        constructor.
     *              record the monsters number for the challenges in each chapter.
     * Param:       int, object, int * 22
     * Return:      NULL
     */
	public ChallengeData(int aTNum, 
	                     object bTNum, 
	                     int a1num, 
	                     int a2num, 
	                     int a3num,
	                     int a4num,
	                     int a5num,
	                     int a6num,
	                     int a7num,
	                     int a8num,
	                     int a9num,
	                     int a10num,
	                     int b1num,
	                     int b2num,
	                     int b3num,
	                     int b4num,
	                     int b5num,
	                     int b6num,
	                     int b7num,
	                     int b8num,
	                     int b9num,
	                     int b10num,
	                     int b11num,
	                     int b12num
	                     ){
            aTypeNum = aTNum;
        // bTNum arrives as an object and the Boo runtime helper turns it into an int; if that call
        // throws, aTypeNum is already set but no count field is.
        bTypeNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(bTNum);			
		// Counts are stored as given: zero or negative values pass through unchanged.
		a1Num = a1num;
		a2Num = a2num; 
		a3Num = a3num;
		a4Num = a4num;
		a5Num = a5num;
		a6Num = a6num;
		a7Num = a7num;
		a8Num = a8num;
		a9Num = a9num;
		a10Num = a10num;
		b1Num = b1num; 
		b2Num = b2num;
		b3Num = b3num;
		b4Num = b4num;
		b5Num = b5num;
		b6Num = b6num;
		b7Num = b7num;
		b8Num = b8num;
		b9Num = b9num;
		b10Num = b10num;
		b11Num = b11num;
		b12Num = b12num;
	}
	
	/// <summary>
	/// Fields stay public so callers read the counts directly after construction.
	/// </summary>
	public int aTypeNum;
	public int bTypeNum;	
	public int a1Num;
	public int a2Num;
	public int a3Num;
	public int a4Num;
	public int a5Num;
	public int a6Num;
	public int a7Num;
	public int a8Num;
	public int a9Num;
	public int a10Num;
	public int b1Num;
	public int b2Num;
	public int b3Num;
	public int b4Num;
	public int b5Num;
	public int b6Num;
	public int b7Num;
	public int b8Num;
	public int b9Num;
	public int b10Num;
	public int b11Num;
	public int b12Num;
	
}
