/*
 * Keeps the camera 2.5 units above the car on y and leaves x and z unchanged. Quits on Escape. The
 * first time either score key is missing, it is set to 0, so later reads get a stored value.
 */
using UnityEngine;

public class Camera_follow : MonoBehaviour {

	public GameObject car;

	// Use this for initialization
	void Start () 
	{
		if (!PlayerPrefs.HasKey("Current_Score"))
		{
			PlayerPrefs.SetInt("Current_Score", 0);
		}
		if (!PlayerPrefs.HasKey("Best_Score"))
		{
			PlayerPrefs.SetInt("Best_Score", 0);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

		Vector3 translate_to = new Vector3(transform.position.x, car.transform.position.y+2.5f, transform.position.z);
		transform.position = translate_to;
	}
}
