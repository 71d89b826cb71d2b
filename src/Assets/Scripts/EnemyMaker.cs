/*
 * Spawns enemies from three sources: the top edge at a random x, and fixed left and right points.
 * Each source has its own countdown. When a countdown drops below zero, a random prefab from that
 * source's array is cloned there and named with a shared running count, and the countdown
 * restarts.
 */
using UnityEngine;

public class EnemyMaker : MonoBehaviour {

	public GameObject[] enemy;
	public GameObject[] enemyL;
	public GameObject[] enemyR;
	private Vector3 position;
	/// <summary>
	/// The first spawns come after 0.5, 1 and 2 seconds, and later gaps are random between 0 and 5
	/// seconds.
	/// </summary>
	private float waitTimeTop=0.5f;
	private float waitTimeL=1f;
	private float waitTimeR=2f;
	private int eNumber=0;
	private Vector3 positionL = new Vector3(-130,0,0);
	private Vector3 positionR = new Vector3(135,0,0);

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		waitTimeTop -= Time.deltaTime;
		waitTimeL -= Time.deltaTime;
		waitTimeR -= Time.deltaTime;

		if (waitTimeTop < 0) {
			position = new Vector3 (Random.Range (-90f, 90f), 120, 0);
			GameObject enemynew;
			// The int overload of Random.Range excludes its upper bound, so ran is always a valid
			// index into a non-empty array.
			int ran = Random.Range(0,enemy.Length);
			enemynew = Instantiate (enemy[ran], position, enemy[ran].transform.rotation) as GameObject;
			eNumber += 1;
			enemynew.name = eNumber.ToString ();
			waitTimeTop = Random.Range (0f, 5f);
		} 
		if (waitTimeL < 0) {
			GameObject enemynewL;
			int ranL = Random.Range(0,enemyL.Length);
			enemynewL = Instantiate (enemyL[ranL], positionL, enemyL[ranL].transform.rotation) as GameObject;
			eNumber += 1;
			enemynewL.name = eNumber.ToString ();
			waitTimeL = Random.Range (0f, 5f);
		} 
		if (waitTimeR < 0) {
			GameObject enemynewR;
			int ranR = Random.Range(0,enemyR.Length);
			enemynewR = Instantiate (enemyR[ranR], positionR, enemyR[ranR].transform.rotation) as GameObject;
			eNumber += 1;
			enemynewR.name = eNumber.ToString ();
			waitTimeR = Random.Range (0f, 5f);
		}
	}
}
