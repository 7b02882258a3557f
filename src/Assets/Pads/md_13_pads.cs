/*
 * Layers nine 3D audio sources on one object into an ambient bed that restarts at random. Start
 * adds the sources, gives them loaded clips (sources 6 to 8 share one clip), adds four enabled
 * filters and fills an ascending table of 47 playback-rate multipliers. Each frame, Update first
 * toggles mute flags from number keys 1 to 9. Then, for each idle, unmuted voice or group, it
 * starts playback with a 1-in-100 chance, using a random pan, volume and a pitch from the table.
 * Sources 3 to 5 and 6 to 8 each start together as three-note chords, a low one and a high one;
 * pitchChooser picks each chord's second and third notes from near the first note's index.
 */
using UnityEngine;

public class md_13_pads : MonoBehaviour
{
    public AudioSource aud1, aud2, aud3, aud4, aud5, aud6, aud7, aud8, aud9;
    public AudioClip sound1, sound2, sound3, sound4, sound5, sound6, sound7, sound8, sound9;
    /// <summary>
    /// Set and cleared by keys 1 to 9 in Update; a muted source is never retriggered.
    /// </summary>
    private bool aud1Mute, aud2Mute, aud3Mute, aud4Mute, aud5Mute, aud6Mute, aud7Mute, aud8Mute, aud9Mute;
    public AudioHighPassFilter hpf;
    public AudioLowPassFilter lpf;
    public AudioChorusFilter chorus;
    public AudioDistortionFilter distortion;
    /// <summary>
    /// Compared against Range(0, 100), which gives 0 to 99; only 99 passes, so each idle voice
    /// starts in about one frame out of 100.
    /// </summary>
    private int playChance = 99;
    private float[] pitches = new float[47];
    /// <summary>
    /// Last index that pitchChooser returned. It is shared across every call, including both
    /// chords, so two calls in a row never return the same index.
    /// </summary>
    int currentNextPitchChoice;
    int nextPitchChoice1, nextPitchChoice2, nextPitchChoice3, nextPitchChoice4, nextPitchChoice5, nextPitchChoice6;
    /// <summary>
    /// pitchChoice holds the index of each chord's first note; the bottom and top values bound the
    /// index ranges that the two chords draw from.
    /// </summary>
    private int pitchChoice = 11, chord1Bottom, chord1Top, chord2Bottom, chord2Top;
    private float volumeMin = 0.25f, volumeMax = 0.5f, thisVolume;

