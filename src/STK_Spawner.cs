using UnityEngine;
using System.Collections;

 public class STK_Spawner : MonoBehaviour {

 	//spawn point
 	public Transform spawnPoint;

 	//spawn object
 	public Transform spawnObject;

 	//spawn total
 	public int spawnTotal;

 	//time between spawn
 	public int timeBetweenSpawn;

 	//respawn
 	public bool respawn;
 	private bool respawning;
 	public float respawnTimer;
 	public float timer;

 	public Transform spawnCheck;

 	// Use this for initialization
 	void Start () {

 		StartCoroutine( SpawnGameObject() );

 	}//end start

 	//update
 	void Update () {

 		//are we respawning?
 		if(respawn){

 			//are the enemies dead? count respawn timer
 			if(respawning && spawnCheck == null){
				timer += 1f * Time.deltaTime;
			}//end if

			//is the wave spawned AND has x number of seconds passed AND are the enemies dead?
			if(respawning && respawnTimer <= timer && spawnCheck == null){
				
				//reset variables
				respawning = false;
				// Reset so the next wave waits the full respawnTimer again.
				timer = 0f;

				//re-spawn the enemies
				StartCoroutine( SpawnGameObject() );						
			}//end if

 		}//end if

 	}//end update

 	//Spawn GameObject
 	  IEnumerator SpawnGameObject () {

 	 int spawned = 0;

 	 while(spawned < spawnTotal){
 		// Each spawn overwrites spawnCheck, so earlier instances of the wave are not tracked.
 		spawnCheck = (Transform)Instantiate(spawnObject, spawnPoint.transform.position, spawnPoint.transform.rotation);
        // WaitForSeconds uses scaled time, so spawning halts while paused; the wait also follows
        // the last spawn, delaying respawning by timeBetweenSpawn.
        yield return new WaitForSeconds(timeBetweenSpawn);

		spawned++;

 	 }//end while

 	 respawning = true;

   }//end coroutine


 }//end class
