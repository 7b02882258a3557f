/*
 * Plays a randomized, effects-heavy music layer whose behavior is chosen by the GameObject's name.
 * The object named "sound1" schedules random clips from a twelve-clip bank on two child
 * AudioSources in 16-beat segments at 163 bpm, alternating between them and retuning each child's
 * echo, filter, distortion and chorus components for every segment. "sound6" replays its own clip
 * whenever it stops, with freshly randomized filters and a pitch held for several plays. Any other
 * name waits for a small per-frame chance and then plays its clip four times in a row. A
 * once-per-second counter started in Start ends all new playback after a random 240 to 299
 * seconds.
 */
using UnityEngine;

public class md_18_wet_mix : MonoBehaviour
{

    /// <summary>
    /// Used with numBeatsPerSegment to compute how far each scheduled segment advances: (60/163)*16
    /// ≈ 5.89 seconds. The echo delay table below is typed in by hand, so changing this does not
    /// retune it.
    /// </summary>
    float bpm = 163;
    int numBeatsPerSegment = 16;

    /// <summary>
    /// Only clips[flip] is ever assigned to a source; both entries are redrawn from clipBank on
    /// every segment.
    /// </summary>
    AudioClip[] clips = new AudioClip[2];
    AudioClip[] clipBank = new AudioClip[12];
    /// <summary>
    /// Two child sources allow one to be scheduled ahead on the DSP clock while the other may still
    /// be sounding; flip selects the one being prepared.
    /// </summary>
    AudioSource[] audioSources = new AudioSource[2];
    private double nextEventTime;
    /// <summary>
    /// Always 0 or 1; it indexes audioSources and every effect array, so index i of each array
    /// belongs to the same child object.
    /// </summary>
    private int flip = 0;
    private bool running = false;
    float currentPitch = 1f;

    /// <summary>
    /// Echo delays in milliseconds for AudioEchoFilter.delay. Index 3 is 60000/163 ≈ 368.098, one
    /// beat at the bpm field, and the other entries are multiples or fractions of it, from 3 beats
    /// down to 1/8.
    /// </summary>
    float[] quantizedDelays = new float[12];
    float[] quantizedPitches = new float[8];
    /// <summary>
    /// Pitch multipliers in steps of 0.125 up to 2, then 0.25 up to 4; indices 0 to 7 cover 0.125
    /// to 1, the range used when a clip may only be shifted down or left unchanged.
    /// </summary>
    float[] quantizedPitches1 = new float[24];
    int[] quantizedLengths = new int[15];

    float volumeMin = 0.05f;
    float volumeMax = 0.35f;


    AudioEchoFilter dubber0;
    AudioEchoFilter dubber1;
    AudioHighPassFilter hpf0;
    AudioHighPassFilter hpf1;
    AudioLowPassFilter lpf0;
    AudioLowPassFilter lpf1;
    AudioDistortionFilter distortion0;
    AudioDistortionFilter distortion1;
    AudioChorusFilter chorus0;
    AudioChorusFilter chorus1;


    AudioEchoFilter[] delayArray = new AudioEchoFilter[2];
    AudioHighPassFilter[] hpfArray = new AudioHighPassFilter[2];
    AudioLowPassFilter[] lpfArray = new AudioLowPassFilter[2];
    AudioDistortionFilter[] distortionArray = new AudioDistortionFilter[2];
    AudioChorusFilter[] chorusArray = new AudioChorusFilter[2];

    AudioSource aud;
    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound3;
    public AudioClip sound4;
    public AudioClip sound5;
    public AudioClip sound6;
    public AudioClip sound7;
    public AudioClip sound8;
    public AudioClip sound9;
    public AudioClip sound10;

    AudioEchoFilter dubber;
    AudioHighPassFilter hpf;
    AudioLowPassFilter lpf;
    AudioDistortionFilter distortion;
    AudioChorusFilter chorus;

    bool audMute;
    bool haveSaidEnd;
    int endTime;
    int seconds;
    int muteBeat;
    string chanceMode;
    int thisMode;
    int pattern;
    int startTimeMin;
    int clipLength;

