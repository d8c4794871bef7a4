using UnityEngine;

/// <summary>
/// A rectangular x/z area where an enemy may be. The constructor does not check that each min is no
/// larger than its max.
/// </summary>
[System.Serializable]
public class EnemyPosData {
	
    /*
     * Name:        EnemyPosData
     * Desc:        constructor.
     *              record the pos range for the enemy living.
     * Param:       float * 4 
     * Return:      NULL
     */    
	public EnemyPosData(float xmin, float xmax, float zmin, float zmax){
		xMin = xmin;
		xMax = xmax;
		zMin = zmin;
		zMax = zmax;
	}

	public float xMin;
	public float xMax;
	public float zMin;
	public float zMax;
}
