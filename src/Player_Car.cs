/*
 * Pushes the player car upward with a small force each frame. It counts frames as distance and
 * shows distance and three times distance as score. Touching a trigger tagged Opponent_Car_1 to
 * Opponent_Car_10 plays a crash sound, stores the score under Current_Score and loads the GameOver
 * scene.
 */
using UnityEngine;

public class Player_Car : MonoBehaviour {

	private float car_speed;

	public GUIText distance;
	public GUIText score;
    public AudioClip Car_Smash;
	private int score_multiplier;
	private int distance_value;
	private int score_value;

    void Start()
    {
        score_multiplier = 3;
        distance_value = 0;
        car_speed = 0.005f;
        // Moves the car 3 units down from its placed position, once.
        transform.position += new Vector3(0f, -3f, 0f);
    }
	// Update is called once per frame
	void Update () 
	{
		Car_Movement();
		// Distance goes up by one per frame, not per unit travelled, so it depends on frame rate.
		// After 100 frames, distance is 100 and score is 300.
		distance_value = distance_value + 1;
		distance.text = distance_value.ToString();
		score_value = distance_value * score_multiplier;
		score.text = score_value.ToString();
	}

	void Car_Movement()
	{
		// The upward force is 0.005 × 0.8 × deltaTime. At 60 fps that is about 0.0000667 per
		// frame.
		rigidbody.AddForce(Vector3.up*(car_speed*0.8f*Time.deltaTime));
	}

	void OnTriggerEnter (Collider other)
	{
		// Every branch runs the same three steps; only the tag differs. Any other tag is ignored.
		if(other.collider.tag == "Opponent_Car_1")
		{
            this.audio.PlayOneShot(Car_Smash);
			// The score is saved before the scene loads, so the next scene reads this run's value.
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_2")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_3")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_4")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_5")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_6")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_7")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_8")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_9")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
		else if(other.collider.tag == "Opponent_Car_10")
		{
            this.audio.PlayOneShot(Car_Smash);
			PlayerPrefs.SetInt("Current_Score", score_value);
			Application.LoadLevel("GameOver");
		}
	}
}