    // Start is called before the first frame update
    void Start()
    {
        aud1 = this.gameObject.AddComponent<AudioSource>();
        aud2 = this.gameObject.AddComponent<AudioSource>();
        aud3 = this.gameObject.AddComponent<AudioSource>();
        aud4 = this.gameObject.AddComponent<AudioSource>();
        aud5 = this.gameObject.AddComponent<AudioSource>();
        aud6 = this.gameObject.AddComponent<AudioSource>();
        aud7 = this.gameObject.AddComponent<AudioSource>();
        aud8 = this.gameObject.AddComponent<AudioSource>();        
        aud9 = this.gameObject.AddComponent<AudioSource>();    
        sound1 = (AudioClip)Resources.Load("Sounds/md_4_surface_noise_hawaii");
        sound2 = (AudioClip)Resources.Load("Sounds/peterborough_13062022_low_qual");
        sound3 = (AudioClip)Resources.Load("Sounds/evteno-pads-22-dry");
        sound4 = (AudioClip)Resources.Load("Sounds/evteno-pads-22-sine-harmonic-long");
        sound5 = (AudioClip)Resources.Load("Sounds/evteno-pads-22-perfectpad");
        sound6 = (AudioClip)Resources.Load("Sounds/evteno-pads-22-dark-pad");
        sound7 = (AudioClip)Resources.Load("Sounds/evteno-pads-22-sine-super-long-attack");
        // Sources 6, 7 and 8 all get sound7, so the high chord is one clip played at three rates.
        aud1.clip = sound1;
        aud2.clip = sound3;
        aud3.clip = sound4;
        aud4.clip = sound5;
        aud5.clip = sound6;
        aud6.clip = sound7;
        aud7.clip = sound7;
        aud8.clip = sound7;        
        aud9.clip = sound2;

        aud1.playOnAwake = false;
        aud2.playOnAwake = false;
        aud3.playOnAwake = false;
        aud4.playOnAwake = false;
        aud5.playOnAwake = false;
        aud6.playOnAwake = false;
        aud7.playOnAwake = false;
        aud8.playOnAwake = false;
        aud9.playOnAwake = false;

        aud1.spatialBlend = 1;
        aud2.spatialBlend = 1;
        aud3.spatialBlend = 1;
        aud4.spatialBlend = 1;
        aud5.spatialBlend = 1;
        aud6.spatialBlend = 1;
        aud7.spatialBlend = 1;
        aud8.spatialBlend = 1;
        aud9.spatialBlend = 1;

        aud1.reverbZoneMix = 1;
        aud2.reverbZoneMix = 1;
        aud3.reverbZoneMix = 1;
        aud4.reverbZoneMix = 1;
        aud5.reverbZoneMix = 1;
        aud6.reverbZoneMix = 1;
        aud7.reverbZoneMix = 1;
        aud8.reverbZoneMix = 1;
        aud9.reverbZoneMix = 1;

        aud1.loop = false;
        aud2.loop = false;
        aud3.loop = false;
        aud4.loop = false;
        aud5.loop = false;
        aud6.loop = false;
        aud7.loop = false;
        aud8.loop = false;
        aud9.loop = false;

        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        hpf.enabled = true;
        lpf = gameObject.AddComponent<AudioLowPassFilter>();
        lpf.enabled = true;
        chorus = gameObject.AddComponent<AudioChorusFilter>();
        chorus.enabled = true;
        distortion = gameObject.AddComponent<AudioDistortionFilter>();
        distortion.enabled = true;

        // Ascending from 0.0625 to 16, where index 24 is 1.0, normal speed. Each group of six
        // entries repeats the ratios of the group above it, scaled by a factor of two, up to index
        // 36.
        pitches[0] = (0.0625f);
        pitches[1] = (0.0703125f);
        pitches[2] = (0.078125f);
        pitches[3] = (0.0833125f);
        pitches[4] = (0.09375f);
        pitches[5] = (0.1041875f);
        pitches[6] = (0.125f);
        pitches[7] = (0.140625f);
        pitches[8] = (0.15625f);
        pitches[9] = (0.166625f);
        pitches[10] = (0.1875f);
        pitches[11] = (0.208375f);
        pitches[12] = (0.25f);
        pitches[13] = (0.28125f);
        pitches[14] = (0.3125f);
        pitches[15] = (0.33325f);
        pitches[16] = (0.375f);
        pitches[17] = (0.41675f);
        pitches[18] = (0.5f);
        pitches[19] = (0.5625f);
        pitches[20] = (0.625f);
        pitches[21] = (0.666f);
        pitches[22] = (0.75f);
        pitches[23] = (0.8335f);
        pitches[24] = (1.0f);
        pitches[25] = (1.125f);
        pitches[26] = (1.25f);
        pitches[27] = (1.333f);
        pitches[28] = (1.5f);
        pitches[29] = (1.667f);
        pitches[30] = (2.0f);
        pitches[31] = (2.25f);
        pitches[32] = (2.5f);
        pitches[33] = (2.666f);
        pitches[34] = (3.0f);
        pitches[35] = (3.334f);
        pitches[36] = (4.0f);
        pitches[37] = (5.0f);
        pitches[38] = (5.332f);
        pitches[39] = (6.0f);
        pitches[40] = (6.668f);
        pitches[41] = (8.0f);
        pitches[42] = (10.0f);
        pitches[43] = (10.664f);
        pitches[44] = (12.0f);
        pitches[45] = (13.336f);
        pitches[46] = (16.0f);
        // Upper bounds are exclusive, so the low chord draws from indices 12 to 30 (0.25 to 2.0).
        // The high chord draws from 30 to 46 (2.0 to 16.0), and because chord2Top equals the array
        // length, no index goes past the end.
        chord1Bottom = 12;
        chord1Top = 31;
        chord2Bottom = 30;
        chord2Top = pitches.Length;
    }

    /// <summary>
    /// Returns an index within about five steps of current, clamped to the range from bottom up to,
    /// but not including, top. For example, current 20 in 12 to 31 gives Range(15, 25), so 15 to
    /// 24, while current 28 is near the top and gives Range(23, 31), so 23 to 30. The result can
    /// equal current itself.
    /// </summary>
    private int pitchChooser(int current, int bottom, int top)
    {
        int candidate;
        if (current >= bottom + 5) //current is comfortably far from bottom
        {
            if (current <= top - 5) //current is comfortably far from top
            {
                candidate = UnityEngine.Random.Range(current - 5, current + 5);
            }
            else //current is closer to top
            {
                candidate = UnityEngine.Random.Range(current - 5, top);
            }
        }
        else //current is closer to bottom
        {
            if (current <= top - 5)
            {
                candidate = UnityEngine.Random.Range(bottom, current + 5);
            }
            else
            {
                candidate = UnityEngine.Random.Range(bottom, top);
            }
        }
        // If the pick repeats the previous result, the method draws again by recursion. The
        // recursive call then records its own pick, which is passed back up.
        if (candidate == currentNextPitchChoice)
        {
            candidate = pitchChooser(current, bottom, top);
        }
        else
        {
            currentNextPitchChoice = candidate;
        }
        return candidate;
    }

