/*
 * Spawns one randomly chosen opponent prefab at this object's position and keeps the spawner 10
 * units above the car on y. A spawn happens at Start and again each time
 * Opponent_to_be_generated_using_random_number is invoked, which the respawn trigger does by
 * message.
 */
using UnityEngine;

public class Opponent_Car_Genertor_Script : MonoBehaviour {

	public GameObject[] Opponent_Car_total;
	private int spawnObjectIndex;
	public GameObject car;
	
	void Start()
	{
		Opponent_to_be_generated_using_random_number();
	}
	// Update is called once per frame
	void Update () 
	{
        Vector3 translate_to = new Vector3(transform.position.x,car.transform.position.y+10f,transform.position.z);
        transform.position = translate_to;
	}

    void Opponent_to_be_generated_using_random_number()
    {

        Debug.Log("Jamie");

        // The integer Range excludes its upper bound, so the index is 0 to Length-1. With an empty
        // array the index is 0, and Generate_opponent then throws.
        spawnObjectIndex = UnityEngine.Random.Range(0, Opponent_Car_total.Length);

        Generate_opponent();

    }
	
	
	void Generate_opponent()
	{
		Instantiate (Opponent_Car_total[spawnObjectIndex],transform.position,Opponent_Car_total[spawnObjectIndex].transform.rotation);
	}
}
