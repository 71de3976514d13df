/*
 * Removes an opponent car when it reaches this trigger and asks the generator to spawn a
 * replacement. Each tag pair from Opponent_Car_1 to Opponent_Car_10 runs the same two steps. Other
 * tags are ignored.
 */
using UnityEngine;

public class car_to_delete_and_respawn : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "Opponent_Car_1"||other.collider.tag == "Opponent_Car_2")
		{
			// The generator is found by object name on every hit. DontRequireReceiver stops
			// SendMessage from logging an error if no component has the method. If no object has
			// that name, Find returns null and the call throws.
			GameObject.Find("Opponent_Car_Genertor1").SendMessage ("Opponent_to_be_generated_using_random_number", SendMessageOptions.DontRequireReceiver);
			// Destroys the object that owns the touching collider.
			Destroy(other.gameObject);
		}
		else if(other.collider.tag == "Opponent_Car_3"||other.collider.tag == "Opponent_Car_4")
		{
			GameObject.Find("Opponent_Car_Genertor1").SendMessage ("Opponent_to_be_generated_using_random_number", SendMessageOptions.DontRequireReceiver);
			Destroy(other.gameObject);
		}
		else if(other.collider.tag == "Opponent_Car_5"||other.collider.tag == "Opponent_Car_6")
		{
			GameObject.Find("Opponent_Car_Genertor1").SendMessage ("Opponent_to_be_generated_using_random_number", SendMessageOptions.DontRequireReceiver);
			Destroy(other.gameObject);
		}
		else if(other.collider.tag == "Opponent_Car_7"||other.collider.tag == "Opponent_Car_8")
		{
			GameObject.Find("Opponent_Car_Genertor1").SendMessage ("Opponent_to_be_generated_using_random_number", SendMessageOptions.DontRequireReceiver);
			Destroy(other.gameObject);
		}
		else if(other.collider.tag == "Opponent_Car_9"||other.collider.tag == "Opponent_Car_10")
		{
			GameObject.Find("Opponent_Car_Genertor1").SendMessage ("Opponent_to_be_generated_using_random_number", SendMessageOptions.DontRequireReceiver);
			Destroy(other.gameObject);
		}
	}
}
