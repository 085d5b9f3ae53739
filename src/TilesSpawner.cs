using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns tile prefabs at this object's position on a fixed interval. They are parented under one
/// generated object.
/// </summary>
public class TilesSpawner : MonoBehaviour
{
    public GameObject tilesPrefab;
	public GameObject tilesPrefab2;
	GameObject fatherOfTiles;
    //tiles spawning interval
    public float interval = 1.5f;

    // Use this for initialization
    void Start()
    {
        // Created before the coroutines start, because every spawned tile is parented to it.
        // Scenes other than 1000 and 511 spawn nothing.
        fatherOfTiles = new GameObject();

        if (Controller.me.SceneNum == 1000)
        {
            //create new tile every [interval] seconds
            StartCoroutine("TilesSpawn");
        }else if(Controller.me.SceneNum == 511){
			StartCoroutine("TilesSpawn2");
		}
    }

    // Update is called once per frame
    void Update()
    {
    }

    // function to spawn tiles
	IEnumerator TilesSpawn2(){
		// Scene 511 first drops 12 tiles of the second prefab, then switches to the first prefab
		// indefinitely. i stays 12, so the second loop never ends.
		int i=0;
		while(i<12){
			i++;
			GameObject spawnedTile = (GameObject)Instantiate(tilesPrefab2); //Create tile
			spawnedTile.transform.position = transform.position; //Set its position to spawner's position
			spawnedTile.transform.parent = fatherOfTiles.transform;
			yield return new WaitForSeconds(interval);    
		}
		
		while(i==12){
			GameObject spawnedTile = (GameObject)Instantiate(tilesPrefab); //Create tile
			spawnedTile.transform.position = transform.position; //Set its position to spawner's position
			spawnedTile.transform.parent = fatherOfTiles.transform;
			// The extra 0.026s gives the later tiles a period of interval + 0.026, e.g. 1.526s at
			// the default 1.5.
			yield return new WaitForSeconds(interval+0.026f);    
		}
	}
	
    IEnumerator TilesSpawn()
    {
        // Runs until the object is destroyed or disabled. The tile count is unbounded.
        while (true)
        {
            GameObject spawnedTile = (GameObject)Instantiate(tilesPrefab); //Create tile
            spawnedTile.transform.position = transform.position; //Set its position to spawner's position
			spawnedTile.transform.parent = fatherOfTiles.transform;
            yield return new WaitForSeconds(interval);            
        }
    }
}