    // Update is called once per frame
    void Update()
    {
        //halting:
        if (Input.GetKeyUp(KeyCode.Alpha1))
        {
            // Muting stops the source at once. Unmuting only allows random triggering to start it
            // again on a later frame.
            if (!aud1Mute)
            {
                aud1Mute = true;
                aud1.Stop();
                Debug.Log("Mute 1");
            }
            else
            {
                aud1Mute = false;
                Debug.Log("Unmute 1");
            }
        }
        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            if (!aud2Mute)
            {
                aud2Mute = true;
                aud2.Stop();
                Debug.Log("Mute 2");
            }
            else
            {
                aud2Mute = false;
                Debug.Log("Unmute 2");
            }
        }
        if (Input.GetKeyUp(KeyCode.Alpha3))
        {
            if (!aud3Mute)
            {
                aud3Mute = true;
                aud3.Stop();
                Debug.Log("Mute 3");
            }
            else
            {
                aud3Mute = false;
                Debug.Log("Unmute 3");
            }
        }
        if (Input.GetKeyUp(KeyCode.Alpha4))
        {
            if (!aud4Mute)
            {
                aud4Mute = true;
                aud4.Stop();
                Debug.Log("Mute 4");
            }
            else
            {
                aud4Mute = false;
                Debug.Log("Unmute 4");
            }
        }        
        if (Input.GetKeyUp(KeyCode.Alpha5))
        {
            if (!aud5Mute)
            {
                aud5Mute = true;
                aud5.Stop();
                Debug.Log("Mute 5");
            }
            else
            {
                aud5Mute = false;
                Debug.Log("Unmute 5");
            }
        } 
        if (Input.GetKeyUp(KeyCode.Alpha6))
        {
            if (!aud6Mute)
            {
                aud6Mute = true;
                aud6.Stop();
                Debug.Log("Mute 6");
            }
            else
            {
                aud6Mute = false;
                Debug.Log("Unmute 6");
            }
        }
        if (Input.GetKeyUp(KeyCode.Alpha7))
        {
            if (!aud7Mute)
            {
                aud7Mute = true;
                aud7.Stop();
                Debug.Log("Mute 7");
            }
            else
            {
                aud7Mute = false;
                Debug.Log("Unmute 7");
            }
        }
        if (Input.GetKeyUp(KeyCode.Alpha8))
        {
            if (!aud8Mute)
            {
                aud8Mute = true;
                aud8.Stop();
                Debug.Log("Mute 8");
            }
            else
            {
                aud8Mute = false;
                Debug.Log("Unmute 8");
            }
        }
        if (Input.GetKeyUp(KeyCode.Alpha9))
        {
            if (!aud9Mute)
            {
                aud9Mute = true;
                aud9.Stop();
                Debug.Log("Mute 9");
            }
            else
            {
                aud9Mute = false;
                Debug.Log("Unmute 9");
            }
        }

        // Surface noise takes its pitch from indices 0 to 18, which gives 0.0625 to 0.41675, so it
        // is always slowed down.
        if (!aud1.isPlaying && !aud1Mute && Random.Range(0, 100) >= playChance) //aud1 = surface noise
        {
            aud1.panStereo = Random.Range(-1f, 1f);
            aud1.pitch = pitches[Random.Range(0, 19)];
            aud1.volume = Random.Range(volumeMin, volumeMax);
            aud1.Play();
            Debug.Log("surface noise pitch: " + aud1.pitch + ", volume: " + aud1.volume);
        }
        // The pan is drawn again on every frame while the sound plays, so it jumps around rather
        // than staying put.
        if (aud1.isPlaying)
        {
            aud1.panStereo = Random.Range(-1f, 1f);
        }

        // Frogs take their pitch from indices 6 to 18 (0.125 to 0.41675). Their volume range is
        // 0.5 to 0.625, above the usual 0.25 to 0.5.
        if (!aud9.isPlaying && !aud9Mute && Random.Range(0, 100) >= playChance) //aud9 = distant frogs
        {
            aud9.panStereo = Random.Range(-1f, 1f);
            aud9.pitch = pitches[Random.Range(6, 19)];
            aud9.volume = Random.Range(volumeMin * 2f, volumeMax * 1.25f);
            aud9.Play();
            Debug.Log("pbo frogs pitch: " + aud9.pitch + ", volume: " + aud9.volume);
        }
        if (aud9.isPlaying)
        {
            aud9.panStereo = Random.Range(-1f, 1f);
        }

