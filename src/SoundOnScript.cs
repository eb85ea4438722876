/*
 * Saves a sound on/off flag under the PlayerPrefs key "sound_on", applies it as the global
 * AudioListener volume, and sets a toggle button's state opposite to the flag.
 */
using UnityEngine;

public class SoundOnScript : MonoBehaviour
{
    public UIStateToggleBtn soundButton;
	
	void Start ()
	{
        int state = PlayerPrefs.GetInt("sound_on");
        if (state == 0)
        {
            soundButton.SetToggleState(1);

        }
        else
        {
            soundButton.SetToggleState(0);
        }
        AudioListener.volume = PlayerPrefs.GetInt("sound_on", 1);
	}


    /// <summary>
    /// Flips the stored flag, treating any value other than 1 as off, and returns the new value.
    /// </summary>
    public int ChangeState()
    {
        int state = PlayerPrefs.GetInt("sound_on");
        if (state == 1)
        {
            state = 0;
            AudioListener.volume = 0;

        }
        else
        {
            state = 1;
            AudioListener.volume = 1;
        }
        PlayerPrefs.SetInt("sound_on", state);
        return state;

    }



    

}
