/*
 * Runs one challenge battle. It builds the battle scene, player, controller and camera, then
 * Update starts a new wave each time no enemies remain. Each wave spawns enemy counts taken from a
 * per-scene challenge table, at random spots kept away from the player. batchNum is the shared
 * wave counter: Update increments it before starting createEnemies, which reads the table row and
 * scales enemy health from it, and saveWave, unlockScene and placeTreasureBox also key off it.
 * createEnemyEnable and isWaitingCreateEnemy gate wave starts, while pause, resume and retry
 * toggle them. Leaving the battle saves the per-scene best wave and score, tears down every battle
 * object and creates the next flow.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BtlClgFlow : MonoBehaviour
{
	/// <summary>
	/// Current wave number. Awake sets it to GlobalVar.selectBatchNum - 1 and Update adds one just
	/// before each wave starts, so with selectBatchNum 1 the first wave is 1; retry resets it to 0.
	/// </summary>
	private int batchNum;
	/// <summary>
	/// Master switch for spawning. Update only checks for a finished wave while it is true, and
	/// createEnemies holds between spawns, polling every 0.5 s, while it is false. Pause, retry and
	/// the leave coroutines clear it.
	/// </summary>
	private bool createEnemyEnable;
	/// <summary>
	/// Enemies locked by battlePause, kept so battleResume can unlock exactly those and then empty
	/// the list.
	/// </summary>
	private UnityScript.Lang.Array enemyArr;
	/// <summary>
	/// Throttles Update's empty-field check; after each check it is re-armed detectEmyIntervar
	/// seconds ahead.
	/// </summary>
	private EvveriaTimer detectEmyTimer;
	private float detectEmyIntervar;
	/// <summary>
	/// True from the moment createEnemies starts until it has spawned the whole wave or given the
	/// wave back. This stops Update from starting another wave while the field is empty during the
	/// 3 s spawn delay.
	/// </summary>
	private bool isWaitingCreateEnemy;
	/// <summary>
	/// Running total fed by addScore; saveScore stores it as the per-scene best when it beats the
	/// stored value.
	/// </summary>
	private float score;
	private int killsNum;
	/// <summary>
	/// Last treasure box placed; a new one is placed only when this compares equal to null, that is
	/// when none was placed yet or the old one was destroyed.
	/// </summary>
	private GameObject treasureBox;
	private bool isGamePause;
	/// <summary>
	/// True from Awake until Start has finished and while retry is rebuilding; a retry requested
	/// during that time only resumes the battle.
	/// </summary>
	private bool isRetrying;
	
	public     virtual  void  setCreateEnemyEnable ( bool  ceEnable  )  { createEnemyEnable  = ceEnable; }  
	
	public     virtual  bool  getCreateEnemyEnable (   )  { return createEnemyEnable; }  
	
	/// <summary>
	/// Shows the current scene's first story panel on the battle GUI while that scene's story flag
	/// is still 0. Within this class the flag is set to 1 only for Snowberg and Moon, in
	/// unlockScene; unknown scenes show nothing.
	/// </summary>
	public     virtual  void  showStory1 (   )
	{
		Scene  sceneScript   = null ;
				SceneName  sceneName  ;
		sceneScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
		if ( sceneScript  ==null )
		{
			print ( "scene's script not found!" );
		}
		else
		{
			sceneName  = sceneScript.getSceneName (   );
			switch ( sceneName  )
			{
				case     SceneName.GRASSLAND    :
				{
					if ( ZPlayerPrefs.GetInt ( "GrasslandStory" ) == 0 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showGrassLandStory1" ) ;
					}
					break ;
				}
				case     SceneName.BEACH    :
				{
					if ( ZPlayerPrefs.GetInt ( "BeachStory" ) == 0 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showBeachStory1" ) ;
					}
					break ;
				}
				case     SceneName.VOLCANO    :
				{
					if ( ZPlayerPrefs.GetInt ( "VolcanoStory" ) == 0 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showVolcanoStory1" ) ;
					}
					break ;
				}
				case     SceneName.DESERT    :
				{
					if ( ZPlayerPrefs.GetInt ( "DesertStory" ) == 0 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showDesertStory1" ) ;
					}
					break ;
				}
				case     SceneName.SNOWBERG    :
				{
					if ( ZPlayerPrefs.GetInt ( "SnowbergStory" ) == 0 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showSnowbergStory1" ) ;
					}
					break ;
				}
				case     SceneName.MOON    :
				{
					if ( ZPlayerPrefs.GetInt ( "MoonStory" ) == 0 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMoonStory1" ) ;
					}
					break ;
				}
				default    : // Unknown Scene
				{
					break ;
				}
			} // end switch
		}
	}
	
	/// <summary>
	/// Picks a random spawn area from the scene's position table, then a random point inside its x
	/// and z bounds. It keeps re-picking both the area and the point until the point is not closer
	/// than closestDis to the player. If the Scene component is missing, it returns Vector3.zero.
	/// </summary>
	public     virtual  Vector3  getEnemyPos ( float  closestDis  )
	{
		Scene  sceneScript   = null ;
				SceneName  sceneName  ;
		Vector3  newPos  ;
				int  i  ;
		EnemyPosData  epd   = null ;
		Vector3  playerPos  ;
		sceneScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
		if ( sceneScript  ==null )
		{
			print ( "scene's script not found!" );
		}
		else
		{
			sceneName  = sceneScript.getSceneName (   );
			playerPos  = EVVERIAPlayerManager.getCurPlayer (   ).transform.position;
			switch ( sceneName  )
			{
				case     SceneName.GRASSLAND    :
				{
					// Integer Random.Range excludes its upper bound, so this draws indices 0 to
					// 20. The other scenes draw 0–18, 0–21 and 0–17, and each range must stay
					// within its table's length.
					i  = UnityEngine.Random.Range ( 0 , 21 ) ;
					epd  = (EnemyPosData) GameData.GRASSLANDENEMYPOSINFO[i] ;
					break ;
				}
				case     SceneName.BEACH    :
				{
					i  = UnityEngine.Random.Range ( 0 , 21 ) ;
					epd  = (EnemyPosData) GameData.BEACHENEMYPOSINFO[i] ;
					break ;
				}
				case     SceneName.VOLCANO    :
				{
					i  = UnityEngine.Random.Range ( 0 , 21 ) ;
					epd  = (EnemyPosData) GameData.VOLCANOENEMYPOSINFO[i] ;
					break ;
				}
				case     SceneName.DESERT    :
				{
					i  = UnityEngine.Random.Range ( 0 , 19 ) ;
					epd  = (EnemyPosData) GameData.DESERTENEMYPOSINFO[i] ;
					break ;
				}
				case     SceneName.SNOWBERG    :
				{
					i  = UnityEngine.Random.Range ( 0 , 22 ) ;
					epd  = (EnemyPosData) GameData.SNOWBERGENEMYPOSINFO[i] ;
					break ;
				}
				case     SceneName.MOON    :
				{
					i  = UnityEngine.Random.Range ( 0 , 18 ) ;
					epd  = (EnemyPosData) GameData.MOONENEMYPOSINFO[i] ;
					break ;
				}
				default    : // Unknown Scene
				{
					break ;
				}
			} // end switch
			// The point is random within the area's x and z bounds; y is fixed at 0.
			newPos  = new Vector3 ( Random.Range ( epd.xMin , epd.xMax ) , 0 , Random.Range ( epd.zMin , epd.zMax ) ) ;
			// Repeats while the squared offset to the player is below the squared minimum
			// distance. For closestDis 5, a point whose squared offset is under 25 is rejected.
			while ( Helper.vector3SqrMagnitude ( newPos - playerPos ) < Helper.floatSqr ( closestDis ) )
			{
				// Each retry draws a new area as well as a new point, so a rejected area can be
				// picked again.
				switch ( sceneName  )
				{
					case     SceneName.GRASSLAND    :
					{
						i  = UnityEngine.Random.Range ( 0 , 21 ) ;
						epd  = (EnemyPosData) GameData.GRASSLANDENEMYPOSINFO[i] ;
						break ;
					}
					case     SceneName.BEACH    :
					{
						i  = UnityEngine.Random.Range ( 0 , 21 ) ;
						epd  = (EnemyPosData) GameData.BEACHENEMYPOSINFO[i] ;
						break ;
					}
					case     SceneName.VOLCANO    :
					{
						i  = UnityEngine.Random.Range ( 0 , 21 ) ;
						epd  = (EnemyPosData) GameData.VOLCANOENEMYPOSINFO[i] ;
						break ;
					}
					case     SceneName.DESERT    :
					{
						i  = UnityEngine.Random.Range ( 0 , 19 ) ;
						epd  = (EnemyPosData) GameData.DESERTENEMYPOSINFO[i] ;
						break ;
					}
					case     SceneName.SNOWBERG    :
					{
						i  = UnityEngine.Random.Range ( 0 , 22 ) ;
						epd  = (EnemyPosData) GameData.SNOWBERGENEMYPOSINFO[i] ;
						break ;
					}
					case     SceneName.MOON    :
					{
						i  = UnityEngine.Random.Range ( 0 , 18 ) ;
						epd  = (EnemyPosData) GameData.MOONENEMYPOSINFO[i] ;
						break ;
					}
					default    : // Unknown Scene
					{
						break ;
					}
				} // end switch
				newPos  = new Vector3 ( Random.Range ( epd.xMin , epd.xMax ) , 0 , Random.Range ( epd.zMin , epd.zMax ) ) ;
			}
			return newPos;
		}
		return new Vector3 ( ) ;
	}
	
	/// <summary>
	/// Spawns one wave for the current batchNum. After a 3 s wait, if spawning is still enabled, it
	/// reads the wave's row from the scene's challenge table and spawns each enemy kind in turn,
	/// 0.1 s apart: all type A first, then the enlarged type B. If spawning was turned off during
	/// the wait, it gives the wave back by decrementing batchNum, so Update starts the same wave
	/// again later.
	/// </summary>
	public     virtual   IEnumerator createEnemies (   )
	{
		float  clstDis   = 0 ;
		// Set before the first yield so Update, running on the following frames, sees the wave as
		// in progress and does not start another.
		isWaitingCreateEnemy  = true ;
		yield return new WaitForSeconds ( 3 );
		if ( createEnemyEnable  )
		{
			
																		Scene  sceneScript   = null ;
																																				SceneName  sceneName  ;
																																				UnityScript.Lang.Array  ci   = null ;
																																				ChallengeData  cd   = null ;
																																				int [ ]  aTypeNum  = null ;
																																				int []  bTypeNum   = null ;
																																				int  i  ;
																																				int  j  ;
																																				EnemyName  en   = default(EnemyName) ;
																																				GameObject  enemy   = null ;
																										sceneScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
			if ( sceneScript  ==null )
			{
				print ( "scene's script not found!" );
				yield break;
			}
			else
			{
				sceneName  = sceneScript.getSceneName (   );
				switch ( sceneName  )
				{
					case     SceneName.GRASSLAND    :
					{
						ci  = GameData.CHALLENGEGRASSLANDINFO ;
						break ;
					}
					case     SceneName.BEACH    :
					{
						ci  = GameData.CHALLENGEBEACHINFO ;
						break ;
					}
					case     SceneName.VOLCANO    :
					{
						ci  = GameData.CHALLENGEVOLCANOINFO ;
						break ;
					}
					case     SceneName.DESERT    :
					{
						ci  = GameData.CHALLENGEDESERTINFO ;
						break ;
					}
					case     SceneName.SNOWBERG    :
					{
						ci  = GameData.CHALLENGESNOWBERGINFO ;
						break ;
					}
					case     SceneName.MOON    :
					{
						ci  = GameData.CHALLENGEMOONINFO ;
						break ;
					}
					default    : // Unknown Scene
					{
						ci  = null ;
						break ;
					}
				} // end switch
				if ( ci  ==null )
				{
					
					yield break;
				}
				// Rows are indexed from wave 1 and wrap around. With a 30-row table, wave 1 reads
				// row 0, wave 30 reads row 29 and wave 31 reads row 0 again, while health keeps
				// growing with batchNum.
				cd  = (ChallengeData) ci[(batchNum-1)%ci.length] ;
				aTypeNum  = new int [ 10 ] ;
				bTypeNum  = new int [ 12 ] ;
				for ( i = 0 ; i < 10 ; i ++ )
				{
					aTypeNum[ i ] = 0;
				}
				for ( i = 0 ; i < 12 ; i ++ )
				{
					bTypeNum[ i ] = 0;
				}
				// Index i of aTypeNum holds how many of enemy kind i to spawn as type A; bTypeNum
				// does the same for type B, with two extra kinds at indices 10 and 11.
				aTypeNum[ 0 ] = cd.a1Num;
				aTypeNum[ 1 ] = cd.a2Num;
				aTypeNum[ 2 ] = cd.a3Num;
				aTypeNum[ 3 ] = cd.a4Num;
				aTypeNum[ 4 ] = cd.a5Num;
				aTypeNum[ 5 ] = cd.a6Num;
				aTypeNum[ 6 ] = cd.a7Num;
				aTypeNum[ 7 ] = cd.a8Num;
				aTypeNum[ 8 ] = cd.a9Num;
				aTypeNum[ 9 ] = cd.a10Num;
				bTypeNum[ 0 ] = cd.b1Num;
				bTypeNum[ 1 ] = cd.b2Num;
				bTypeNum[ 2 ] = cd.b3Num;
				bTypeNum[ 3 ] = cd.b4Num;
				bTypeNum[ 4 ] = cd.b5Num;
				bTypeNum[ 5 ] = cd.b6Num;
				bTypeNum[ 6 ] = cd.b7Num;
				bTypeNum[ 7 ] = cd.b8Num;
				bTypeNum[ 8 ] = cd.b9Num;
				bTypeNum[ 9 ] = cd.b10Num;
				bTypeNum[ 10 ] = cd.b11Num;
				bTypeNum[ 11 ] = cd.b12Num;
				// The warning appears only when the wave holds VAMPIRE or SATAN, the two kinds
				// that exist only as type B.
				if ( bTypeNum[ 10 ] > 0 || bTypeNum[ 11 ] > 0 )
				{
					EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showWarning" ) ;
				}
				for ( i = 0 ; i < 10 ; i ++ )
				{
					if ( aTypeNum[ i ] > 0 )
					{
						for ( j = 0 ; j < aTypeNum[ i ] ; j ++ )
						{
							// Maps the kind index to an enemy name. UNDEAD and MAGICSKULL may
							// spawn as close as 2 units to the player; every other kind spawns no
							// closer than 5.
							switch ( i )
							{
								case     0    :
								{
									en  = EnemyName.ZOMBIE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     1    :
								{
									en  = EnemyName.REAVER ;
									clstDis  = 5.0f ;
									break ;
								}
								case     2    :
								{
									en  = EnemyName.PANZOMBIE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     3    :
								{
									en  = EnemyName.SHIELDZOMBIE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     4    :
								{
									en  = EnemyName.BIGEYE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     5    :
								{
									en  = EnemyName.GHOST ;
									clstDis  = 5.0f ;
									break ;
								}
								case     6    :
								{
									en  = EnemyName.UNDEAD ;
									clstDis  = 2.0f ;
									break ;
								}
								case     7    :
								{
									en  = EnemyName.MAGICSKULL ;
									clstDis  = 2.0f ;
									break ;
								}
								case     8    :
								{
									en  = EnemyName.SPIDER ;
									clstDis  = 5.0f ;
									break ;
								}
								case     9    :
								{
									en  = EnemyName.ZOMBIEDOG ;
									clstDis  = 5.0f ;
									break ;
								}
								default    : // Unknown Enemy
								{
									break ;
								}
							} // end switch
							// getEnemyPos is called once per enemy, so each enemy is placed
							// against the player's position at that moment.
							enemy  = EVVERIAEnemyManager.createEnemy ( en , getEnemyPos ( clstDis ) , Quaternion.identity ) ;
							enemy.SendMessage ( "setEnemyType" , EnemyType.TYPEA ) ;
							// Type A health grows linearly with the wave. At wave 5, Beach gives
							// 100+10*5 = 150 and Moon gives 350+20*5 = 450; unknown scenes leave
							// health as created.
							switch ( sceneName  )
							{
								case     SceneName.BEACH    :
								{
									enemy.SendMessage ( "setHealth" , (100+10*batchNum) ) ;
									break ;
								}
								case     SceneName.GRASSLAND    :
								{
									enemy.SendMessage ( "setHealth" , (150+12*batchNum) ) ;
									break ;
								}
								case     SceneName.VOLCANO    :
								{
									enemy.SendMessage ( "setHealth" , (200+14*batchNum) ) ;
									break ;
								}
								case     SceneName.DESERT    :
								{
									enemy.SendMessage ( "setHealth" , (250+16*batchNum) ) ;
									break ;
								}
								case     SceneName.SNOWBERG    :
								{
									enemy.SendMessage ( "setHealth" , (300+18*batchNum) ) ;
									break ;
								}
								case     SceneName.MOON    :
								{
									enemy.SendMessage ( "setHealth" , (350+20*batchNum) ) ;
									break ;
								}
								default    : // Unknown Scene
								{
									break ;
								}
							} // end switch
							// Spawns are spaced 0.1 s apart. While spawning is disabled (pause,
							// retry), the loop holds here, polling every 0.5 s, and the rest of
							// the wave continues once it is enabled again.
							yield return new WaitForSeconds ( 0.1f );
							while ( !createEnemyEnable )
							{
								yield return new WaitForSeconds ( 0.5f );
							}
						}
					}
				}
				// Type B enemies come only after every type A enemy of the wave has been spawned.
				for ( i = 0 ; i < 12 ; i ++ )
				{
					if ( bTypeNum[ i ] > 0 )
					{
						for ( j = 0 ; j < bTypeNum[ i ] ; j ++ )
						{
							switch ( i )
							{
								case     0    :
								{
									en  = EnemyName.ZOMBIE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     1    :
								{
									en  = EnemyName.REAVER ;
									clstDis  = 5.0f ;
									break ;
								}
								case     2    :
								{
									en  = EnemyName.PANZOMBIE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     3    :
								{
									en  = EnemyName.SHIELDZOMBIE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     4    :
								{
									en  = EnemyName.BIGEYE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     5    :
								{
									en  = EnemyName.GHOST ;
									clstDis  = 5.0f ;
									break ;
								}
								case     6    :
								{
									en  = EnemyName.UNDEAD ;
									clstDis  = 2.0f ;
									break ;
								}
								case     7    :
								{
									en  = EnemyName.MAGICSKULL ;
									clstDis  = 2.0f ;
									break ;
								}
								case     8    :
								{
									en  = EnemyName.SPIDER ;
									clstDis  = 5.0f ;
									break ;
								}
								case     9    :
								{
									en  = EnemyName.ZOMBIEDOG ;
									clstDis  = 5.0f ;
									break ;
								}
								case     10    :
								{
									en  = EnemyName.VAMPIRE ;
									clstDis  = 5.0f ;
									break ;
								}
								case     11    :
								{
									en  = EnemyName.SATAN ;
									clstDis  = 5.0f ;
									break ;
								}
								default    : // Unknown Enemy
								{
									break ;
								}
							} // end switch
							enemy  = EVVERIAEnemyManager.createEnemy ( en , getEnemyPos ( clstDis ) , Quaternion.identity ) ;
							enemy.SendMessage ( "setEnemyType" , EnemyType.TYPEB ) ;
							// Type B enemies are scaled to twice the size. Their body radius and
							// height are doubled from the values the Enemy component reports, so
							// those values match the 2x scale.
							enemy.transform.localScale = new Vector3 ( 2 , 2 , 2 ) ;
							enemy.SendMessage ( "setBodyRadius" , (((Enemy)enemy.GetComponent(typeof(Enemy))).getBodyRadius()*2) ) ;
							enemy.SendMessage ( "setBodyHeight" , (((Enemy)enemy.GetComponent(typeof(Enemy))).getBodyHeight()*2) ) ;
							// Type B health uses its own per-scene formula. At wave 5 on Beach, a
							// type B enemy gets 50+5*5 = 75 against 150 for type A; on Moon it
							// gets 300+30*5 = 450.
							switch ( sceneName  )
							{
								case     SceneName.BEACH    :
								{
									enemy.SendMessage ( "setHealth" , (50+5*batchNum) ) ;
									break ;
								}
								case     SceneName.GRASSLAND    :
								{
									enemy.SendMessage ( "setHealth" , (100+10*batchNum) ) ;
									break ;
								}
								case     SceneName.VOLCANO    :
								{
									enemy.SendMessage ( "setHealth" , (150+15*batchNum) ) ;
									break ;
								}
								case     SceneName.DESERT    :
								{
									enemy.SendMessage ( "setHealth" , (200+20*batchNum) ) ;
									break ;
								}
								case     SceneName.SNOWBERG    :
								{
									enemy.SendMessage ( "setHealth" , (250+25*batchNum) ) ;
									break ;
								}
								case     SceneName.MOON    :
								{
									enemy.SendMessage ( "setHealth" , (300+30*batchNum) ) ;
									break ;
								}
								default    : // Unknown Scene
								{
									break ;
								}
							} // end switch
							yield return new WaitForSeconds ( 0.1f );
							while ( !createEnemyEnable )
							{
								yield return new WaitForSeconds ( 0.5f );
							}
						}
					}
				}
				// Cleared only after the last spawn, so Update starts the next wave once this
				// wave's enemies are all gone.
				isWaitingCreateEnemy  = false ;
			}
		}
		else
		{
			// Gives the wave back. Update increments batchNum again when it next starts a wave, so
			// the same wave number is replayed instead of skipped.
			batchNum -- ;
			isWaitingCreateEnemy  = false ;
		}
	}
	
	public     virtual  bool  getGamePause (   )  { return isGamePause; }  
	
	/// <summary>
	/// Freezes the battle. It stops spawning, the player's layer-1 animation and the controller,
	/// and locks move and attack on every current enemy, remembering each one in enemyArr for
	/// battleResume.
	/// </summary>
	public     virtual  void  battlePause (   )
	{
								GameObject [ ]  enemies  ;
										GameObject  enemy   = null ;
		EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "resetWaveEffect" ) ;
		createEnemyEnable  = false ;
		EVVERIAPlayerManager.getCurPlayer (   ).SendMessage ( "stopLayer1Anim" ) ;
		enemies  = EVVERIAEnemyManager.getCurEnemies (   ) ;
		foreach ( GameObject  e  in enemies )
		{
			enemy  = e ;
			enemy.SendMessage ( "lockMove" ) ;
			enemy.SendMessage ( "lockAttack" ) ;
			enemyArr.Push ( enemy ) ;
		}
		EVVERIAControllerManager.getCurController (   ).SendMessage ( "disableCtrl" ) ;
		isGamePause  =true ;
	}
	
	/// <summary>
	/// Undoes battlePause. Enemies destroyed in the meantime test false in the if and are skipped.
	/// It also turns spawning and control back on whether or not a pause happened, which is how
	/// retry restarts the battle after rebuilding.
	/// </summary>
	public     virtual  void  battleResume (   )
	{
		GameObject  enemy   = null ;
		foreach ( object item in enemyArr )
		{
			enemy  = (GameObject) item ;
			if ( enemy )
			{
				enemy.SendMessage ( "unlockMove" ) ;
				enemy.SendMessage ( "unlockAttack" ) ;
			}
		}
		enemyArr.Clear (   ) ;
		EVVERIAControllerManager.getCurController (   ).SendMessage ( "enableCtrl" ) ;
		createEnemyEnable  =true ;
		isGamePause  =false ;
	}
	
	/// <summary>
	/// Saves preferences before opening the weapon GUI at z -400.
	/// </summary>
	public     virtual  void  createWeaponGui (   )
	{
		ZPlayerPrefs.Save (   ) ;
		EVVERIAGuiManager.createGui ( GuiName.WEAPONGUI , new Vector3 ( 0 , 0 , -400 ) , Quaternion.identity ) ;
	}
	
	public     virtual  void  dstyWeaponGui (   )  { Destroy ( EVVERIAGuiManager.getGui ( GuiName.WEAPONGUI ) ); }  
	
	/// <summary>
	/// Saves preferences and opens the store GUI at z -400. After 0.5 s, it tells the new GUI which
	/// goods category, type, to show.
	/// </summary>
	public     virtual   IEnumerator createStoreGui ( int  type  )
	{
		ZPlayerPrefs.Save (   ) ;
		EVVERIAGuiManager.createGui ( GuiName.STOREGUI , new Vector3 ( 0 , 0 , -400 ) , Quaternion.identity ) ;
		yield return new WaitForSeconds ( 0.5f );
		EVVERIAGuiManager.getGui ( GuiName.STOREGUI ).SendMessage ( "showGoods" , type ) ;
	}
	
	public     virtual  void  dstyStoreGui (   )  { Destroy ( EVVERIAGuiManager.getGui ( GuiName.STOREGUI ) ); }  
	
	public     virtual  void  reportScore (   )
	{
	}
	
	/// <summary>
	/// Leaves the battle for the choose flow. Best wave and score are saved before the scene is
	/// destroyed, because saveWave and saveScore read the scene's Scene component. Every battle
	/// object is then destroyed. After a 1 s wait, the next flow is created with the choose-GUI
	/// clip looping, and this flow's own object is destroyed last.
	/// </summary>
	public     virtual   IEnumerator goChooseFlow (   )
	{
				GameObject [ ]  curEnemies   = null ;
				GameObject [ ]  curEffects  ;
						int  i  ;
						int  len  ;
				GameObject [ ]  curProps  ;
						int  j  ;
						int  len0  ;
		// Turned off first so Update starts no new wave while the enemies are being destroyed.
		createEnemyEnable  = false ;
		saveWave ( true ) ;
		saveScore ( true ) ;
		ZPlayerPrefs.Save (   ) ;
		Destroy ( EVVERIACameraManager.getCamera ( CameraName.BATTLECAMERA ) ) ;
		Destroy ( EVVERIAControllerManager.getCurController (   ) ) ;
		curEnemies  = EVVERIAEnemyManager.getCurEnemies (   ) ;
		for ( i = 0 , len = curEnemies.Length ; i < len ; ++ i )
		{
			Destroy ( curEnemies[ i ] ) ;
		}
		Destroy ( EVVERIAPlayerManager.getCurPlayer (   ) ) ;
		curEffects  = EVVERIAEffectManager.getCurEffects (   ) ;
		for ( j = 0 , len0 = curEffects.Length ; j < len0 ; ++ j )
		{
			Destroy ( curEffects[ j ] ) ;
		}
		curProps  = EVVERIAPropManager.getCurProps (   ) ;
		for ( j = 0 , len0 = curProps.Length ; j < len0 ; ++ j )
		{
			Destroy ( curProps[ j ] ) ;
		}
		Destroy ( EVVERIASceneManager.getCurScene (   ) ) ;
		Destroy ( EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ) ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.SCENESOUNDEFFCTRLLER ).audio.Stop (   ) ;
		// Unity applies Destroy at the end of the frame; the 1 s wait lets the old battle objects
		// disappear before the new flow is built.
		yield return new WaitForSeconds ( 1.0f );
		EVVERIAFlowManager.createFlow ( FlowName.CHOOSEFLOW ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playChooseGuiClip" ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).audio.loop  =true ;
		reportScore (   ) ;
		Destroy ( gameObject ) ;
	}
	
	/// <summary>
	/// Same save and teardown as goChooseFlow, but the weapon flow comes next.
	/// </summary>
	public     virtual   IEnumerator goWeaponFlow (   )
	{
				GameObject [ ]  curEnemies   = null ;
				GameObject [ ]  curEffects  ;
						int  i  ;
						int  len  ;
				GameObject [ ]  curProps  ;
						int  j  ;
						int  len0  ;
		createEnemyEnable  = false ;
		saveWave ( true ) ;
		saveScore ( true ) ;
		ZPlayerPrefs.Save (   ) ;
		Destroy ( EVVERIACameraManager.getCamera ( CameraName.BATTLECAMERA ) ) ;
		Destroy ( EVVERIAControllerManager.getCurController (   ) ) ;
		curEnemies  = EVVERIAEnemyManager.getCurEnemies (   ) ;
		for ( i = 0 , len = curEnemies.Length ; i < len ; ++ i )
		{
			Destroy ( curEnemies[ i ] ) ;
		}
		Destroy ( EVVERIAPlayerManager.getCurPlayer (   ) ) ;
		curEffects  = EVVERIAEffectManager.getCurEffects (   ) ;
		for ( j = 0 , len0 = curEffects.Length ; j < len0 ; ++ j )
		{
			Destroy ( curEffects[ j ] ) ;
		}
		curProps  = EVVERIAPropManager.getCurProps (   ) ;
		for ( j = 0 , len0 = curProps.Length ; j < len0 ; ++ j )
		{
			Destroy ( curProps[ j ] ) ;
		}
		Destroy ( EVVERIASceneManager.getCurScene (   ) ) ;
		Destroy ( EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ) ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.SCENESOUNDEFFCTRLLER ).audio.Stop (   ) ;
		yield return new WaitForSeconds ( 1.0f );
		EVVERIAFlowManager.createFlow ( FlowName.WEAPONFLOW ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playChooseGuiClip" ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).audio.loop  =true ;
		reportScore (   ) ;
		Destroy ( gameObject ) ;
	}
	
	/// <summary>
	/// Same save and teardown as goChooseFlow, but the map flow comes next.
	/// </summary>
	public     virtual   IEnumerator goMapFlow (   )
	{
				GameObject [ ]  curEnemies   = null ;
				GameObject [ ]  curEffects  ;
						int  i  ;
						int  len  ;
				GameObject [ ]  curProps  ;
						int  j  ;
						int  len0  ;
		createEnemyEnable  = false ;
		saveWave ( true ) ;
		saveScore ( true ) ;
		ZPlayerPrefs.Save (   ) ;
		Destroy ( EVVERIACameraManager.getCamera ( CameraName.BATTLECAMERA ) ) ;
		Destroy ( EVVERIAControllerManager.getCurController (   ) ) ;
		curEnemies  = EVVERIAEnemyManager.getCurEnemies (   ) ;
		for ( i = 0 , len = curEnemies.Length ; i < len ; ++ i )
		{
			Destroy ( curEnemies[ i ] ) ;
		}
		Destroy ( EVVERIAPlayerManager.getCurPlayer (   ) ) ;
		curEffects  = EVVERIAEffectManager.getCurEffects (   ) ;
		for ( j = 0 , len0 = curEffects.Length ; j < len0 ; ++ j )
		{
			Destroy ( curEffects[ j ] ) ;
		}
		curProps  = EVVERIAPropManager.getCurProps (   ) ;
		for ( j = 0 , len0 = curProps.Length ; j < len0 ; ++ j )
		{
			Destroy ( curProps[ j ] ) ;
		}
		Destroy ( EVVERIASceneManager.getCurScene (   ) ) ;
		Destroy ( EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ) ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.SCENESOUNDEFFCTRLLER ).audio.Stop (   ) ;
		yield return new WaitForSeconds ( 1.0f );
		EVVERIAFlowManager.createFlow ( FlowName.MAPFLOW ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playChooseGuiClip" ) ;
		EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).audio.loop  =true ;
		reportScore (   ) ;
		Destroy ( gameObject ) ;
	}
	
	/// <summary>
	/// Restarts the battle from wave 0 in the same scene. It keeps the scene, controller and battle
	/// GUI, but rebuilds the player and camera after saving bests and clearing enemies, effects and
	/// props. While isRetrying is set (during startup or a retry already in progress), it only
	/// calls battleResume.
	/// </summary>
	public     virtual   IEnumerator retry (   )
	{
																		Scene  sceneScript   = null ;
																								GameObject [ ]  curEnemies   = null ;
						int  i  ;
						int  len  ;
				GameObject [ ]  curEffects  ;
						int  j  ;
						int  len0  ;
				GameObject [ ]  curProps  ;
						int  k  ;
						int  len1  ;
		if ( ! isRetrying )
		{
			isRetrying  = true ;
			setCreateEnemyEnable ( false ) ;
			// A wave still spawning or in its spawn delay is dropped: it would otherwise go on with the old
			// run, or index the table with wave 0.
			StopCoroutine ( "createEnemies" ) ; isWaitingCreateEnemy  = false ;
			sceneScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
			if ( sceneScript  ==null )
			{
				print ( "scene's script not found!" );
				yield break;
			}
			else
			{
				// Records are saved before the counters reset, so the run being abandoned still
				// counts toward the best wave and score.
				saveWave ( true ) ;
				saveScore ( true ) ;
				ZPlayerPrefs.Save (   ) ;
				Destroy ( EVVERIACameraManager.getCamera ( CameraName.BATTLECAMERA ) ) ;
				curEnemies  = EVVERIAEnemyManager.getCurEnemies (   ) ;
				for ( i = 0 , len = curEnemies.Length ; i < len ; ++ i )
				{
					Destroy ( curEnemies[ i ] ) ;
				}
				Destroy ( EVVERIAPlayerManager.getCurPlayer (   ) ) ;
				curEffects  = EVVERIAEffectManager.getCurEffects (   ) ;
				for ( j = 0 , len0 = curEffects.Length ; j < len0 ; ++ j )
				{
					Destroy ( curEffects[ j ] ) ;
				}
				curProps  = EVVERIAPropManager.getCurProps (   ) ;
				for ( k = 0 , len1 = curProps.Length ; k < len1 ; ++ k )
				{
					Destroy ( curProps[ k ] ) ;
				}
				yield return new WaitForSeconds ( 1.0f );
				// The player is recreated from the stored selection at the scene's default
				// position, as in Start.
				EVVERIAPlayerManager.createPlayer ( ((PlayerName)ZPlayerPrefs.GetInt("SelectedPlayer")) , sceneScript.getDefaultplayerPos (   ) , Quaternion.identity ) ;
				EVVERIACameraManager.createCamera ( CameraName.BATTLECAMERA , Vector3.zero , Quaternion.identity ) ;
				// With batchNum at 0, the next wave Update starts is wave 1, whatever wave the
				// battle originally began at.
				batchNum  = 0 ;
				score  = 0 ;
				killsNum  = 0 ;
				// battleResume empties enemyArr, whose enemies were destroyed above, re-enables
				// the controller and turns spawning on again.
				battleResume (   ) ;
				EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showHealth" ) ;
				EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "hideBoodPotTeaching" ) ;
				EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "hideWeaponTeaching" ) ;
				Resources.UnloadUnusedAssets (   ) ;
				yield return new WaitForSeconds ( 3.0f );
				// Spawning is set again, and the retry guard released, only after a further 3 s.
				setCreateEnemyEnable ( true ) ;
				isRetrying  = false ;
			}
		}
		else
		{
			battleResume (   ) ;
		}
	}
	
	public     virtual  int  getWave (   )  { return batchNum; }  
	
	/// <summary>
	/// Keeps the higher of the stored best wave for the current scene and batchNum. With 12 stored
	/// and batchNum 9, it writes 12 back; with batchNum 15, it writes 15. Unknown scenes read and
	/// write nothing.
	/// </summary>
	public     virtual  void  saveWave ( bool  isSaveUmeng  )
	{
								Scene  scScript   = null ;
										SceneName  sceneName  ;
				int  bn   = 0 ;
		scScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
		if ( scScript  ==null )
		{
			print ( "scene's script not found!" );
		}
		else
		{
			sceneName  = scScript.getSceneName (   );
			switch ( sceneName  )
			{
				case     SceneName.GRASSLAND    :
				{
					bn  = ZPlayerPrefs.GetInt ( "GrasslandWave" ) ;
					break ;
				}
				case     SceneName.BEACH    :
				{
					bn  = ZPlayerPrefs.GetInt ( "BeachWave" ) ;
					break ;
				}
				case     SceneName.VOLCANO    :
				{
					bn  = ZPlayerPrefs.GetInt ( "VolcanoWave" ) ;
					break ;
				}
				case     SceneName.DESERT    :
				{
					bn  = ZPlayerPrefs.GetInt ( "DesertWave" ) ;
					break ;
				}
				case     SceneName.SNOWBERG    :
				{
					bn  = ZPlayerPrefs.GetInt ( "SnowbergWave" ) ;
					break ;
				}
				case     SceneName.MOON    :
				{
					bn  = ZPlayerPrefs.GetInt ( "MoonWave" ) ;
					break ;
				}
				default    : // Unknown Scene
				{
					break ;
				}
			} // end switch
			if ( batchNum > bn )
			{
				bn  = batchNum ;
			}
			switch ( sceneName  )
			{
				case     SceneName.GRASSLAND    :
				{
					ZPlayerPrefs.SetInt ( "GrasslandWave" , bn ) ;
					break ;
				}
				case     SceneName.BEACH    :
				{
					ZPlayerPrefs.SetInt ( "BeachWave" , bn ) ;
					break ;
				}
				case     SceneName.VOLCANO    :
				{
					ZPlayerPrefs.SetInt ( "VolcanoWave" , bn ) ;
					break ;
				}
				case     SceneName.DESERT    :
				{
					ZPlayerPrefs.SetInt ( "DesertWave" , bn ) ;
					break ;
				}
				case     SceneName.SNOWBERG    :
				{
					ZPlayerPrefs.SetInt ( "SnowbergWave" , bn ) ;
					break ;
				}
				case     SceneName.MOON    :
				{
					ZPlayerPrefs.SetInt ( "MoonWave" , bn ) ;
					break ;
				}
				default    : // Unknown Scene
				{
					break ;
				}
			} // end switch
		}
	}
	
	public     virtual  void  addScore ( float  sc  )  { score  += sc; }  
	
	public     virtual  float  getScore (   )  { return score; }  
	
	/// <summary>
	/// Same max-keeping as saveWave, applied to the float score under the scene's score key. With
	/// 850.5 stored and a score of 1200, it writes 1200.
	/// </summary>
	public     virtual  void  saveScore ( bool  isSaveUmeng  )
	{
								Scene  scScript   = null ;
										SceneName  sceneName  ;
				float  bs   = 0 ;
		scScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
		if ( scScript  ==null )
		{
			print ( "scene's script not found!" );
		}
		else
		{
			sceneName  = scScript.getSceneName (   );
			switch ( sceneName  )
			{
				case     SceneName.GRASSLAND    :
				{
					bs  = ZPlayerPrefs.GetFloat ( "GrasslandScore" ) ;
					break ;
				}
				case     SceneName.BEACH    :
				{
					bs  = ZPlayerPrefs.GetFloat ( "BeachScore" ) ;
					break ;
				}
				case     SceneName.VOLCANO    :
				{
					bs  = ZPlayerPrefs.GetFloat ( "VolcanoScore" ) ;
					break ;
				}
				case     SceneName.DESERT    :
				{
					bs  = ZPlayerPrefs.GetFloat ( "DesertScore" ) ;
					break ;
				}
				case     SceneName.SNOWBERG    :
				{
					bs  = ZPlayerPrefs.GetFloat ( "SnowbergScore" ) ;
					break ;
				}
				case     SceneName.MOON    :
				{
					bs  = ZPlayerPrefs.GetFloat ( "MoonScore" ) ;
					break ;
				}
				default    : // Unknown Scene
				{
					break ;
				}
			} // end switch
			if ( score > bs )
			{
				bs  = score ;
			}
			switch ( sceneName  )
			{
				case     SceneName.GRASSLAND    :
				{
					ZPlayerPrefs.SetFloat ( "GrasslandScore" , bs ) ;
					break ;
				}
				case     SceneName.BEACH    :
				{
					ZPlayerPrefs.SetFloat ( "BeachScore" , bs ) ;
					break ;
				}
				case     SceneName.VOLCANO    :
				{
					ZPlayerPrefs.SetFloat ( "VolcanoScore" , bs ) ;
					break ;
				}
				case     SceneName.DESERT    :
				{
					ZPlayerPrefs.SetFloat ( "DesertScore" , bs ) ;
					break ;
				}
				case     SceneName.SNOWBERG    :
				{
					ZPlayerPrefs.SetFloat ( "SnowbergScore" , bs ) ;
					break ;
				}
				case     SceneName.MOON    :
				{
					ZPlayerPrefs.SetFloat ( "MoonScore" , bs ) ;
					break ;
				}
				default    : // Unknown Scene
				{
					break ;
				}
			} // end switch
		}
	}
	
	public     virtual  void  addKillsNum ( int  kn  )  { killsNum  += kn; }  
	
	public     virtual  int  getKillsNum (   )  { return killsNum; }  
	
	/// <summary>
	/// Update calls this right after incrementing batchNum, so it fires when the given wave starts.
	/// Beach wave 15 unlocks Grassland and Grassland wave 20 unlocks Volcano. Wave 30 of Volcano,
	/// Desert and Snowberg unlocks Desert, Snowberg and Moon in turn. Each unlock happens once,
	/// guarded by its Unlock key, and also sets that scene's ShowNew flag.
	/// </summary>
	public     virtual  void  unlockScene (   )
	{
		Scene  sceneScript   = null ;
				SceneName  sceneName  ;
		sceneScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
		if ( sceneScript  ==null )
		{
			print ( "scene's script not found!" );
		}
		else
		{
			sceneName  = sceneScript.getSceneName (   );
			switch ( sceneName  )
			{
				case     SceneName.BEACH    :
				{
					if ( batchNum  ==15 && ZPlayerPrefs.GetInt ( "GrasslandUnlock" ) == 0 )
					{
						ZPlayerPrefs.SetInt ( "GrasslandUnlock" , 1 ) ;
						ZPlayerPrefs.SetInt ( "GrasslandShowNew" , 1 ) ;
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMessage" , "祝贺您！成功解锁了新的关卡，本关卡通关，可继续挑战后续关卡！" ) ;
					}
					break ;
				}
				case     SceneName.GRASSLAND    :
				{
					if ( batchNum  ==20 && ZPlayerPrefs.GetInt ( "VolcanoUnlock" ) == 0 )
					{
						ZPlayerPrefs.SetInt ( "VolcanoUnlock" , 1 ) ;
						ZPlayerPrefs.SetInt ( "VolcanoShowNew" , 1 ) ;
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMessage" , "祝贺您！成功解锁了新的关卡，本关卡通关，可继续挑战后续关卡！" ) ;
					}
					break ;
				}
				case     SceneName.VOLCANO    :
				{
					if ( batchNum  ==30 && ZPlayerPrefs.GetInt ( "DesertUnlock" ) == 0 )
					{
						ZPlayerPrefs.SetInt ( "DesertUnlock" , 1 ) ;
						ZPlayerPrefs.SetInt ( "DesertShowNew" , 1 ) ;
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMessage" , "祝贺您！成功解锁了新的关卡，本关卡通关，可继续挑战后续关卡！" ) ;
					}
					break ;
				}
				case     SceneName.DESERT    :
				{
					if ( batchNum  ==30 && ZPlayerPrefs.GetInt ( "SnowbergUnlock" ) == 0 )
					{
						ZPlayerPrefs.SetInt ( "SnowbergUnlock" , 1 ) ;
						ZPlayerPrefs.SetInt ( "SnowbergShowNew" , 1 ) ;
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMessage" , "祝贺您！成功解锁了新的关卡，本关卡通关，可继续挑战后续关卡！" ) ;
					}
					break ;
				}
				case     SceneName.SNOWBERG    :
				{
					if ( batchNum  ==30 && ZPlayerPrefs.GetInt ( "MoonUnlock" ) == 0 )
					{
						ZPlayerPrefs.SetInt ( "MoonUnlock" , 1 ) ;
						ZPlayerPrefs.SetInt ( "MoonShowNew" , 1 ) ;
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMessage" , "祝贺您！成功解锁了新的关卡，本关卡通关，可继续挑战后续关卡！" ) ;
						// The second Snowberg story is shown only together with the Moon unlock
						// and then marked seen, which also stops showStory1 from showing
						// Snowberg's first story again.
						if ( ZPlayerPrefs.GetInt ( "SnowbergStory" ) == 0 )
						{
							EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showSnowbergStory2" ) ;
							ZPlayerPrefs.SetInt ( "SnowbergStory" , 1 ) ;
						}
					}
					break ;
				}
				case     SceneName.MOON    :
				{
					// Moon has nothing to unlock. Wave 30 shows its second story once, and the
					// wave 40 message is shown every time wave 40 is reached.
					if ( batchNum  ==30 && ZPlayerPrefs.GetInt ( "MoonStory" ) == 0 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMoonStory2" ) ;
						ZPlayerPrefs.SetInt ( "MoonStory" , 1 ) ;
					}
					if ( batchNum  ==40 )
					{
						EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showMessage" , "祝贺您！游戏通关，但可以继续挑战该关卡!" ) ;
					}
					break ;
				}
				default    : // Unknown Scene
				{
					break ;
				}
			} // end switch
		}
	}
	
	/// <summary>
	/// Places a treasure box at the scene's default player position when none exists. Its health is
	/// 200*batchNum, for example 2000 at wave 10; Update calls this every tenth wave.
	/// </summary>
	public     virtual  void  placeTreasureBox (   )
	{
		Vector3  pos   = new Vector3 ( ) ;
		if ( treasureBox==null )
		{
			pos  = ((Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) )).getDefaultplayerPos (   ) ;
			treasureBox  = EVVERIAPropManager.createProp ( PropName.TREASUREBOX , pos , Quaternion.identity ) ;
			treasureBox.SendMessage ( "setHealth" , (200*batchNum) ) ;
		}
	}
	
	/// <summary>
	/// Weighted random track, chosen by the first threshold that ran stays below: 20% grassland,
	/// 40% beach, 30% desert and 10% cover-GUI clip.
	/// </summary>
	public     virtual  void  playBeachBgMusic (   )
	{
		float  ran  ;
		ran  = UnityEngine.Random.Range ( 0.0f , 1.0f ) ;
		if ( ran  < 0.2f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGrasslandClip" ) ;
		}
		else if ( ran  < 0.6f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playBeachClip" ) ;
		}
		else if ( ran  < 0.9f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playDesertClip" ) ;
		}
		else
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playCoverGuiClip" ) ;
		}
	}
	
	/// <summary>
	/// Grassland weights: 30% grassland, 20% beach, 30% desert (both 0.5–0.75 and 0.75–0.8 play it)
	/// and 20% go-ahead.
	/// </summary>
	public     virtual  void  playGrasslandBgMusic (   )
	{
		float  ran  ;
		ran  = UnityEngine.Random.Range ( 0.0f , 1.0f ) ;
		if ( ran  < 0.3f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGrasslandClip" ) ;
		}
		else if ( ran  < 0.5f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playBeachClip" ) ;
		}
		else if ( ran  < 0.75f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playDesertClip" ) ;
		}
		else if ( ran  < 0.8f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playDesertClip" ) ;
		}
		else
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGoAheadClip" ) ;
		}
	}
	
	/// <summary>
	/// Volcano weights: 10% grassland, 10% beach, 30% volcano, 15% desert, 20% mars and 15%
	/// go-ahead.
	/// </summary>
	public     virtual  void  playVolcanoBgMusic (   )
	{
		float  ran  ;
		ran  = UnityEngine.Random.Range ( 0.0f , 1.0f ) ;
		if ( ran  < 0.1f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGrasslandClip" ) ;
		}
		else if ( ran  < 0.2f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playBeachClip" ) ;
		}
		else if ( ran  < 0.5f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playVolcanoClip" ) ;
		}
		else if ( ran  < 0.65f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playDesertClip" ) ;
		}
		else if ( ran  < 0.85f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playMarsClip" ) ;
		}
		else
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGoAheadClip" ) ;
		}
	}
	
	/// <summary>
	/// Desert weights: 10% each for grassland, beach and volcano, 25% desert, 10% mars, 20% foreign
	/// land and 15% go-ahead.
	/// </summary>
	public     virtual  void  playDesertBgMusic (   )
	{
		float  ran  ;
		ran  = UnityEngine.Random.Range ( 0.0f , 1.0f ) ;
		if ( ran  < 0.1f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGrasslandClip" ) ;
		}
		else if ( ran  < 0.2f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playBeachClip" ) ;
		}
		else if ( ran  < 0.3f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playVolcanoClip" ) ;
		}
		else if ( ran  < 0.55f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playDesertClip" ) ;
		}
		else if ( ran  < 0.65f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playMarsClip" ) ;
		}
		else if ( ran  < 0.85f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playForeignLandClip" ) ;
		}
		else
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGoAheadClip" ) ;
		}
	}
	
	/// <summary>
	/// Snowberg weights: 10% each for grassland, beach and volcano, 15% desert, 20% snowberg, 10%
	/// mars, 10% foreign land and 15% go-ahead.
	/// </summary>
	public     virtual  void  playSnowbergBgMusic (   )
	{
		float  ran  ;
		ran  = UnityEngine.Random.Range ( 0.0f , 1.0f ) ;
		if ( ran  < 0.1f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGrasslandClip" ) ;
		}
		else if ( ran  < 0.2f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playBeachClip" ) ;
		}
		else if ( ran  < 0.3f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playVolcanoClip" ) ;
		}
		else if ( ran  < 0.45f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playDesertClip" ) ;
		}
		else if ( ran  < 0.65f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playSnowbergClip" ) ;
		}
		else if ( ran  < 0.75f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playMarsClip" ) ;
		}
		else if ( ran  < 0.85f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playForeignLandClip" ) ;
		}
		else
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGoAheadClip" ) ;
		}
	}
	
	/// <summary>
	/// Moon weights: 6% each for grassland, beach, volcano, desert and snowberg, 20% moon, 10%
	/// mars, 10% foreign land, 15% hero and 15% go-ahead.
	/// </summary>
	public     virtual  void  playMoonBgMusic (   )
	{
		float  ran  ;
		ran  = UnityEngine.Random.Range ( 0.0f , 1.0f ) ;
		if ( ran  < 0.06f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGrasslandClip" ) ;
		}
		else if ( ran  < 0.12f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playBeachClip" ) ;
		}
		else if ( ran  < 0.18f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playVolcanoClip" ) ;
		}
		else if ( ran  < 0.24f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playDesertClip" ) ;
		}
		else if ( ran  < 0.3f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playSnowbergClip" ) ;
		}
		else if ( ran  < 0.5f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playMoonClip" ) ;
		}
		else if ( ran  < 0.6f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playMarsClip" ) ;
		}
		else if ( ran  < 0.7f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playForeignLandClip" ) ;
		}
		else if ( ran  < 0.85f )
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playHeroClip" ) ;
		}
		else
		{
			EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).SendMessage ( "playGoAheadClip" ) ;
		}
	}
	
	/// <summary>
	/// Sets up state before Start runs. isRetrying starts true so retry cannot do a full restart
	/// until Start has finished building the battle.
	/// </summary>
	public     virtual  void  Awake (   )
	{
		batchNum  = GlobalVar.selectBatchNum-1 ;
		createEnemyEnable  = false ;
		enemyArr  = new UnityScript.Lang.Array (   ) ;
		detectEmyTimer  = new EvveriaTimer (   ) ;
		detectEmyIntervar  = 1.0f ;
		isWaitingCreateEnemy  = false ;
		score  = 0 ;
		killsNum  = 0 ;
		isGamePause  = false ;
		isRetrying  = true ;
	}
	
	/// <summary>
	/// Builds the battle in order: flow name, battle GUI, scene, ambient light, player, controller,
	/// then a camera told to follow the player. A ManipulateMode of 1 selects CONTROLLER1; any
	/// other value selects CONTROLLER2.
	/// </summary>
	public     virtual   IEnumerator Start (   )
	{
						GameObject  curScene   = null ;
								GameObject  curPlayer   = null ;
		Scene  sceneScript   = null ;
		gameObject.SendMessage ( "setFlowName" , FlowName.BTLCLGFLOW ) ;
		EVVERIAGuiManager.createGui ( GuiName.BATTLEGUI , new Vector3 ( 0 , 0 , -400 ) , Quaternion.identity ) ;
		curScene  = EVVERIASceneManager.createScene ( GlobalVar.selectScene ) ;
		sceneScript  = (Scene) curScene.GetComponent ( typeof(Scene) );
		if ( sceneScript  ==null )
		{
			print ( "scene's script not found!" );
			yield break;
		}
		else
		{
			sceneScript.setCurAmbLight ( sceneScript.getDefaultAmbLight (   ) ) ;
			EVVERIAPlayerManager.createPlayer ( ((PlayerName)ZPlayerPrefs.GetInt("SelectedPlayer")) , sceneScript.getDefaultplayerPos (   ) , Quaternion.identity ) ;
			if ( ZPlayerPrefs.GetInt ( "ManipulateMode" ) == 1 )
			{
				EVVERIAControllerManager.createController ( ControllerName.CONTROLLER1 ) ;
			}
			else
			{
				EVVERIAControllerManager.createController ( ControllerName.CONTROLLER2 ) ;
			}
			EVVERIACameraManager.createCamera ( CameraName.BATTLECAMERA , Vector3.zero , Quaternion.identity ) ;
			EVVERIACameraManager.getCamera ( CameraName.BATTLECAMERA ).SendMessage ( "followPlayer" ) ;
			// After 0.5 s, spawning is enabled, so Update starts the first wave on its next check,
			// and the story panel is shown at the same moment.
			yield return new WaitForSeconds ( 0.5f );
			createEnemyEnable  = true ;
			showStory1 (   ) ;
			yield return new WaitForSeconds ( 3.0f );
			isRetrying  = false ;
		}
	}
	
	public     virtual  void  Update (   )
	{
		GameObject [ ]  enemies  ;
				Scene  sceneScript   = null ;
		SceneName  sceneName  ;
		// The empty-field check runs at most once per detectEmyIntervar, and only while spawning
		// is enabled.
		if ( createEnemyEnable && detectEmyTimer.isTimeUp (   ) )
		{
			enemies  = EVVERIAEnemyManager.getCurEnemies (   ) ;
			// A wave counts as finished when no enemies remain and createEnemies is not mid-wave.
			// Bests are saved before the increment, so the wave just cleared is the one recorded.
			if ( enemies.Length  == 0 && ! isWaitingCreateEnemy )
			{
				saveWave ( false ) ;
				saveScore ( false ) ;
				ZPlayerPrefs.Save (   ) ;
				batchNum ++ ;
				EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showBatchNum" , batchNum ) ;
				// Started by name so retry can stop it with StopCoroutine("createEnemies").
				StartCoroutine ( "createEnemies" );
				// The weapon teaching appears when wave 5 starts, as long as its flag is still 0.
				if ( batchNum  ==5 && ZPlayerPrefs.GetInt ( "WeaponTeaching" ) == 0 )
				{
					EVVERIAGuiManager.getGui ( GuiName.BATTLEGUI ).SendMessage ( "showWeaponTeaching" ) ;
				}
				unlockScene (   ) ;
				// Every tenth wave (10, 20, 30 and so on) places a treasure box, then saves
				// preferences.
				if ( batchNum % 10 == 0 )
				{
					placeTreasureBox (   ) ;
					ZPlayerPrefs.Save (   ) ;
				}
			}
			// Re-armed after every check, whether or not a wave was started.
			detectEmyTimer.setTime ( Time.time + detectEmyIntervar ) ;
		}
		// Whenever the background-music source is not playing, a new weighted random track is
		// picked for the current scene, so tracks follow one another for the length of the battle.
		if ( ! EVVERIASoundManager.getSoundCtrller ( SoundCtrllerName.BGMUSICCTRLLER ).audio.isPlaying )
		{
			sceneScript  = (Scene) EVVERIASceneManager.getCurScene (   ).GetComponent ( typeof(Scene) );
			if ( sceneScript  ==null )
			{
				print ( "scene's script not found!" );
			}
			else
			{
				sceneName  = sceneScript.getSceneName (   );
				switch ( sceneName  )
				{
					case     SceneName.GRASSLAND    :
					{
						playGrasslandBgMusic (   ) ;
						break ;
					}
					case     SceneName.BEACH    :
					{
						playBeachBgMusic (   ) ;
						break ;
					}
					case     SceneName.VOLCANO    :
					{
						playVolcanoBgMusic (   ) ;
						break ;
					}
					case     SceneName.DESERT    :
					{
						playDesertBgMusic (   ) ;
						break ;
					}
					case     SceneName.SNOWBERG    :
					{
						playSnowbergBgMusic (   ) ;
						break ;
					}
					case     SceneName.MOON    :
					{
						playMoonBgMusic (   ) ;
						break ;
					}
					default    : // Unknown Scene
					{
						break ;
					}
				} // end switch
			}
		}
	}
}
