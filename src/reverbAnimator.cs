/*
 * Drives an AudioReverbZone on the same GameObject, setting it up once in Start and then, each
 * frame, bouncing four of its values between fixed bounds while writing the rest from constant
 * fields. Each bouncing value is a pair of fields, a current value and a signed step. Update adds
 * the step, reverses the step's sign when the value reaches either bound, and writes the result to
 * the zone.
 */
using UnityEngine;

public class reverbAnimator : MonoBehaviour
{

    public AudioReverbZone reverbZone;

    private int incRoom = 1;
    private int rzRoom = -1000;

    private float incDecayHFRatio = 0.001f;
    private float rzDecayHFRatio = 0.12f;

    private float incDecayTime = 0.005f;
    private float rzDecayTime = 0.12f;
    
    private int incReverb = 1;
    private int rzReverb = -2000;

    private float incReverbDelay = 0.0001f;
    private float rzReverbDelay = 0.001f;

    private int incReflections = 1;
    private int rzReflections = -10000;

    private float incReflectionsDelay = 0.0001f;
    private float rzReflectionsDelay = 0.1f;

    private float incDiffusion = 0.01f;
    private float rzDiffusion = 0.1f;

    private float incDensity = 0.05f;
    private float rzDensity = 50.0f;

    // Use this for initialization
    void Start () {

        // An AudioReverbZone must already be attached to this GameObject; without one, the writes
        // below throw.
        reverbZone = GetComponent<AudioReverbZone> ();
        reverbZone.enabled = true;

        reverbZone.reverbPreset = AudioReverbPreset.Arena;
        reverbZone.minDistance = 10000;
        reverbZone.maxDistance = 20000;
    }

    // Update is called once per frame
    void Update () 
    {
        reverbZone.room = rzRoom;

        rzDecayHFRatio += incDecayHFRatio;
        if(rzDecayHFRatio <= 0.11f)
        {
            incDecayHFRatio *= -1.0f;
        }
        if(rzDecayHFRatio >= 2.0f)
        {
            incDecayHFRatio *= -1.0f;
        }
        reverbZone.decayHFRatio = rzDecayHFRatio;

        // Decay time climbs 0.005 per frame from 0.12, so it reaches 20 after about 3976 frames
        // before turning back.
        rzDecayTime += incDecayTime;
        if(rzDecayTime <= 0.11f)
        {
            incDecayTime *= -1.0f;
        }
        if(rzDecayTime >= 20.0f)
        {
            incDecayTime *= -1.0f;
        }
        reverbZone.decayTime = rzDecayTime;

        rzReverb += incReverb;
        // rzReverb starts at -2000 and first steps up to -1999, so this check is only met on the
        // way down, at -2001.
        if(rzReverb <= -2001)
        {
            incReverb *= -1;
        }
        if(rzReverb >= 2000)
        {
            incReverb *= -1;
        }
        reverbZone.reverb = rzReverb;

        reverbZone.reverbDelay = rzReverbDelay;

        rzReflections += incReflections;
        if(rzReflections <= -10000)
        {
            incReflections *= -1;
        }
        if(rzReflections >= 1000)
        {
            incReflections *= -1;
        }
        reverbZone.reflections = rzReflections;

        reverbZone.reflectionsDelay = rzReflectionsDelay;
        
        reverbZone.diffusion = rzDiffusion;
        
        reverbZone.density = rzDensity;

    }
}
