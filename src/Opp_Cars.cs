/*
 * On entry by an object tagged "Car", plays a crossing sound, lifts this trigger 18 units on y,
 * then moves one random opponent car to the trigger's new y and a random x from Opp_Cars_Position.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Opp_Cars : MonoBehaviour {
	public GameObject[] Opponent_Cars;
	public float[] Opp_Cars_Position;
	public int random_Number_Car=0;
	public int random_Number_Car_Position=0;
	public AudioClip car_crossing;
	public void Start () {
	}
	public void Update () {
	}
	public void OnTriggerEnter (Collider other) {
		if (other.collider.tag=="Car") {
			this.audio.PlayOneShot(car_crossing);
			Vector3 trigger_position=this.transform.position;
			trigger_position.y+=18;
			this.transform.position=trigger_position;
			// Integer Range excludes its max, so both indexes stay in bounds; both arrays must be
			// non-empty.
			random_Number_Car=UnityEngine.Random.Range(0, Opponent_Cars.Length);
			random_Number_Car_Position=UnityEngine.Random.Range(0, Opp_Cars_Position.Length);
			Vector3 opponent_position=Opponent_Cars[random_Number_Car].transform.position;
			// Reads y after the +18 shift, so the car sits level with the trigger's new spot.
			opponent_position.y=this.transform.position.y;
			Opponent_Cars[random_Number_Car].transform.position=opponent_position;
			opponent_position=Opponent_Cars[random_Number_Car].transform.position;
			opponent_position.x=Opp_Cars_Position[random_Number_Car_Position];
			Opponent_Cars[random_Number_Car].transform.position=opponent_position;
		}
	}
	public void Main () {
	}
}
