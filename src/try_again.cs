/*
 * A retry button that reloads the scene named Stage1 when a touch or mouse release lands on it,
 * after playing a click sound. The pressed image shows on touch start or hover, and the normal
 * image returns on release or exit. On start it initializes the Heyzap ad SDK and fetches and
 * shows the default interstitial.
 */
using UnityEngine;

public class try_again : MonoBehaviour
{
    public GUITexture try_btn_gui_texture;
    public Texture2D try_btn_simple;
    public Texture2D try_btn_onclick;
    public AudioClip btn_pressed_sound;

    // Use this for initialization
    void Start()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch("default");
        HZInterstitialAd.show("default");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (try_btn_gui_texture.HitTest(touch.position))
                    {
                        try_btn_gui_texture.texture = try_btn_onclick;
                    }
                }

                if (touch.phase == TouchPhase.Ended)
                {
                    if (try_btn_gui_texture.HitTest(touch.position))
                    {
                        play_Audio_Clip();
                        // Loading the level replaces the current scene, so this button goes away
                        // with it.
                        Application.LoadLevel("Stage1");
                    }
                    try_btn_gui_texture.texture = try_btn_simple;
                }

            }
        }
    }

    void OnMouseEnter()
    {
        try_btn_gui_texture.texture = try_btn_onclick;
    }

    void OnMouseExit()
    {
        try_btn_gui_texture.texture = try_btn_simple;
    }

    void OnMouseUp()
    {
        // This runs on desktop only, because on Android and iPhone the touch loop in Update
        // handles the release instead.
        if (!IsMobile())
        {
            play_Audio_Clip();
            try_btn_gui_texture.texture = try_btn_simple;
            Application.LoadLevel("Stage1");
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
