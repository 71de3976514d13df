/*
 * When the car enters this trigger, the next Update creates a path tile 40 units above this
 * object, at x and z of 0, and destroys it after 8 seconds. The flag carries the trigger event
 * over to Update and is cleared after one spawn, so one entry makes one tile.
 */
using UnityEngine;

public class Path_Generation_Using_SpawnPoints : MonoBehaviour {

	public GameObject path_tile;
	private bool is_car_found;
	private float path_position;

	public GameObject path_to_del;

	// Use this for initialization
	void Start () 
	{
		is_car_found = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(is_car_found)
		{
			path_position = transform.position.y+40f;
			path_to_del = Instantiate(path_tile,new Vector3(0f,path_position,0f),Quaternion.identity) as GameObject;
			Destroy(path_to_del,8f);
			is_car_found = false; 
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.collider.tag == "Car")
		{
			is_car_found = true; 
		}
	}
	void OnTriggerExit (Collider other)
	{
		// Any exit clears the flag. If the car leaves before the next Update runs, no tile is
		// made.
		is_car_found = false; 
	}
}