    /// <summary>
    /// Random.Range(0, 500) on ints returns 0 to 499, and a play starts when the draw is at most
    /// playChance, so values 0 and 1 pass: a 2-in-500 chance per frame.
    /// </summary>
    int upperChanceLimit = 500;
    int playChance = 1;

    bool firstTime = true;

    int startTime = 1;
    int playTime = 44100 / 2;
    int playTimeNewMax = 44;
    int playTimeNewMin = 4;

    /// <summary>
    /// Counts plays made at currentPitch; after four it is reset and a new pitch is drawn.
    /// </summary>
    int pitchCounter;

    /// <summary>
    /// Stays true from a chance trigger until four plays have been made, so the remaining plays
    /// skip the chance check.
    /// </summary>
    bool doingPattern;
    int patternIteration;

    float thisVolume;



    // Use this for initialization
    void Start()
    {
        // seconds is incremented by tickTock once per second, starting one second after Start.
        InvokeRepeating("tickTock", 1, 1);
        // The int overload excludes the maximum, so the cutoff lies between 240 and 299 seconds.
        endTime = Random.Range(240, 300);
        aud = gameObject.AddComponent<AudioSource>();
        // Unity applies audio filters in component order, so this object's chain is echo,
        // high-pass, low-pass, distortion, chorus; every one is disabled just below and enabled
        // only by the "sound6" branch of Update.
        dubber = gameObject.AddComponent<AudioEchoFilter>();
        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        lpf = gameObject.AddComponent<AudioLowPassFilter>();
        distortion = gameObject.AddComponent<AudioDistortionFilter>();
        chorus = gameObject.AddComponent<AudioChorusFilter>();
        dubber.enabled = false;
        hpf.enabled = false;
        lpf.enabled = false;
        distortion.enabled = false;
        chorus.enabled = false;

        sound2 = (AudioClip)Resources.Load("Sounds/md_wet_loop_2bars");
        sound3 = (AudioClip)Resources.Load("Sounds/md_wet_bd_2bars");
        sound4 = (AudioClip)Resources.Load("Sounds/md_wet_bass_2bars");
        sound5 = (AudioClip)Resources.Load("Sounds/md_wet_bd1_2bars");
        sound6 = (AudioClip)Resources.Load("Sounds/md_wet_hhclose_2bars");
        sound7 = (AudioClip)Resources.Load("Sounds/md_wet_hhopen_2bars");
        sound8 = (AudioClip)Resources.Load("Sounds/md_wet_sparrow_32bars");
        sound9 = (AudioClip)Resources.Load("Sounds/md_wet_alemu_24bars");
        sound10 = (AudioClip)Resources.Load("Sounds/md_wet_tabla_8bars");


        // Only these names get a clip; "sound1" gets none because it plays through the child
        // sources instead of aud.
        if (name.Equals("sound2")) { aud.clip = sound2; }
        if (name.Equals("sound3")) { aud.clip = sound3; }
        if (name.Equals("sound4")) { aud.clip = sound4; }
        if (name.Equals("sound5")) { aud.clip = sound5; }
        if (name.Equals("sound6")) { aud.clip = sound6; }
        if (name.Equals("sound7")) { aud.clip = sound7; }
        if (name.Equals("sound8")) { aud.clip = sound8; }
        if (name.Equals("sound9")) { aud.clip = sound9; }
        if (name.Equals("sound10")) { aud.clip = sound10; }


        quantizedPitches[0] = 0.0625f;
        quantizedPitches[1] = 0.125f;
        quantizedPitches[2] = 0.25f;
        quantizedPitches[3] = 0.5f;
        quantizedPitches[4] = 1f;
        quantizedPitches[5] = 2f;
        quantizedPitches[6] = 1f;
        quantizedPitches[7] = 1f;

        // Read with Random.Range(0, Length), which with ints never returns Length, so every index
        // 0 to 23 is reachable.
        quantizedPitches1[0] = 0.125f;
        quantizedPitches1[1] = 0.25f;
        quantizedPitches1[2] = 0.375f;
        quantizedPitches1[3] = 0.5f;
        quantizedPitches1[4] = 0.625f;
        quantizedPitches1[5] = 0.75f;
        quantizedPitches1[6] = 0.875f;
        quantizedPitches1[7] = 1f;
        quantizedPitches1[8] = 1.125f;
        quantizedPitches1[9] = 1.25f;
        quantizedPitches1[10] = 1.375f;
        quantizedPitches1[11] = 1.5f;
        quantizedPitches1[12] = 1.625f;
        quantizedPitches1[13] = 1.75f;
        quantizedPitches1[14] = 1.875f;
        quantizedPitches1[15] = 2f;
        quantizedPitches1[16] = 2.25f;
        quantizedPitches1[17] = 2.5f;
        quantizedPitches1[18] = 2.75f;
        quantizedPitches1[19] = 3f;
        quantizedPitches1[20] = 3.25f;
        quantizedPitches1[21] = 3.5f;
        quantizedPitches1[22] = 3.75f;
        quantizedPitches1[23] = 4f;

        quantizedDelays[0] = 1104.294f;
        quantizedDelays[1] = 736.196f;
        quantizedDelays[2] = 552.147f;
        quantizedDelays[3] = 368.098f;
        quantizedDelays[4] = 276.074f;
        quantizedDelays[5] = 245.399f;
        quantizedDelays[6] = 184.049f;
        quantizedDelays[7] = 138.037f;
        quantizedDelays[8] = 122.699f;
        quantizedDelays[9] = 92.025f;
        quantizedDelays[10] = 61.35f;
        quantizedDelays[11] = 46.012f;

        quantizedLengths[0] = (int)Mathf.Floor(1014.5706f);
        quantizedLengths[1] = (int)Mathf.Floor(2029.1412f);
        quantizedLengths[2] = (int)Mathf.Floor(4058.2825f);
        quantizedLengths[3] = (int)Mathf.Floor(8116.565f);
        quantizedLengths[4] = (int)Mathf.Floor(16233.13f);
        quantizedLengths[5] = (int)Mathf.Floor(32466.26f);
        quantizedLengths[6] = (int)Mathf.Floor(48699.39f);
        quantizedLengths[7] = (int)Mathf.Floor(64932.52f);
        quantizedLengths[8] = (int)Mathf.Floor(129865.04f);
        quantizedLengths[9] = (int)Mathf.Floor(194797.56f);
        quantizedLengths[10] = (int)Mathf.Floor(259730.08f);
        quantizedLengths[11] = (int)Mathf.Floor(324662.6f);
        quantizedLengths[12] = (int)Mathf.Floor(389595.12f);
        quantizedLengths[13] = (int)Mathf.Floor(454527.62f);
        quantizedLengths[14] = (int)Mathf.Floor(519460.16f);

        clipBank[0] = (AudioClip)Resources.Load("Sounds/md_wet_mix1");
        clipBank[1] = (AudioClip)Resources.Load("Sounds/md_wet_mix2");
        clipBank[2] = (AudioClip)Resources.Load("Sounds/md_wet_mix3");
        clipBank[3] = (AudioClip)Resources.Load("Sounds/md_wet_mix4");
        clipBank[4] = (AudioClip)Resources.Load("Sounds/md_wet_mix5");
        clipBank[5] = (AudioClip)Resources.Load("Sounds/md_wet_mix6");
        clipBank[6] = (AudioClip)Resources.Load("Sounds/md_wet_mix7");
        clipBank[7] = (AudioClip)Resources.Load("Sounds/md_wet_mix8");
        clipBank[8] = (AudioClip)Resources.Load("Sounds/md_wet_mix9");
        clipBank[9] = (AudioClip)Resources.Load("Sounds/md_wet_mix10");
        clipBank[10] = (AudioClip)Resources.Load("Sounds/md_wet_mix11");
        clipBank[11] = (AudioClip)Resources.Load("Sounds/md_wet_mix12");

        // Creates two children, each with its own AudioSource and effect chain. These filters are
        // left enabled; Update toggles only the high-pass, low-pass and chorus on them and merely
        // retunes echo and distortion.
        for (int i = 0; i < 2; i++)
        {
            GameObject go = new GameObject("ClipPlayer" + i);
            go.transform.parent = gameObject.transform;
            audioSources[i] = go.AddComponent<AudioSource>();
            if (i == 0)
            {
                dubber0 = go.AddComponent<AudioEchoFilter>();
                hpf0 = go.AddComponent<AudioHighPassFilter>();
                lpf0 = go.AddComponent<AudioLowPassFilter>();
                distortion0 = go.AddComponent<AudioDistortionFilter>();
                chorus0 = go.AddComponent<AudioChorusFilter>();
            }
            else if (i == 1)
            {
                dubber1 = go.AddComponent<AudioEchoFilter>();
                hpf1 = go.AddComponent<AudioHighPassFilter>();
                lpf1 = go.AddComponent<AudioLowPassFilter>();
                distortion1 = go.AddComponent<AudioDistortionFilter>();
                chorus1 = go.AddComponent<AudioChorusFilter>();
            }
        }

        // The first segment is scheduled two seconds ahead, which is one second before the Update
        // check in the "sound1" branch first lets it run.
        nextEventTime = AudioSettings.dspTime + 2d;
        running = true;

        // The arrays mirror the numbered fields so Update can address a child's effects with flip.
        delayArray[0] = dubber0;
        delayArray[1] = dubber1;
        hpfArray[0] = hpf0;
        hpfArray[1] = hpf1;
        lpfArray[0] = lpf0;
        lpfArray[1] = lpf1;
        distortionArray[0] = distortion0;
        distortionArray[1] = distortion1;
        chorusArray[0] = chorus0;
        chorusArray[1] = chorus1;

    }

