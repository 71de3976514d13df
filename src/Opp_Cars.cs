using System;
using UnityEngine;

[System.Serializable]
public class Opp_Cars : MonoBehaviour {
	/// <summary>
	/// Index range for the random pick below; must be non-empty, or indexing the array throws when
	/// a car enters the trigger.
	/// </summary>
	public GameObject[] Opponent_Cars;
	/// <summary>
	/// Lane x positions; one is chosen per trigger, so it must hold at least one entry.
	/// </summary>
	public float[] Opp_Cars_Position;
	public int random_Number_Car=0;
	public int random_Number_Car_Position=0;
	public AudioClip car_crossing;
	public void Start () {
	}
	public void Update () {
	}
	public void OnTriggerEnter (Collider other) {
		if (other .collider.tag=="Car") {
			this .audio.PlayOneShot(car_crossing);
			// Moves the trigger 18 units up the road so the next pass fires again further ahead.
			float _cs24=this .transform.position.y+18;
			Vector3 _cs23=this .transform.position;
			_cs23. y=_cs24;
			this .transform.position=_cs23;
			random_Number_Car=UnityEngine.Random.Range(0, Opponent_Cars.Length);
			random_Number_Car_Position=UnityEngine.Random.Range(0, Opp_Cars_Position.Length);
			// Read after the move, so the opponent lands at the trigger's new height.
			float _cs12=this .transform.position.y;
			Vector3 _cs11=Opponent_Cars[random_Number_Car].transform.position;
			_cs11. y=_cs12;
			Opponent_Cars[random_Number_Car].transform.position=_cs11;
			float _cs22=Opp_Cars_Position[random_Number_Car_Position];
			Vector3 _cs21=Opponent_Cars[random_Number_Car].transform.position;
			_cs21. x=_cs22;
			Opponent_Cars[random_Number_Car].transform.position=_cs21;
		}
	}
	public void Main () {
	}
}
