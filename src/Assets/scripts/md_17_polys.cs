/*
 * Generates a randomized, tempo-locked audio mix in which each game object takes a role chosen by
 * its name. The object named sound1 acts as a sequencer: it builds two child players and
 * alternates between them, scheduling a random clip from the ten-clip bank at each segment
 * boundary on the audio DSP clock, each with freshly randomized echo, filter, chorus and
 * distortion settings. Every other object plays the clip Start picked for its name. Whenever that
 * object is silent, it starts by a small per-frame chance with random effects, pitch and volume,
 * then is cut off after a random number of samples. Start must run before Update, because it
 * creates the components, tables and arrays that Update reads.
 */
using System;
using UnityEngine;

public class md_17_polys : MonoBehaviour {

    /// <summary>
    /// DSP-clock time in seconds at which the next sequencer segment begins; Start sets it two
    /// seconds ahead and Update advances it one segment at a time.
    /// </summary>
    private double nextEventTime;
    /// <summary>
    /// Index, 0 or 1, of the child player set up next; it toggles after each scheduling, so a new
    /// clip goes to the other player while the previous one may still be sounding.
    /// </summary>
    private int flip;
    /// <summary>
    /// Set in Start; the sequencer branch of Update returns early while it is false.
    /// </summary>
    private bool running;

    public float bpm = 85.0f;
    public int numBeatsPerSegment = 32;
    /// <summary>
    /// Holds the pair of clips most recently drawn from clipBank; the entry at flip is the one
    /// handed to a player.
    /// </summary>
    public AudioClip[] clips = new AudioClip[2];
    public AudioClip[] clipBank = new AudioClip[10];
    AudioSource[] audioSources = new AudioSource[2];
    /// <summary>
    /// Volume bounds used by both branches; when the upper bound is halved, draws fall between 0.05
    /// and 0.175.
    /// </summary>
    float volumeMin = 0.05f;
    float volumeMax = 0.35f;
    AudioEchoFilter[] delayArray = new AudioEchoFilter[2];
    AudioHighPassFilter[] hpfArray = new AudioHighPassFilter[2];
    AudioLowPassFilter[] lpfArray = new AudioLowPassFilter[2];
    AudioDistortionFilter[] distortionArray = new AudioDistortionFilter[2];
    AudioChorusFilter[] chorusArray = new AudioChorusFilter[2];
    /// <summary>
    /// Echo delay times in milliseconds, written into AudioEchoFilter.delay.
    /// </summary>
    float[] quantizedDelays = new float[12];
    float[] quantizedPitches = new float[8];
    float[] quantizedPitches1 = new float[30];
    /// <summary>
    /// Play lengths in samples, compared against timeSamples in the stop check at the end of
    /// Update.
    /// </summary>
    int[] quantizedLengths = new int[15];
    /// <summary>
    /// With playChance 1 and Random.Range(0, 1500) yielding 0 to 1499, a silent object starts with
    /// probability 1 in 1500 on each frame.
    /// </summary>
    int upperChanceLimit = 1500;
    int playChance = 1;
    /// <summary>
    /// Makes each object's first triggered playback run at pitch 1; it is cleared right after that
    /// first Play.
    /// </summary>
    bool firstTime = true;
    /// <summary>
    /// Sample offset where playback begins and from which playTime is counted; playTime keeps its
    /// last value, 22050 at first, until a name group below overwrites it.
    /// </summary>
    int startTime = 1;
    int playTime = 22050;
    int playTimeNewMax = 44;
    int playTimeNewMin = 4;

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
    public AudioClip sound11;
    public AudioEchoFilter dubber0;
    public AudioEchoFilter dubber1;
    public AudioHighPassFilter hpf0;
    public AudioHighPassFilter hpf1;
    public AudioLowPassFilter lpf0;
    public AudioLowPassFilter lpf1;
    public AudioDistortionFilter distortion0;
    public AudioDistortionFilter distortion1;
    public AudioChorusFilter chorus0;
    public AudioChorusFilter chorus1;

    /// <summary>
    /// The object's own source and effect chain, created in Start and driven by the non-sequencer
    /// branch of Update.
    /// </summary>
    public AudioSource aud;
    public AudioEchoFilter dubber;
    public AudioHighPassFilter hpf;
    public AudioLowPassFilter lpf;
    public AudioDistortionFilter distortion;
    public AudioChorusFilter chorus;

    bool audMute;
    int seconds;
    int muteBeat;
    string chanceMode;
    int thisMode;
    int pattern;
    int startTimeMin;
    int clipLength;
    float thisVolume;