    public void tickTock() {
        seconds++;
    }


    // Update is called once per frame
    void Update()
    {
        // Once set, haveSaidEnd is never cleared in this class, so no new play or schedule starts
        // after the cutoff; sounds already playing are not stopped here.
        if (seconds > endTime)
        {
            haveSaidEnd = true;
        }

        if (!haveSaidEnd) { 

            // Drawn every frame on every object, though it is used only in the chance branch.
            int randLimit = Random.Range(0, upperChanceLimit);

            // running is set at the end of Start, so the scheduler cannot run before the children
            // and arrays exist.
            if (name.Equals("sound1"))
            {
                if (!running)
                    return;

                // Fires once the current time is within one second of nextEventTime; advancing
                // nextEventTime at the end keeps it from firing again until the next segment
                // approaches.
                if( AudioSettings.dspTime + 1d > nextEventTime) { // finished playing current clips
                    clips[0] = clipBank[Random.Range(0, clipBank.Length)];
                    clips[1] = clipBank[Random.Range(0, clipBank.Length)];
                    audioSources[flip].clip = clips[flip];
                    // Range(0,4) yields 0 to 3, so a segment is scheduled one time in four;
                    // otherwise this source stays silent for the slot, but its effects are still
                    // retuned and time still advances.
                    if(Random.Range(0,4) == 0) {
                        audioSources[flip].PlayScheduled(nextEventTime);
                    } else {
                        print("not playing anything in next go round");
                    }

                    audioSources[flip].pitch = 1f;
           
                    // Controls how much of this source reaches any reverb zones, drawn from 0 to 1
                    // inclusive.
                    audioSources[flip].reverbZoneMix = Random.Range(0f, 1f);

                    // Delay is chosen from the table, so echoes fall on beat fractions; decayRatio
                    // of 0.7 to 0.99 keeps long tails, and dryMix 1 keeps the original at full
                    // level.
                    delayArray[flip].delay = quantizedDelays[Random.Range(0, quantizedDelays.Length)];
                    delayArray[flip].decayRatio = Random.Range(0.7f, 0.99f);
                    delayArray[flip].dryMix = 1f;
                    delayArray[flip].wetMix = Random.Range(0.1f, 0.25f);

                    // Four equally likely filter setups: low-pass only; high-pass with chorus;
                    // high-pass, low-pass and chorus; or none of the three.
                    int hpflpf = Random.Range(0, 4);
                    if(hpflpf == 0) {
                        hpfArray[flip].enabled = false;
                        lpfArray[flip].enabled = true;
                        chorusArray[flip].enabled = false;
                    } else if (hpflpf == 1) {
                        hpfArray[flip].enabled = true;
                        lpfArray[flip].enabled = false;
                        chorusArray[flip].enabled = true;
                    } else if (hpflpf == 2) {
                        hpfArray[flip].enabled = true;
                        lpfArray[flip].enabled = true;
                        chorusArray[flip].enabled = true;
                    } else if (hpflpf == 3) {
                        hpfArray[flip].enabled = false;
                        lpfArray[flip].enabled = false;
                        chorusArray[flip].enabled = false;
                    }

                    // The int overload is used, so cutoffs are whole hertz from 50 to 4999; they
                    // are set even when the filter is disabled, ready for a later segment.
                    hpfArray[flip].cutoffFrequency = Random.Range(50, 5000);
                    hpfArray[flip].highpassResonanceQ = Random.Range(1f, 3.5f);
                    lpfArray[flip].cutoffFrequency = Random.Range(50, 5000);
                    lpfArray[flip].lowpassResonanceQ = Random.Range(1f, 3.5f);
 
                    distortionArray[flip].distortionLevel = Random.Range(0f, 0.5f);
                    chorusArray[flip].delay = Random.Range(0.1f, 100f);
                    chorusArray[flip].depth = Random.Range(0f, 1f);
                    chorusArray[flip].dryMix = 1f;
                    chorusArray[flip].rate = Random.Range(0f, 20f);
                    chorusArray[flip].wetMix1 = Random.Range(0f, 0.7f);
                    chorusArray[flip].wetMix2 = Random.Range(0f, 0.5f);
                    chorusArray[flip].wetMix3 = Random.Range(0f, 0.3f);

                    // Distortion above 0.2 halves the volume ceiling to 0.175, so volume is
                    // redrawn between 0.05 and 0.175.
                    audioSources[flip].volume = Random.Range(volumeMin, volumeMax);
                    if(audioSources[flip].pitch > 2 || distortionArray[flip].distortionLevel > 0.2f) { 
                        audioSources[flip].volume = Random.Range(volumeMin, volumeMax * 0.5f);
                    }


                    // Adds 16 beats of 60/163 seconds, about 5.89 seconds, to the DSP-time
                    // schedule rather than to the current time, so segments stay back to back
                    // without drift.
                    nextEventTime += (60f/bpm) * numBeatsPerSegment;
                    // Switches to the other child, so the next segment is prepared on the source
                    // that did not just get a clip.
                    flip = 1 - flip;
                }
            } else if(name.Equals("sound6")) {
                if (!aud.isPlaying && !audMute)
                {
                    // Five outcomes: 0 and 4 leave both filters off, 1 enables both, 2 high-pass
                    // only, 3 low-pass only; the echo is off in every case.
                    int hpflpf = Random.Range(0, 5);
                    if (hpflpf == 0) {
                        lpf.enabled = false;
                        hpf.enabled = false;
                        dubber.enabled = false;
                    }
                    if (hpflpf == 1) {
                        lpf.enabled = true;
                        hpf.enabled = true;
                        dubber.enabled = false;
                    }
                    if (hpflpf == 2) {
                        lpf.enabled = false;
                        hpf.enabled = true;
                        dubber.enabled = false;
                    }
                    if (hpflpf == 3) {
                        lpf.enabled = true;
                        hpf.enabled = false;
                        dubber.enabled = false;
                    }
                    if (hpflpf == 4) {
                        lpf.enabled = false;
                        hpf.enabled = false;
                        dubber.enabled = false;
                    }

                    hpf.cutoffFrequency = Random.Range(1000, 20000);
                    hpf.highpassResonanceQ = Random.Range(1f, 7f);
                    lpf.cutoffFrequency = Random.Range(50, 1000);
                    lpf.lowpassResonanceQ = Random.Range(1f, 7f);

                    distortion.distortionLevel = Random.Range(0f, 0.75f);
                    chorus.delay = Random.Range(0.1f, 100f);
                    chorus.depth = Random.Range(0f, 1f);
                    chorus.dryMix = 1f;
                    chorus.rate = Random.Range(0f, 20f);
                    chorus.wetMix1 = Random.Range(0f, 0.7f);
                    chorus.wetMix2 = Random.Range(0f, 0.5f);
                    chorus.wetMix3 = Random.Range(0f, 0.3f);

                    // Holds the same pitch for four plays and draws a new one on the fifth: with
                    // the counter at 0 to 3 the stored pitch is reused, and at 4 a new pitch is
                    // drawn and the counter resets.
                    if (pitchCounter < 4)
                    {
                        aud.pitch = currentPitch;
                        pitchCounter++;
                    }
                    else
                    {
                        aud.pitch = quantizedPitches1[Random.Range(0, quantizedPitches1.Length)];
                        currentPitch = aud.pitch;
                        pitchCounter = 0;
                    }
                    print("pitch counter: " + pitchCounter);
                    thisVolume = Random.Range(volumeMin, volumeMax);
                    aud.volume = thisVolume;
                    aud.Play();
                }
            } else {
                // Checked each frame, so a play starts only once the previous one has finished.
                if (!aud.isPlaying && !audMute)
                {
                    // Either a fresh 2-in-500 chance or an unfinished pattern starts the next
                    // play.
                    if (randLimit <= playChance || doingPattern)
                    {
                        if (name.Equals("sound2"))
                        {
                            print("doingPattern: " + doingPattern + ", patternIteration: " + patternIteration + ", currentPitch: " + currentPitch + ", actual pitch: " + aud.pitch);
                        }
                        doingPattern = true;
                        // Same four-plays-per-pitch rule as the "sound6" branch, but pitchCounter
                        // carries over between patterns, so a pitch can span the end of one
                        // pattern and the start of the next.
                        if (pitchCounter < 4)
                        {
                            aud.pitch = currentPitch;
                            pitchCounter++;
                        }
                        else
                        {
                            aud.pitch = quantizedPitches1[Random.Range(0, quantizedPitches1.Length)];
                            // These objects are limited to indices 0 to 7, pitches 0.125 to 1, so
                            // they are never shifted up.
                            if (name.Equals("sound3") || name.Equals("sound4") || name.Equals("sound5"))
                            {
                                aud.pitch = quantizedPitches1[Random.Range(0, 8)];
                            }
                            currentPitch = aud.pitch;
                            pitchCounter = 0;
                        }
                        // Only the very first play is forced to pitch 1; currentPitch and
                        // pitchCounter have already been updated, so the pitch chosen above still
                        // applies to later plays.
                        if (firstTime)
                        {
                            aud.pitch = 1;
                        }

                        // Pitch above 2 or distortion above 0.2 halves the volume ceiling, giving
                        // 0.05 to 0.175 instead of 0.05 to 0.35.
                        thisVolume = Random.Range(volumeMin, volumeMax);
                        if (distortion.distortionLevel > 0.2f || aud.pitch > 2)
                        {
                            thisVolume = Random.Range(volumeMin, volumeMax * 0.5f);
                        }
                        aud.volume = thisVolume;

                        aud.Play();

                        // After the fourth play the count reaches 4, which exceeds 3, so the
                        // pattern ends and the next play again needs the chance check.
                        patternIteration++;
                        if (patternIteration > 3)
                        {
                            doingPattern = false;
                            patternIteration = 0;
                        }
                        if (firstTime)
                        {
                            firstTime = false;
                        }
                    }
                }
            }

        }

    }
}
