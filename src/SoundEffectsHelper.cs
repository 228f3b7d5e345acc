/*
 * Gives other code a static Instance through which MakeBlastSound plays blastSound once at this
 * object's position.
 */
using UnityEngine;


public class SoundEffectsHelper : MonoBehaviour 
{
    public static SoundEffectsHelper Instance;

    public AudioClip blastSound;

    void Awake()
    {
        // Register the singleton
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of SoundEffectsHelper!");
        }

        // This runs even after the error, so the last instance to wake replaces any earlier one.
        Instance = this;
    }

    public void MakeBlastSound()
    {
        // Play the shooting sound effect
        MakeSound(blastSound);
    }

    private void MakeSound(AudioClip originalClip)
    {
        AudioSource.PlayClipAtPoint(originalClip, transform.position);
    }
}
