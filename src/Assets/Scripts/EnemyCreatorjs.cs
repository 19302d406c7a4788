/*
 * Spawns a level's hazards and enemies from counts and timings held in GS. StartMe first places
 * static walls and traps at random points found by GetLocation, which uses IsNear to keep them off
 * buildings and off each other. It then starts four coroutines that release bombs, tracking bombs,
 * dynamic walls and enemies in timed waves. Each coroutine ticks once a second, counts only
 * unpaused seconds, and ends once its wave limit is passed. Moving traps and walls are spawned at
 * this object's own position.
 */
using UnityEngine;
using System; 
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class EnemyCreatorjs : MonoBehaviour {
	/// <summary>
	/// Prefabs cloned by the methods below.
	/// </summary>
	public GameObject StaticWall;
	public GameObject pStaticWall;
	public GameObject StaticTrap1;
	public GameObject pStaticTrap1;
	public GameObject MovingTrap1;
	public GameObject MovingWall;
	public GameObject pMovingWall;
	public GameObject Bomb;
	public GameObject TrackBomb;
	public GameObject DynamicWall;
	/// <summary>
	/// Enemy1 to Enemy11 are picked by number in CreateEnemies; a type number outside 1 to 11 falls
	/// back to Enemy11.
	/// </summary>
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Enemy8;
	public GameObject Enemy9;
	public GameObject Enemy10;
	public GameObject Enemy11;
	/// <summary>
	/// Not a Unity message, so it must be called from elsewhere. In arcade mode (ArcadeMode 1)
	/// nothing is spawned. Static pieces are placed synchronously, then the four coroutines run on
	/// this component and stop if it is destroyed or deactivated.
	/// </summary>
	public virtual void StartMe (  ) {
		if ( GS.ArcadeMode  ==  1 ) {
			return ;
		}
		CreateAllEnemies ();
		StartCoroutine ( CreateBombs () );
		StartCoroutine ( CreateTrackBombs () );
		StartCoroutine ( CreateDynamicWalls () );
		StartCoroutine ( CreateEnemies () );
	}
	/// <summary>
	/// Each piece placed through GetLocation avoids the static walls and traps already in the
	/// scene, so later groups keep clear of earlier ones. Moving traps and walls skip this check.
	/// </summary>
	public virtual void CreateAllEnemies (  ) {
		CreateStaticWalls ();
		CreatepStaticWalls ();
		CreateStaticTrap1s ();
		CreatepStaticTrap1s ();
		CreateMovingTrap1s ();
		CreateMovingWalls ();
		CreatepMovingWalls ();
	}
	public virtual void CreateStaticWalls (  ) {
		int i = 1;
		for(;i <= GS.StaticWalls;i++)
		{
			GameObject C = ((GameObject)UnityEngine.Object.Instantiate(StaticWall, GetLocation(), Quaternion.identity));
			// Picks 0, 90, 180 or 270 degrees, since the integer Range(0, 4) excludes 4.
			int w = UnityEngine.Random.Range(0, 4)*90;
			Vector3 x = C.transform.eulerAngles;
			x.y = w;
			C.transform.eulerAngles = x;
		}
	}
	public virtual Vector3 GetLocation (  ) {
		float x = 0;
		float z = 0;
		float minx = 0;
		float maxx = 0;
		// Before every search the generator is reseeded with a value from 1 to 999, drawn from its
		// own current state.
		UnityEngine.Random.seed = UnityEngine.Random.Range(1, 1000);
		// Range(1, 3) returns 1 or 2, so each side is chosen half the time. The strip from -5 to 5
		// is never used.
		if ( UnityEngine.Random.Range(1, 3)  ==  1 ) {
			// Left playable grid
			minx = -31;
			maxx = -5;
		}
		else {
			// Right playable grid
			minx = 5;
			maxx = 31;
		}
		int invalid = 1;
		int loops = 0;
		while ( invalid  ==  1 ) {
			x = UnityEngine.Random.Range(minx, maxx);
			// Integer overload: z is a whole number from -18 to 1, while x is any float in the
			// chosen range.
			z = UnityEngine.Random.Range(-18, 2);
			loops++;
			// Hard cap: after 200 tries the last candidate is returned even if it lies near a
			// building.
			if ( loops  >  200 ) {
				break;
			}
			// A point within 4 units of a building on both axes is rejected: invalid stays 1 and a
			// new point is drawn.
			if ( IsNear ( x,z, "building",4, 4 )  ==  1 ) {
			}
			else {
				// After 100 tries, the first point clear of buildings is accepted without checking
				// its spacing from other walls and traps.
				if ( loops  >  100 ) {
					break;
				}
				// Other static walls and traps must be at least 2 units away on x or on z.
				if ( IsNear ( x,z, "staticwall",2, 2 )  ==  1 ) {
					continue;
				}
				if ( IsNear ( x,z, "pstaticwall",2, 2 )  ==  1 ) {
					continue;
				}
				if ( IsNear ( x,z, "statictrap1",2, 2 )  ==  1 ) {
					continue;
				}
				if ( IsNear ( x,z, "pstatictrap1",2, 2 )  ==  1 ) {
					continue;
				}
				invalid = 0;
			}
		}
		// y is fixed at 3 for every placement.
		return new Vector3 ( x, 3, z );
	}
	/// <summary>
	/// Same search as GetLocation, but it only keeps 4 units clear of buildings and of
	/// Player-tagged objects, and has no 100-try relaxation. Used for dynamic walls.
	/// </summary>
	public virtual Vector3 GetLocation2 (  ) {
		float x = 0;
		float z = 0;
		float minx = 0;
		float maxx = 0;
		UnityEngine.Random.seed = UnityEngine.Random.Range(1, 1000);
		if ( UnityEngine.Random.Range(1, 3)  ==  1 ) {
			// Left playable grid
			minx = -31;
			maxx = -5;
		}
		else {
			// Right playable grid
			minx = 5;
			maxx = 31;
		}
		int invalid = 1;
		int loops = 0;
		while ( invalid  ==  1 ) {
			x = UnityEngine.Random.Range(minx, maxx);
			z = UnityEngine.Random.Range(-18, 2);
			loops++;
			if ( loops  >  200 ) {
				break;
			}
			if ( IsNear ( x,z, "building",4, 4 )  ==  1 ) {
			}
			else {
				if ( IsNear ( x,z, "Player",4, 4 )  ==  1 ) {
					continue;
				}
				invalid = 0;
			}
		}
		return new Vector3 ( x, 3, z );
	}
	/// <summary>
	/// Returns 1 when any object with the tag lies within minx on x and within minz on z, a box
	/// test rather than a distance. Returns 0 otherwise, including when no object has the tag.
	/// Example: point (10, -5) with a building at (12, -3) gives d1 = 2 and d2 = 2, which is near
	/// for 4, 4 but not for 2, 2.
	/// </summary>
	public virtual int IsNear ( float locx, float locz, string tagvalue, float minx, float minz ) {
		GameObject cube = null;
		IEnumerator enum1 = GameObject.FindGameObjectsWithTag ( tagvalue ).GetEnumerator();
		while (enum1.MoveNext()) {
			object obj1 = enum1.Current;
			if(!(obj1 is GameObject)) {
			obj1 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj1, typeof(GameObject));
			}
			cube = ((GameObject)obj1);
			float d1 = Mathf.Abs(locx-cube.transform.position.x);
			float d2 = Mathf.Abs(locz-cube.transform.position.z);
			if ( d1 < minx && !(d2 >= minz) ) {
				return 1;
			}
		}
		return 0;
	}
	public virtual void CreatepStaticWalls (  ) {
		int i = 1;
		for(;i <= GS.pStaticWalls;i++)
		{
			GameObject C = ((GameObject)UnityEngine.Object.Instantiate(pStaticWall, GetLocation(), Quaternion.identity));
			int w = UnityEngine.Random.Range(0, 4)*90;
			Vector3 x = C.transform.eulerAngles;
			x.y = w;
			C.transform.eulerAngles = x;
		}
	}
	public virtual void CreateStaticTrap1s (  ) {
		int i = 1;
		for(;i <= GS.StaticTrap1s;i++)
		{
			UnityEngine.Object.Instantiate(StaticTrap1, GetLocation(), Quaternion.identity);
		}
	}
	public virtual void CreatepStaticTrap1s (  ) {
		int i = 1;
		for(;i <= GS.pStaticTrap1s;i++)
		{
			UnityEngine.Object.Instantiate(pStaticTrap1, GetLocation(), Quaternion.identity);
		}
	}
	public virtual void CreateMovingTrap1s (  ) {
		int i = 1;
		for(;i <= GS.MovingTrap1s;i++)
		{
			// Moving pieces all start at this creator's position rather than at a searched spot.
			UnityEngine.Object.Instantiate(MovingTrap1, transform.position, Quaternion.identity);
		}
	}
	public virtual void CreateMovingWalls (  ) {
		int i = 1;
		for(;i <= GS.MovingWalls;i++)
		{
			UnityEngine.Object.Instantiate(MovingWall, transform.position, Quaternion.identity);
		}
	}
	public virtual void CreatepMovingWalls (  ) {
		int i = 1;
		for(;i <= GS.pMovingWalls;i++)
		{
			UnityEngine.Object.Instantiate(pMovingWall, transform.position, Quaternion.identity);
		}
	}
	/// <summary>
	/// Each unpaused second counter rises by one, and a wave fires when it equals BombWaitTime.
	/// Starting counter 1 to 4 below that value puts the first wave on the 2nd to 5th unpaused
	/// tick. Example: wait 10 and draw 3 give counter 7, 8, 9, 10, so the fourth tick spawns. After
	/// that, waves are BombWaitTime seconds apart.
	/// </summary>
	public virtual IEnumerator CreateBombs (  ) {
		if ( GS.MaxBombs  ==  0 ) {
			yield  break;
		}
		int counter = GS.BombWaitTime - UnityEngine.Random.Range(1, 5);
		int BombCount = 0;
		int i = 0;
		while(true)
		{
			yield return new WaitForSeconds(1);
			// Paused seconds still pass but don't advance the counter, so a pause delays the next
			// wave.
			if ( GS.GamePaused  ==  0 ) {
				
				if ( counter == GS.BombWaitTime ) {
					
					// Waves run while BombCount is at most MaxBombs, so MaxBombs + 1 waves spawn.
					// The next due tick ends the coroutine.
					if ( BombCount  <=  GS.MaxBombs ) {
						
						// Each wave drops BombNumber bombs at a random x from -25 to 24, on either
						// the z = -18 or the z = 2 edge.
						for(i = 1;i < GS.BombNumber + 1;i++)
						{
							// Random Location on Grid
							Vector3 location = new Vector3();
							location.x = UnityEngine.Random.Range(-25, 25);
							if ( UnityEngine.Random.Range(1, 3)  ==  1 ) {
								location.z = -18;
							}
							else {
								location.z = 2;
							}
							location.y = 3;
							GameObject bomb = ((GameObject)UnityEngine.Object.Instantiate(Bomb, location, Quaternion.identity));
							// Each bomb removes itself BombLifeTime seconds after spawning,
							// independent of this loop.
							UnityEngine.Object.Destroy(bomb, GS.BombLifeTime);
						}
						BombCount++;
					}
					else {
						yield break;
					}
					counter = 0;
				}
				counter++;
			}
		}
	}
	/// <summary>
	/// Same timing and wave limit as CreateBombs, using the TrackBomb settings.
	/// </summary>
	public virtual IEnumerator CreateTrackBombs (  ) {
		if ( GS.MaxTrackBombs  ==  0 ) {
			yield  break;
		}
		int counter = GS.TrackBombWaitTime - UnityEngine.Random.Range(1, 5);
		int BombCount = 0;
		int i = 0;
		while(true)
		{
			yield return new WaitForSeconds(1);
			if ( GS.GamePaused  ==  0 ) {
				
				if ( counter == GS.TrackBombWaitTime ) {
					
					if ( BombCount  <=  GS.MaxTrackBombs ) {
						
						for(i = 1;i < GS.TrackBombNumber + 1;i++)
						{
							// Random Location on Grid
							Vector3 location = new Vector3();
							location.x = UnityEngine.Random.Range(-25, 25);
							if ( UnityEngine.Random.Range(1, 3)  ==  1 ) {
								location.z = -18;
							}
							else {
								location.z = 2;
							}
							// location.y is never set here, so tracking bombs start at y = 0,
							// unlike bombs, which start at y = 3.
							GameObject bomb = ((GameObject)UnityEngine.Object.Instantiate(TrackBomb, location, Quaternion.identity));
							UnityEngine.Object.Destroy(bomb, GS.TrackBombLifeTime);
						}
						BombCount++;
					}
					else {
						yield break;
					}
					counter = 0;
				}
				counter++;
			}
		}
	}
	/// <summary>
	/// Same timing as CreateBombs, but walls are placed with GetLocation2, so they avoid buildings
	/// and the player. They are destroyed after DynamicWallsLifeTime.
	/// </summary>
	public virtual IEnumerator CreateDynamicWalls (  ) {
		if ( GS.MaxDynamicWalls  ==  0 ) {
			yield  break;
		}
		int counter = GS.DynamicWallsWaitTime - UnityEngine.Random.Range(1, 5);
		int BombCount = 0;
		int i = 0;
		while(true)
		{
			yield return new WaitForSeconds(1);
			if ( GS.GamePaused  ==  0 ) {
				
				if ( counter == GS.DynamicWallsWaitTime ) {
					
					if ( BombCount  <=  GS.MaxDynamicWalls ) {
						
						for(i = 1;i < GS.DynamicWallsNumber + 1;i++)
						{
							// Random Location on Grid
							GameObject bomb = ((GameObject)UnityEngine.Object.Instantiate(DynamicWall, GetLocation2(), Quaternion.identity));
							UnityEngine.Object.Destroy(bomb, GS.DynamicWallsLifeTime);
						}
						BombCount++;
					}
					else {
						yield break;
					}
					counter = 0;
				}
				counter++;
			}
		}
	}
	/// <summary>
	/// Unlike the other three, counter starts at EnemyWaitTime, so the first wave spawns on the
	/// first unpaused tick. Later waves are EnemyWaitTime seconds apart, and MaxEnemies + 1 waves
	/// run.
	/// </summary>
	public virtual IEnumerator CreateEnemies (  ) {
		if ( GS.MaxEnemies  ==  0 ) {
			yield  break;
		}
		print(GS.MaxEnemies);
		int counter = GS.EnemyWaitTime;
		int EnemyCount = 0;
		int i = 0;
		while(true)
		{
			yield return new WaitForSeconds(1);
			if ( GS.GamePaused  ==  0 ) {
				print(counter);
				if ( counter == GS.EnemyWaitTime ) {
					
					if ( EnemyCount  <=  GS.MaxEnemies ) {
						
						for(i = 1;i < GS.EnemiesNumber + 1;i++)
						{
							// Random Location on Grid
							Vector3 location = new Vector3();
							// Each enemy gets its own random point with x from -25 to 24 and z
							// from -18 to 1.
							location.x = UnityEngine.Random.Range(-25, 25);
							location.z = UnityEngine.Random.Range(-18, 2);
							location.y = 3;
							int etype = 0;
							// The whole first wave uses HighestEnemy. Later enemies are drawn from
							// LowestEnemy to HighestEnemy inclusive; the +1 covers the integer
							// Range's exclusive upper bound.
							if ( EnemyCount  ==  0 ) {
								etype = GS.HighestEnemy;
							}
							else {
								etype = UnityEngine.Random.Range(GS.LowestEnemy, GS.HighestEnemy+1);
							}
							switch(etype) {
							case 1:
								UnityEngine.Object.Instantiate(Enemy1, location, Quaternion.identity);
								
								break;
							case 2:
								UnityEngine.Object.Instantiate(Enemy2, location, Quaternion.identity);
								
								break;
							case 3:
								UnityEngine.Object.Instantiate(Enemy3, location, Quaternion.identity);
								
								break;
							case 4:
								UnityEngine.Object.Instantiate(Enemy4, location, Quaternion.identity);
								
								break;
							case 5:
								UnityEngine.Object.Instantiate(Enemy5, location, Quaternion.identity);
								
								break;
							case 6:
								UnityEngine.Object.Instantiate(Enemy6, location, Quaternion.identity);
								
								break;
							case 7:
								UnityEngine.Object.Instantiate(Enemy7, location, Quaternion.identity);
								
								break;
							case 8:
								UnityEngine.Object.Instantiate(Enemy8, location, Quaternion.identity);
								
								break;
							case 9:
								UnityEngine.Object.Instantiate(Enemy9, location, Quaternion.identity);
								
								break;
							case 10:
								UnityEngine.Object.Instantiate(Enemy10, location, Quaternion.identity);
								
								break;
							case 11:
								UnityEngine.Object.Instantiate(Enemy11, location, Quaternion.identity);
								
								break;
							default:
								UnityEngine.Object.Instantiate(Enemy11, location, Quaternion.identity);
								
								break;
							}
							// Counts every enemy spawned, across all waves.
							GS.EnemiesCreated++;
						}
						EnemyCount++;
					}
					else {
						yield break;
					}
					counter = 0;
				}
				counter++;
			}
		}
	}
}
