/*
 * Reads Current_Score and Best_Score, raises Best_Score when the current score is higher, and
 * shows both. For example, a current score of 300 against a best of 210 stores 300 as best and
 * shows 300 twice. A missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class display_current_high_score : MonoBehaviour {

	public GUIText current_Score;
	public GUIText best_Score;

	int current_s;
	int best_s;
	// Use this for initialization
	void Start () 
	{
		current_s = PlayerPrefs.GetInt("Current_Score");
		best_s = PlayerPrefs.GetInt("Best_Score");

		if(best_s>current_s)
		{
			current_Score.text = PlayerPrefs.GetInt("Current_Score").ToString();
			best_Score.text = PlayerPrefs.GetInt("Best_Score").ToString();
		}
		else if(best_s <current_s)
		{
			PlayerPrefs.SetInt("Best_Score",current_s);
			current_Score.text = PlayerPrefs.GetInt("Current_Score").ToString();
			best_Score.text = PlayerPrefs.GetInt("Best_Score").ToString();
		}
		else if(best_s == current_s)
		{
			// Equal scores just rewrite the same value, so the display is the same as in the first
			// branch.
			PlayerPrefs.SetInt("Best_Score",current_s);
			current_Score.text = PlayerPrefs.GetInt("Current_Score").ToString();
			best_Score.text = PlayerPrefs.GetInt("Best_Score").ToString();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
