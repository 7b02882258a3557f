/*
 * Sweeps the pitch of a looping tone loaded from Resources up and down between two bounds,
 * stepping it once per frame while the AudioSource plays.
 */
using UnityEngine;

public class PitchTest : MonoBehaviour {

    bool goingUp = true;

    public AudioSource aud;
    public AudioClip sound1;

    float pitchInc;

    // Use this for initialization
    void Start () {

        sound1 = (AudioClip)Resources.Load ("Sounds/tone_154hz_3secs");

        aud = gameObject.AddComponent<AudioSource>();

        aud.clip = sound1;
        aud.loop = true;

        aud.pitch = 0.125f;

        pitchInc = 0.01f;

    }

    // Update is called once per frame
    void Update () {

        if (goingUp)
        {
            if(aud.pitch >= 16)
            {
                // Flipping the step's sign at the top bound makes later frames subtract 0.01
                // instead of adding it.
                pitchInc *= -1;
                goingUp = false;
            }
        }
        if (!goingUp)
        {
            if (aud.pitch <= 0.0625f)
            {
                pitchInc *= -1;
                goingUp = true;
            }
        }

        if(!aud.isPlaying)
        {
            // Returning here leaves the pitch unchanged on the frame playback starts.
            aud.Play();
            return;
        }

        if(aud.isPlaying)
        {
            aud.pitch += pitchInc;
        }

    }

}
