/*
 * Animates an AudioReverbZone on the same GameObject, preparing it once in Start and then, each
 * frame, moving ten of its values back and forth between fixed bounds. Each moving value pairs a
 * current field with a signed step. Update adds the step, flips the step's sign at either bound
 * and writes the value to the zone, so each value oscillates on its own at its own rate. Room,
 * room HF and room LF are written every frame from fields that keep their default of 0.
 */
using UnityEngine;

public class reverbAnimator1 : MonoBehaviour {

	public AudioReverbZone reverbZone;

    private float incDecayHFRatio = 0.001f;
    private float rzDecayHFRatio = 0.12f;
    private float incDecayTime = 0.005f;
    private float rzDecayTime = 0.12f;
    private float incDensity = 0.05f;
    private float rzDensity = 50.0f;
    private float incDiffusion = 0.01f;
    private float rzDiffusion = 0.1f;
    private float incDryLevel = 0.1f;
    private float rzDryLevel;
    private float incHFRef = 1.0f;
    private float rzHFRef = 5000.0f;
    private float incLFRef = 1.0f;
    private float rzLFRef = 250.0f;
    private float incReflectionsDelay = 0.0001f;
    private float rzReflectionsDelay = 0.1f;
    private int incReflections = 1;
    private int rzReflections = -10000;
    private float incReverbDelay = 0.0001f;
    private float rzReverbDelay = 0.001f;
    private int incReverb = 1;
    private int rzReverb = -2000;
    private int incRoom = 1;
    private int rzRoom;
    private int incRoomHF = 10;
    private int rzRoomHF;
    private int incRoomLF = 15;
    private int rzRoomLF;

	// Use this for initialization
	void Start () {

        // GetComponent needs an AudioReverbZone on this GameObject; if none is present, the
        // property writes that follow throw.
        reverbZone = GetComponent<AudioReverbZone>();
        reverbZone.enabled = true;

        reverbZone.reverbPreset = AudioReverbPreset.Arena;
        reverbZone.minDistance = 10000;
        reverbZone.maxDistance = 20000;

    }
	
	// Update is called once per frame
	void Update () {

        // A value can pass a bound by up to one step before the flipped step brings it back; here
        // 2.0 may be exceeded by as much as 0.001.
        rzDecayHFRatio += incDecayHFRatio;
        if (rzDecayHFRatio <= 0.11f)
        {
            incDecayHFRatio *= -1.0f;
        }
        if (rzDecayHFRatio >= 2.0f)
        {
            incDecayHFRatio *= -1.0f;
        }
        reverbZone.decayHFRatio = rzDecayHFRatio;

        rzDecayTime += incDecayTime;
        if (rzDecayTime <= 0.11f)
        {
            incDecayTime *= -1.0f;
        }
        if (rzDecayTime >= 7.777f)
        {
            incDecayTime *= -1.0f;
        }
        reverbZone.decayTime = rzDecayTime;

        // Density starts halfway, at 50, and rises 0.05 per frame, so it reaches 100 after 1000
        // frames and then falls to 0 over about 2000.
        rzDensity += incDensity;
        if (rzDensity <= 0.0f)
        {
            incDensity *= -1.0f;
        }
        if (rzDensity >= 100.0f)
        {
            incDensity *= -1.0f;
        }
        reverbZone.density = rzDensity;

        rzDiffusion += incDiffusion;
        if (rzDiffusion <= 0.0f)
        {
            incDiffusion *= -1.0f;
        }
        if (rzDiffusion >= 100.0f)
        {
            incDiffusion *= -1.0f;
        }
        reverbZone.diffusion = rzDiffusion;

        // HFReference moves 1 per frame, rising from 5000 to 20000 over 15000 frames before
        // sinking toward 1000.
        rzHFRef += incHFRef;
        if (rzHFRef <= 1000.0f)
        {
            incHFRef *= -1.0f;
        }
        if (rzHFRef >= 20000.0f)
        {
            incHFRef *= -1.0f;
        }
        reverbZone.HFReference = rzHFRef;

        rzLFRef += incLFRef;
        if (rzLFRef <= 20.0f)
        {
            incLFRef *= -1.0f;
        }
        if (rzLFRef >= 1000.0f)
        {
            incLFRef *= -1.0f;
        }
        reverbZone.LFReference = rzLFRef;

        rzReflectionsDelay += incReflectionsDelay;
        if (rzReflectionsDelay <= 0.0f)
        {
            incReflectionsDelay *= -1.0f;
        }
        if (rzReflectionsDelay >= 0.3f)
        {
            incReflectionsDelay *= -1.0f;
        }
        reverbZone.reflectionsDelay = rzReflectionsDelay;

        rzReflections += incReflections;
        if (rzReflections <= -10000)
        {
            incReflections *= -1;
        }
        if (rzReflections >= 1000)
        {
            incReflections *= -1;
        }
        reverbZone.reflections = rzReflections;

        rzReverbDelay += incReverbDelay;
        if (rzReverbDelay <= 0.0f)
        {
            incReverbDelay *= -1.0f;
        }
        if (rzReverbDelay >= 0.1f)
        {
            incReverbDelay *= -1.0f;
        }
        reverbZone.reverbDelay = rzReverbDelay;

        rzReverb += incReverb;
        // The first step from -2000 gives -1999, so the lower flip first happens only after the
        // value has come back down from 1000.
        if (rzReverb <= -2000)
        {
            incReverb *= -1;
        }
        if (rzReverb >= 1000)
        {
            incReverb *= -1;
        }
        reverbZone.reverb = rzReverb;

        reverbZone.room = rzRoom;

        reverbZone.roomHF = rzRoomHF;

        reverbZone.roomLF = rzRoomLF;


    }
}
