/*
 * A start button that, on release over it, plays a sound, shows the gameplay objects, hides the
 * best score display, sets the time scale to 1 and destroys its own object. Update checks touches
 * every frame. Mouse events swap the hover textures and, on platforms other than Android and
 * iPhone, run the same release action. The button's texture swaps between its normal and pressed
 * images throughout.
 */
using UnityEngine;

public class tap_to_Play : MonoBehaviour
{

    public GUITexture tap_btn_gui_texture;
    public Texture2D tap_btn_simple;
    public Texture2D tap_btn_onclick;

    public AudioClip btn_pressed_sound;

    public GameObject Car;
    public GameObject Left_Btn;
    public GameObject Right_Btn;
    public GameObject Score;
    public GameObject Distance;
    public GameObject Opponent_Car_Creator;
    public GameObject Best_Score_Display;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (tap_btn_gui_texture.HitTest(touch.position))
                    {
                        tap_btn_gui_texture.texture = tap_btn_onclick;
                    }
                }

                // Every touch that ends restores the normal image, whether or not it ended over
                // the button.
                if (touch.phase == TouchPhase.Ended)
                {
                    if (tap_btn_gui_texture.HitTest(touch.position))
                    {
                        play_Audio_Clip();
                        Car.SetActive(true);
                        Left_Btn.SetActive(true);
                        Right_Btn.SetActive(true);
                        Score.SetActive(true);
                        Distance.SetActive(true);
                        Opponent_Car_Creator.SetActive(true);
                        Best_Score_Display.SetActive(false);
                        // Game time runs at normal speed from here, so movement scaled by time
                        // proceeds.
                        Time.timeScale = 1;
                        // Unity destroys the object at the end of the frame, so the texture
                        // assignment after this still runs.
                        Destroy(this.gameObject);
                        tap_btn_gui_texture.texture = tap_btn_simple;
                    }
                    tap_btn_gui_texture.texture = tap_btn_simple;
                }

            }
        }
	}

    void OnMouseEnter()
    {
        tap_btn_gui_texture.texture = tap_btn_onclick;
    }

    void OnMouseExit()
    {
        tap_btn_gui_texture.texture = tap_btn_simple;
    }

    void OnMouseUp()
    {
        // This is skipped on Android and iPhone, so a tap there is handled only by the touch loop
        // in Update.
        if (!IsMobile())
        {
            play_Audio_Clip();
            Car.SetActive(true);
            Left_Btn.SetActive(true);
            Right_Btn.SetActive(true);
            Score.SetActive(true);
            Distance.SetActive(true);
            Opponent_Car_Creator.SetActive(true);
            Best_Score_Display.SetActive(false);
            Time.timeScale = 1;
            Destroy(this.gameObject);
            tap_btn_gui_texture.texture = tap_btn_simple;
        }
    }

    bool IsMobile()
    {
        return (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer);
    }

    void play_Audio_Clip()
    {
        audio.PlayOneShot(btn_pressed_sound);
    }

}
