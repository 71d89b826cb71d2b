/*
 * Spawns enemies in three lanes like the easy mode. Its difficulty pool starts with a single 3–8 s
 * entry and grows every 2 s with ever shorter ranges, so spawn waits shrink quickly.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyMakerSurvival : MonoBehaviour {
	
	public GameObject[] enemy;
	public GameObject[] enemyL;
	public GameObject[] enemyR;
	private Vector3 position;
	private float waitTimeTop=0.5f;
	private float waitTimeL=1f;
	private float waitTimeR=2f;
	private int eNumber=0;
	private Vector3 positionL = new Vector3(-130,0,0);
	private Vector3 positionR = new Vector3(135,0,0);
	private List<RandomLimits> difficulty = new List<RandomLimits>();
	private float waitTimeDifficulty=5;
	// Use this for initialization
	void Start () {
		// With only one starting entry, the (2,6) entry added at about 5 s already makes half of
		// the draws shorter.
		difficulty.Add (new RandomLimits (3,8));
	}
	
	// Update is called once per frame
	void Update () {
		
		
		controlDifficulty ();
		
		waitTimeTop -= Time.deltaTime;
		waitTimeL -= Time.deltaTime;
		waitTimeR -= Time.deltaTime;
		
		if (waitTimeTop < 0) {
			position = new Vector3 (Random.Range (-90f, 90f), 120, 0);
			GameObject enemynew;
			int ran = Random.Range(0,enemy.Length);
			enemynew = Instantiate (enemy[ran], position, enemy[ran].transform.rotation) as GameObject;
			eNumber += 1;
			enemynew.name = eNumber.ToString ();
			RandomLimits limitsTop = difficulty[Random.Range(0,difficulty.Count)];
			// A lane waits at least the chosen entry's start. Once (0.2,1.5) entries are in the
			// pool, a single lane can fire about every 0.2 s.
			waitTimeTop = Random.Range (limitsTop.randomStart, limitsTop.randomEnd);
		} 
		if (waitTimeL < 0) {
			GameObject enemynewL;
			int ranL = Random.Range(0,enemyL.Length);
			enemynewL = Instantiate (enemyL[ranL], positionL, enemyL[ranL].transform.rotation) as GameObject;
			eNumber += 1;
			enemynewL.name = eNumber.ToString ();
			RandomLimits limitsL = difficulty[Random.Range(0,difficulty.Count)];
			waitTimeL = Random.Range (limitsL.randomStart, limitsL.randomEnd);
		} 
		if (waitTimeR < 0) {
			GameObject enemynewR;
			int ranR = Random.Range(0,enemyR.Length);
			enemynewR = Instantiate (enemyR[ranR], positionR, enemyR[ranR].transform.rotation) as GameObject;
			eNumber += 1;
			enemynewR.name = eNumber.ToString ();
			RandomLimits limitsR = difficulty[Random.Range(0,difficulty.Count)];
			waitTimeR = Random.Range (limitsR.randomStart, limitsR.randomEnd);
		}
	}
	
	void controlDifficulty(){
		
		waitTimeDifficulty-=Time.deltaTime;
		
		// Before 20 s, (2,6) entries are added at about 5, 7 and so on up to 19 s, eight in all,
		// so they outnumber the one (3,8) entry. From 20 to 120 s the entries are (0.5,3), and
		// from 120 to 300 s they are (0.2,1.5). After 300 s nothing more is added, but the pool
		// keeps its entries.
		if (Time.timeSinceLevelLoad < 20 && waitTimeDifficulty < 0) {
			difficulty.Add (new RandomLimits (2, 6));
			waitTimeDifficulty=2;
		} else if (Time.timeSinceLevelLoad > 20 && Time.timeSinceLevelLoad<120 && waitTimeDifficulty < 0) {
			difficulty.Add (new RandomLimits (0.5f, 3));
			waitTimeDifficulty=2;
		} else if (Time.timeSinceLevelLoad > 120 && Time.timeSinceLevelLoad<300 && waitTimeDifficulty < 0) {
			difficulty.Add (new RandomLimits (0.2f, 1.5f));
			waitTimeDifficulty=2;
		}
		
	}
	

}