        // Unlike sources 1 and 9, the bass keeps its first pan for the whole play.
        if (!aud2.isPlaying && !aud2Mute && Random.Range(0, 100) >= playChance) //aud2 = bass
        {
            aud2.panStereo = Random.Range(-1f, 1f);
            aud2.pitch = pitches[Random.Range(0, 19)];
            aud2.volume = Random.Range(volumeMin, volumeMax);
            aud2.Play();
            Debug.Log("bass pitch: " + aud2.pitch + ", volume: " + aud2.volume);
        }

        // The low chord only starts when all three of its sources are idle and unmuted, so its
        // notes always begin together.
        if (!aud3.isPlaying && !aud4.isPlaying && !aud5.isPlaying 
        && !aud3Mute && !aud4Mute && !aud5Mute
        && Random.Range(0, 100) >= playChance) 
        {
            aud3.panStereo = Random.Range(-1f, 1f);                             //setup chord/layer
            // The integer Range gives 12 to 30; this index is the chord's first note and the
            // centre that pitchChooser works from for the other two notes.
            pitchChoice = UnityEngine.Random.Range(chord1Bottom, chord1Top);    //try to sync up in each layer to harmonic collisions
            aud3.pitch = pitches[pitchChoice];
            aud3.volume = Random.Range(volumeMin, volumeMax);
            aud3.Play();

            aud4.panStereo = Random.Range(-1f, 1f); 
            aud4.pitch = pitches[pitchChooser(pitchChoice, chord1Bottom, chord1Top)];
            // Only one retry is made, so a repeated pitch can still come through. The pitches are
            // exact table entries, so the float equality matches identical picks.
            if (aud4.pitch == aud3.pitch) //try a second time for harmony
            { 
                aud4.pitch = pitches[pitchChooser(pitchChoice, chord1Bottom, chord1Top)];
            }
            aud4.volume = Random.Range(volumeMin, volumeMax);
            aud4.Play();

            aud5.panStereo = Random.Range(-1f, 1f); 
            aud5.pitch = pitches[pitchChooser(pitchChoice, chord1Bottom, chord1Top)];
            // Same single retry for the third note, checked against both notes already chosen.
            if (aud5.pitch == aud4.pitch || aud5.pitch == aud3.pitch) //try a'nother time for harmony
            { 
                aud5.pitch = pitches[pitchChooser(pitchChoice, chord1Bottom, chord1Top)];
            }
            aud5.volume = Random.Range(volumeMin, volumeMax);
            aud5.Play();
            Debug.Log("aud3 pitch: " + aud3.pitch + ", aud4 pitch: " + aud4.pitch + ", aud5 pitch: " + aud5.pitch);
        }

        // The high chord starts under the same all-idle, all-unmuted rule, at half the usual
        // volume range.
        if (!aud6.isPlaying && !aud7.isPlaying && !aud8.isPlaying 
        && !aud6Mute && !aud7Mute && !aud8Mute 
        && Random.Range(0, 100) >= playChance)
        {
            aud6.panStereo = Random.Range(-1f, 1f);                             //setup chord/layer
            pitchChoice = UnityEngine.Random.Range(chord2Bottom, chord2Top);    //try to sync up in each layer to harmonic collisions
            aud6.pitch = pitches[pitchChoice];
            aud6.volume = Random.Range(volumeMin * 0.5f, volumeMax * 0.5f);
            // Every high-chord index above 30 means a rate over 2, so only the 2.0 entry escapes
            // this second halving.
            if (aud6.pitch > 2f)
            {
                aud6.volume *= 0.5f;
            }
            aud6.Play();

            aud7.panStereo = Random.Range(-1f, 1f); 
            aud7.pitch = pitches[pitchChooser(pitchChoice, chord2Bottom, chord2Top)];
            if (aud7.pitch == aud6.pitch) //try a second time for harmony
            { 
                aud7.pitch = pitches[pitchChooser(pitchChoice, chord2Bottom, chord2Top)];
            }
            aud7.volume = Random.Range(volumeMin * 0.5f, volumeMax * 0.5f);
            if (aud7.pitch > 2f)
            {
                aud7.volume *= 0.5f;
            }
            aud7.Play();

            aud8.panStereo = Random.Range(-1f, 1f); 
            aud8.pitch = pitches[pitchChooser(pitchChoice, chord2Bottom, chord2Top)];
            if (aud8.pitch == aud7.pitch || aud8.pitch == aud6.pitch) //try a'nother time for harmony
            { 
                aud8.pitch = pitches[pitchChooser(pitchChoice, chord2Bottom, chord2Top)];
            }
            aud8.volume = Random.Range(volumeMin * 0.5f, volumeMax * 0.5f);
            if (aud8.pitch > 2f)
            {
                aud8.volume *= 0.5f;
            }
            aud8.Play();
            Debug.Log("6: " + aud6.pitch + ", 7: " + aud7.pitch + ", 8: " + aud8.pitch);
        }
    }
}