    // Start is called before the first frame update
    void Start() {
        // The filters are added after the AudioSource on the same object so they process its
        // output; newly added components start enabled.
        aud = gameObject.AddComponent<AudioSource>();
        dubber = gameObject.AddComponent<AudioEchoFilter>();
        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        lpf = gameObject.AddComponent<AudioLowPassFilter>();
        distortion = gameObject.AddComponent<AudioDistortionFilter>();
        chorus = gameObject.AddComponent<AudioChorusFilter>();

        sound2 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_2bars_kick");
        sound3 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_2bars_rim&snare");
        sound4 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_2bars_hihat");
        sound5 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_2bars_crash");
        sound6 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_hihat");
        sound7 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_rim&snare");
        sound8 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_bass");
        sound9 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_melody1");
        sound10 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_melody2");
        sound11 = (AudioClip)Resources.Load("Sounds/mata_mada_suki_melody3");

        if (gameObject.name == "sound2") {
            aud.clip = sound2;
        }

        if (gameObject.name == "sound3") {
            aud.clip = sound3;
        }

        if (gameObject.name == "sound4") {
            aud.clip = sound4;
        }

        if (gameObject.name == "sound5") {
            aud.clip = sound5;
        }

        if (gameObject.name == "sound6") {
            aud.clip = sound6;
        }

        if (gameObject.name == "sound7") {
            aud.clip = sound7;
        }

        if (gameObject.name == "sound8") {
            aud.clip = sound8;
        }

        if (gameObject.name == "sound9") {
            aud.clip = sound9;
        }

        if (gameObject.name == "sound10") {
            aud.clip = sound10;
        }

        if (gameObject.name == "sound11") {
            aud.clip = sound11;
        }

        // the above figures out what sound to load based on the object's name

        quantizedPitches[0] = 0.0625f;
        quantizedPitches[1] = 0.125f;
        quantizedPitches[2] = 0.25f;
        quantizedPitches[3] = 0.5f;
        quantizedPitches[4] = 1.0f;
        quantizedPitches[5] = 2.0f;
        quantizedPitches[6] = 1.0f;
        quantizedPitches[7] = 1.0f;

        // Pitch multipliers for the non-sequencer branch, sorted ascending from 0.125 to 4.0 so an
        // index range selects a pitch band; index 11 is 1.0 and index 20 is 2.0.
        quantizedPitches1[0] = 0.125f;
        quantizedPitches1[1] = 0.25f;
        quantizedPitches1[2] = 0.5f;
        quantizedPitches1[3] = 0.5625f;
        quantizedPitches1[4] = 0.6f;
        quantizedPitches1[5] = 0.625f;
        quantizedPitches1[6] = 0.666f;
        quantizedPitches1[7] = 0.7f;
        quantizedPitches1[8] = 0.75f;
        quantizedPitches1[9] = 0.8f;
        quantizedPitches1[10] = 0.8335f;
        quantizedPitches1[11] = 1.0f;
        quantizedPitches1[12] = 1.125f;
        quantizedPitches1[13] = 1.2f;
        quantizedPitches1[14] = 1.25f;
        quantizedPitches1[15] = 1.333f;
        quantizedPitches1[16] = 1.4f;
        quantizedPitches1[17] = 1.5f;
        quantizedPitches1[18] = 1.6f;
        quantizedPitches1[19] = 1.667f;
        quantizedPitches1[20] = 2.0f;
        quantizedPitches1[21] = 2.25f;
        quantizedPitches1[22] = 2.4f;
        quantizedPitches1[23] = 2.5f;
        quantizedPitches1[24] = 2.666f;
        quantizedPitches1[25] = 2.8f;
        quantizedPitches1[26] = 3.0f;
        quantizedPitches1[27] = 3.2f;
        quantizedPitches1[28] = 3.334f;
        quantizedPitches1[29] = 4.0f;

        // the delay times are calculated by hand based on the bpm
        // above and the fractional notes below
        // and placed into this array

        quantizedDelays[0] = 2117.647f;
        quantizedDelays[1] = 1411.765f;
        quantizedDelays[2] = 1058.824f;
        quantizedDelays[3] = 705.882f;
        quantizedDelays[4] = 529.412f;
        quantizedDelays[5] = 470.588f;
        quantizedDelays[6] = 352.941f;
        quantizedDelays[7] = 264.706f;
        quantizedDelays[8] = 235.294f;
        quantizedDelays[9] = 176.471f;
        quantizedDelays[10] = 117.647f;
        quantizedDelays[11] = 88.235f;

        // quantizedLengths = delayTimes * 22.05 -- this is self explanatory
        quantizedLengths[0] = (int)Mathf.Floor(1945.5883f);
        quantizedLengths[1] = (int)Mathf.Floor(3891.1765f);
        quantizedLengths[2] = (int)Mathf.Floor(7782.353f);
        quantizedLengths[3] = (int)Mathf.Floor(15564.706f);
        quantizedLengths[4] = (int)Mathf.Floor(31129.412f);
        quantizedLengths[5] = (int)Mathf.Floor(62258.824f);
        quantizedLengths[6] = (int)Mathf.Floor(93388.234f);
        quantizedLengths[7] = (int)Mathf.Floor(124517.65f);
        quantizedLengths[8] = (int)Mathf.Floor(249035.3f);
        quantizedLengths[9] = (int)Mathf.Floor(373552.94f);
        quantizedLengths[10] = (int)Mathf.Floor(498070.6f);
        quantizedLengths[11] = (int)Mathf.Floor(622588.25f);
        quantizedLengths[12] = (int)Mathf.Floor(747105.9f);
        quantizedLengths[13] = (int)Mathf.Floor(871623.56f);
        quantizedLengths[14] = (int)Mathf.Floor(996141.2f);

        clipBank[0] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_1");
        clipBank[1] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_2");
        clipBank[2] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_3");
        clipBank[3] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_4");
        clipBank[4] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_5");
        clipBank[5] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_6");
        clipBank[6] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_7");
        clipBank[7] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_8");
        clipBank[8] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_9");
        clipBank[9] = (AudioClip)Resources.Load("Sounds/mata_mada_suki_8bars_10");

        // Each child gets its own source and filter chain, so the two alternating players can
        // sound at once with separate settings; the children are parented under this object.
        for (int i = 0; i < 2; i++) {
            GameObject temp = new GameObject("ClipPlayer" + i);
            temp.transform.parent = gameObject.transform;
            audioSources[i] = temp.AddComponent<AudioSource>();
            if (i == 0) {
                dubber0 = temp.AddComponent<AudioEchoFilter>();
                hpf0 = temp.AddComponent<AudioHighPassFilter>();
                lpf0 = temp.AddComponent<AudioLowPassFilter>();
                distortion0 = temp.AddComponent<AudioDistortionFilter>();
                chorus0 = temp.AddComponent<AudioChorusFilter>();
            }
            else if (i == 1) {
                dubber1 = temp.AddComponent<AudioEchoFilter>();
                hpf1 = temp.AddComponent<AudioHighPassFilter>();
                lpf1 = temp.AddComponent<AudioLowPassFilter>();
                distortion1 = temp.AddComponent<AudioDistortionFilter>();
                chorus1 = temp.AddComponent<AudioChorusFilter>();
            }
        }

        // The first segment is placed two seconds out on the DSP clock, so the one-second
        // lookahead in Update first fires about a second after Start.
        nextEventTime = AudioSettings.dspTime+2.0;
        running = true;

        //necessary to create these arrays to store and unify the arrays of similar object types by number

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

    // Update is called once per frame
    void Update() {
        // Drawn every frame for every object, but compared only in the non-sequencer branch.
        int playChanceTester = UnityEngine.Random.Range(0, upperChanceLimit);

        if (gameObject.name == "sound1") {
            if (!running) {
                return;
            }

            // Fires once the next segment start is less than a second away, giving PlayScheduled
            // lead time; because nextEventTime then jumps a full segment, the test stays false
            // until the following boundary nears.
            if (AudioSettings.dspTime+1.0 > nextEventTime) {
                // in theory this should only ever select new clips when game time is "out of the book" far enough
                // from the previous clips

                clips[0] = clipBank[UnityEngine.Random.Range(0, 10)];
                clips[1] = clipBank[UnityEngine.Random.Range(0, 10)];


                // THIS IS WHERE THE ARRAY IS CALLED AND ITS VALUES ARE ASSIGNED
                audioSources[flip].clip = clips[flip];
                int simultaneousClip = UnityEngine.Random.Range(0, 2);
                // PlayScheduled starts the clip at the exact DSP time, so consecutive segments
                // line up regardless of frame timing.
                audioSources[flip].PlayScheduled(nextEventTime);

                Debug.Log(name + " playing " + audioSources[flip].clip + " next go round");
                audioSources[flip].pitch = 1f;

                audioSources[flip].reverbZoneMix = UnityEngine.Random.Range(0.0f, 1.0f);
                // A random index over all 12 delays, so the echo always falls on one of the
                // beat-based times.
                delayArray[flip].delay = quantizedDelays[UnityEngine.Random.Range(0, quantizedDelays.Length)];
                delayArray[flip].decayRatio = UnityEngine.Random.Range(0.7f, 0.99f);
                delayArray[flip].dryMix = 1f;
                delayArray[flip].wetMix = UnityEngine.Random.Range(0.1f, 0.25f);

                // Four equally likely setups: low-pass only, high-pass with chorus, both passes
                // with chorus, or none; distortion is left enabled in every case.
                int filterSelector = UnityEngine.Random.Range(0, 4);
                if (filterSelector == 0) {
                    hpfArray[flip].enabled = false;
                    lpfArray[flip].enabled = true;
                    chorusArray[flip].enabled = false;
                }
                else if (filterSelector == 1) {
                    hpfArray[flip].enabled = true;
                    lpfArray[flip].enabled = false;
                    chorusArray[flip].enabled = true;
                }
                else if (filterSelector == 2) {
                    hpfArray[flip].enabled = true;
                    lpfArray[flip].enabled = true;
                    chorusArray[flip].enabled = true;
                }
                else if (filterSelector == 3) {
                    hpfArray[flip].enabled = false;
                    lpfArray[flip].enabled = false;
                    chorusArray[flip].enabled = false;
                }

                // The integer overload gives 50 to 4999 Hz; cutoffs and Q are written even when a
                // filter is disabled, so they apply if a later draw enables it.
                hpfArray[flip].cutoffFrequency = UnityEngine.Random.Range(50, 5000);

                // the startf eqcy has to come that low because a lot of it happens below any perceptible 
                // eqcy but still has an impact on volume

                hpfArray[flip].highpassResonanceQ = UnityEngine.Random.Range(1.0f, 3.5f);
                lpfArray[flip].cutoffFrequency = UnityEngine.Random.Range(50, 5000);
                lpfArray[flip].lowpassResonanceQ = UnityEngine.Random.Range(1.0f, 3.5f);
                distortionArray[flip].distortionLevel = UnityEngine.Random.Range(0.0f, 0.5f);
                chorusArray[flip].delay = UnityEngine.Random.Range(0.1f, 100.0f);
                chorusArray[flip].depth = UnityEngine.Random.Range(0.0f, 1.0f);
                chorusArray[flip].dryMix = 1f;
                chorusArray[flip].rate = UnityEngine.Random.Range(0.0f, 20.0f);
                chorusArray[flip].wetMix1 = UnityEngine.Random.Range(0.0f, 0.7f);
                chorusArray[flip].wetMix2 = UnityEngine.Random.Range(0.0f, 0.5f);
                chorusArray[flip].wetMix3 = UnityEngine.Random.Range(0.0f, 0.3f);

                audioSources[flip].volume = UnityEngine.Random.Range(volumeMin, volumeMax);

                // Distortion above 0.2 redraws the volume between 0.05 and 0.175.
                if (audioSources[flip].pitch > 2f || distortionArray[flip].distortionLevel > 0.2f) {
                    audioSources[flip].volume = UnityEngine.Random.Range(volumeMin, volumeMax * 0.5f);
                }

                // 60 / 85 × 32 gives about 22.588 s per segment. It is added to the scheduled time
                // rather than to the current clock, so segment starts do not drift.
                nextEventTime += 60.0f / bpm * numBeatsPerSegment;
                flip = 1 - flip;
            }
        }

        else {
            // The object retriggers only after its own source stops, either at the clip end or
            // through the sample-count stop at the end of Update.
            if (!aud.isPlaying && !audMute) {
                if (playChanceTester < playChance) {
                    hpf.enabled = false;
                    lpf.enabled = false;
                    // Range(0, 5) gives 0 to 4: three of five draws leave both pass filters off, 3
                    // enables the high-pass and 4 enables the low-pass.
                    int filterSelector = UnityEngine.Random.Range(0, 5);
                    if (filterSelector == 3) {
                        hpf.enabled = true;
                    }
                    if (filterSelector == 4) {
                        lpf.enabled = true;
                    }
                    // For sound2 and sound8, all four effects are switched off regardless of the
                    // draw, and nothing in this branch turns chorus or distortion back on.
                    if (gameObject.name == "sound2" || gameObject.name == "sound8") {
                        hpf.enabled = false;
                        lpf.enabled = false;
                        chorus.enabled = false;
                        distortion.enabled = false;
                    }

                    // The echo is reconfigured on every trigger and is never disabled; its wet mix
                    // can reach 0.75 here, against 0.25 for the sequencer.
                    dubber.delay = quantizedDelays[UnityEngine.Random.Range(0, quantizedDelays.Length)];
                    dubber.decayRatio = UnityEngine.Random.Range(0.7f, 0.99f);
                    dubber.dryMix = 1f;
                    dubber.wetMix = UnityEngine.Random.Range(0.1f, 0.75f);
                    hpf.cutoffFrequency = UnityEngine.Random.Range(50, 5000);
                    hpf.highpassResonanceQ = UnityEngine.Random.Range(1.0f, 3.5f);
                    lpf.cutoffFrequency = UnityEngine.Random.Range(50, 5000);
                    lpf.lowpassResonanceQ = UnityEngine.Random.Range(1.0f, 3.5f);
                    distortion.distortionLevel = UnityEngine.Random.Range(0.0f, 0.5f);
                    chorus.delay = UnityEngine.Random.Range(0.1f, 100.0f);
                    chorus.depth = UnityEngine.Random.Range(0.0f, 1.0f);
                    chorus.dryMix = 1f;
                    chorus.rate = UnityEngine.Random.Range(0.0f, 20.0f);
                    chorus.wetMix1 = UnityEngine.Random.Range(0.0f, 0.7f);
                    chorus.wetMix2 = UnityEngine.Random.Range(0.0f, 0.5f);
                    chorus.wetMix3 = UnityEngine.Random.Range(0.0f, 0.3f);

                    // Any of the 30 pitches, from 0.125 to 4.0.
                    aud.pitch = quantizedPitches1[UnityEngine.Random.Range(0, quantizedPitches1.Length)];

                    if (gameObject.name == "sound2" || gameObject.name == "sound8") {
                        // Range(2, 21) picks indices 2 to 20, keeping the pitch between 0.5 and
                        // 2.0.
                        aud.pitch = quantizedPitches1[UnityEngine.Random.Range(2, 21)];
                    }
                    // This overrides both pitch draws above, so the first playback keeps the
                    // clip's own pitch.
                    if (firstTime) {

                        aud.pitch = 1f;
                    }
                    // Each name group gets its own length band. Sound2 to sound5 take entries 0 to
                    // 8 (1945 to 249035 samples). Sound6 to sound8 take entries 7 to 14 (124517 to
                    // 996141). Sound9 to sound11 take entries 0 to 7 (up to 124517).
                    if (gameObject.name == "sound2" || gameObject.name == "sound3" || gameObject.name == "sound4" || gameObject.name == "sound5") {
                        playTime = quantizedLengths[UnityEngine.Random.Range(0, 9)];
                    }
                    if (gameObject.name == "sound6" || gameObject.name == "sound7" || gameObject.name == "sound8") {
                        playTime = quantizedLengths[UnityEngine.Random.Range(7, quantizedLengths.Length)];
                    }
                    if (gameObject.name == "sound9" || gameObject.name == "sound10" || gameObject.name == "sound11") {
                        playTime = quantizedLengths[UnityEngine.Random.Range(0, 8)];
                    }


                    startTime = 1;

                    // Set before Play, so playback starts at sample 1 and the stop check measures
                    // from there.
                    aud.timeSamples = startTime;

                    aud.reverbZoneMix = UnityEngine.Random.Range(0.0f, 1.0f);
                    if (gameObject.name == "sound8") {
                        aud.reverbZoneMix = 0.0f;
                    }

                    // Later rules override earlier ones. Sound6, distortion above 0.2, or pitch
                    // above 2 caps the draw at half. Sound2 is then forced into 0.2625 to 0.35,
                    // the top quarter of the range.
                    thisVolume = UnityEngine.Random.Range(volumeMin, volumeMax);
                    if (gameObject.name == "sound6" || distortion.distortionLevel > 0.2f || aud.pitch > 2f) {
                        thisVolume = UnityEngine.Random.Range(volumeMin, volumeMax * 0.5f);
                    }
                    if (gameObject.name == "sound2") {
                        thisVolume = UnityEngine.Random.Range(volumeMax * 0.75f, volumeMax);
                    }

                    aud.volume = thisVolume;

                    aud.Play();
                    if (firstTime) {
                        firstTime = false;
                    }
                }
            }
        }

        // Runs for every object each frame. It stops the source once the playhead reaches
        // startTime + playTime, for example 1 + 15564 = 15565 samples. Because timeSamples counts
        // clip samples, a higher pitch reaches the limit sooner in real time, and the stop lands
        // on the first frame past it.
        if (aud.isPlaying) {
            if (aud.timeSamples >= (startTime + playTime)) {
                aud.Stop();
            }
        }
    }
}
