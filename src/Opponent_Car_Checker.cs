using UnityEngine;

/// <summary>
/// Carries no startup or per-frame logic of its own.
/// </summary>
public class Opponent_Car_Checker : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
