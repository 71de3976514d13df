/*
 * Turns a click on an on-screen arrow button into a one-lane step of the player car, and swaps the
 * button's texture on hover. The lane index is static, so the left and right buttons read and
 * change the same value. That shared index keeps the car between lanes 1 and 3. Each press plays a
 * sound, then moves the car by 1.5 units along x.
 */
using UnityEngine;

public class Arrow_Btns_Controller : MonoBehaviour
{
    public Type_Btn btn_type;
    public GUITexture btn_guitexture;
    public Texture2D btn_simple;
    public Texture2D btn_selector;
    public GameObject player_car;
    public AudioClip btn_Pressed_sound;

    private float car_to_move_in_x;
    /// <summary>
    /// Static and shared by every instance. Lanes run from 1 to 3, and 2 is the middle one.
    /// </summary>
    private static int car_line;

    public enum Type_Btn
    {
        left_move_btn,
        right_move_btn
    }

    void Start()
    {
        // Each button's Start resets the shared index to 2. The car's real position is never read,
        // so the scene is assumed to start with the car in the middle lane.
        car_line = 2;
        car_to_move_in_x = 1.5f;
        btn_guitexture.texture = btn_selector;
    }

    void Update()
    {

    }

    void OnMouseEnter()
    {
        btn_guitexture.texture = btn_selector;
    }

    void OnMouseExit()
    {
        btn_guitexture.texture = btn_simple;
    }

    void OnMouseUp()
    {
        Action_up();
    }

    void btn_sound()
    {
        // Plays through the AudioSource component on this button's object.
        this.audio.PlayOneShot(btn_Pressed_sound);
    }

    bool IsMobile()
    {
        if (Application.platform == RuntimePlatform.Android ||
        Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return true;
        }
        return false;
    }
    void Action_up()
    {
        switch (btn_type)
        {
            case Type_Btn.left_move_btn:
                btn_sound();
                Move_Car_Left();
                break;

            case Type_Btn.right_move_btn:
                btn_sound();
                Move_Car_Right();
                break;

        }
    }
    void Move_Car_Left()
    {
        // Lane 1 is the floor. From lane 2, a left press moves the car 1.5 left and sets the index
        // to 1. A second left press then does nothing.
        if (car_line > 1)
        {
            Vector3 translate_to = new Vector3(-car_to_move_in_x, 0, 0);
            player_car.transform.position += translate_to;
            car_line--;
        }
        if (car_line == 2)
        {
            Vector3 translate_to = new Vector3(0, 0, 0);
            player_car.transform.position += translate_to;
        }
    }

    void Move_Car_Right()
    {
        if (car_line < 3)
        {
            Vector3 translate_to = new Vector3(car_to_move_in_x, 0, 0);
            player_car.transform.position += translate_to;
            car_line++;
        }
        if (car_line == 2)
        {
            Vector3 translate_to = new Vector3(0, 0, 0);
            player_car.transform.position += translate_to;
        }
    }
}
