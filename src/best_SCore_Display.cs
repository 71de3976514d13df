using UnityEngine;
using UnityEngine.UI;
public class best_SCore_Display : MonoBehaviour {

	public GUIText best_score;


	int best_s;
	// Use this for initialization
	void Start () 
	{
		// Reads 0 if the key is absent; Camera_follow seeds it anyway.
		best_s = PlayerPrefs.GetInt("Best_Score");
		best_score.text = best_s.ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
