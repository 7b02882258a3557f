/*
 * Plays randomized clips from one GameObject, choosing its clip and its behavior from the object's
 * name. Start adds an AudioSource and echo, high-pass and low-pass filters to the object, loads
 * clips, and fills tables of bar lengths, pitch ratios and echo delays. Each frame, Update either
 * keeps the "sound9" object cycling through random sections of its clip, or gives any other object
 * a small random chance to fire its clip with random pitch, filter, echo and volume. tickTock,
 * called once per second, advances a clock that stops new playback after a random 300 to 359
 * seconds, and changeChanceMode sets how likely each frame's trigger is.
 */
using UnityEngine;

public class md_amen_v1 : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with a newly added AudioSource, so any Inspector assignment is
    /// discarded; the three filter fields below are overwritten the same way.
    /// </summary>
    public AudioSource aud;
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
    public AudioClip sound12;
    public AudioClip sound13;
    public AudioClip sound14;
    public AudioClip sound15;
    public AudioClip sound16;
    public AudioClip sound17;
    public AudioClip sound18;
    public AudioClip sound19;
    public AudioClip sound20;
    public AudioClip sound21;
    public AudioClip sound22;
    public AudioClip sound23;
    public AudioClip sound24;

    public AudioEchoFilter dubber;
    public AudioHighPassFilter hpf;
    public AudioLowPassFilter lpf;

    private bool audMute;
    private bool haveSaidEnd;
    /// <summary>
    /// Run length in seconds, drawn once in Start; once seconds exceeds it, no new playback begins.
    /// </summary>
    private int endTime;
    private int seconds;
    private int muteBeat;
    private string chanceMode;
    /// <summary>
    /// Counts plays since the last chance-mode change; Update calls changeChanceMode once this
    /// passes the current mode's threshold and then resets it to zero.
    /// </summary>
    private int thisMode;
    /// <summary>
    /// Exclusive upper bound for the per-frame roll; because playChance is 1, a one-shot fires only
    /// on a roll of 0, a chance of 1 in this value per frame.
    /// </summary>
    private int upperChanceLimit;
    private int pattern;

    private int playChance = 1;
    /// <summary>
    /// True until the first Play, which is forced to plain settings: pitch 1, and for sound9 the
    /// whole clip with no echo.
    /// </summary>
    private bool firstTime = true;
    private int startTime = 1;
    /// <summary>
    /// Number of samples a sound9 section may run before Update stops it.
    /// </summary>
    private int playTime = 22050;
    private int playTimeNewMax = 44;
    private int playTimeNewMin = 4;
    /// <summary>
    /// Section lengths in samples for sound9; entry n from 0 to 31 holds (n + 1) × 94500, e.g.
    /// index 3 is 4 × 94500 = 378000, and the last two hold a half and a quarter bar.
    /// </summary>
    private int[] quantizedLengths = new int[34];
    private float[] quantizedPitches = new float[30];
    private float[] quantizedDelays = new float[12];
    private float volumeMin = 0.05f;
    private float volumeMax = 0.35f;
    private bool patternHPFenabled;
    private bool patternLPFenabled;
    private float patternDelay;
    private float patternDecayRatio;
    private float patternDryMix;
    private float patternWetMix;
    private float patternHPFcutoff;
    private float patternHPFresonance;
    private float patternLPFcutoff;
    private float patternLPFresonance;
    private float patternPitch;
    private float patternVolume;
    private int startTimeMin;
    private int clipLength;
    private string soundName;
    private float thisVolume;

    void Start()
    {
        // The first tick comes one second after Start and then once every second, so seconds
        // counts whole seconds of play.
        InvokeRepeating("tickTock", 1, 1);
        // Sets chanceMode and upperChanceLimit before the first Update reads them.
        changeChanceMode();
        // Integer Random.Range excludes its maximum, so the run lasts 300 to 359 seconds.
        endTime = Random.Range(300, 360);
        // The filters added next sit on the same GameObject as this source, so Unity runs the
        // source's output through them.
        aud = gameObject.AddComponent<AudioSource>();
        dubber = gameObject.AddComponent<AudioEchoFilter>();
        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        lpf = gameObject.AddComponent<AudioLowPassFilter>();

        /*pattern sounds */
        sound1 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_1");
        sound2 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_2");
        sound3 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_3");
        sound4 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_4");
        sound5 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_5");
        sound6 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_6");
        sound7 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_7");
        sound8 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_halfs_8");
        sound9 = (AudioClip)Resources.Load("Sounds/welviza_808_112bpm_32bars");
        sound10 = (AudioClip)Resources.Load("Sounds/welviza_lewis_break_112bpm_bass");
        sound11 = (AudioClip)Resources.Load("Sounds/welviza_lewis_break_112bpm_organ");
        sound12 = (AudioClip)Resources.Load("Sounds/welviza_lewis_break_112bpm_organ");
        sound13 = (AudioClip)Resources.Load("Sounds/welviza_lewis_break_112bpm_organ");

        /*support sounds */
        sound14 = (AudioClip)Resources.Load("Sounds/");
        sound15 = (AudioClip)Resources.Load("Sounds/");
        sound16 = (AudioClip)Resources.Load("Sounds/");
        sound18 = (AudioClip)Resources.Load("Sounds/");
        sound19 = (AudioClip)Resources.Load("Sounds/");
        sound20 = (AudioClip)Resources.Load("Sounds/");
        sound21 = (AudioClip)Resources.Load("Sounds/");
        sound22 = (AudioClip)Resources.Load("Sounds/");
        sound23 = (AudioClip)Resources.Load("Sounds/");
        sound24 = (AudioClip)Resources.Load("Sounds/");

        // Picks the clip by exact object name; an object whose name matches none of these keeps a
        // null clip.
        if (gameObject.name == "sound1") { aud.clip = sound1; }
        if (gameObject.name == "sound2") { aud.clip = sound2; }
        if (gameObject.name == "sound3") { aud.clip = sound3; }
        if (gameObject.name == "sound4") { aud.clip = sound4; }
        if (gameObject.name == "sound5") { aud.clip = sound5; }
        if (gameObject.name == "sound6") { aud.clip = sound6; }
        if (gameObject.name == "sound7") { aud.clip = sound7; }
        if (gameObject.name == "sound8") { aud.clip = sound8; }
        if (gameObject.name == "sound9") { aud.clip = sound9; }
        if (gameObject.name == "sound10") { aud.clip = sound10; }
        if (gameObject.name == "sound11") { aud.clip = sound11; }
        if (gameObject.name == "sound12") { aud.clip = sound12; }
        if (gameObject.name == "sound13") { aud.clip = sound13; }
        if (gameObject.name == "sound14") { aud.clip = sound14; }
        if (gameObject.name == "sound15") { aud.clip = sound15; }
        if (gameObject.name == "sound16") { aud.clip = sound16; }
        if (gameObject.name == "sound17") { aud.clip = sound17; }
        if (gameObject.name == "sound18") { aud.clip = sound18; }
        if (gameObject.name == "sound19") { aud.clip = sound19; }
        if (gameObject.name == "sound20") { aud.clip = sound20; }
        if (gameObject.name == "sound21") { aud.clip = sound21; }
        if (gameObject.name == "sound22") { aud.clip = sound22; }
        if (gameObject.name == "sound23") { aud.clip = sound23; }
        if (gameObject.name == "sound24") { aud.clip = sound24; }
        startTimeMin = 1;
        startTime = startTimeMin;

        quantizedLengths[0] = 94500; //one bar
        quantizedLengths[1] = 189000; //two bars
        quantizedLengths[2] = 283500; //three bars
        quantizedLengths[3] = 378000; //four bars
        quantizedLengths[4] = 472500; //five bars
        quantizedLengths[5] = 567000; //6 bars
        quantizedLengths[6] = 661500; //7 bars
        quantizedLengths[7] = 756000; //8 bars
        quantizedLengths[8] = 850500; //9 bars
        quantizedLengths[9] = 945000; //10 bars
        quantizedLengths[10] = 1039500; //11 bars
        quantizedLengths[11] = 1134000; //12 bars
        quantizedLengths[12] = 1228500; //13 bars
        quantizedLengths[13] = 1323000; //14 bars
        quantizedLengths[14] = 1417500; //15 bars
        quantizedLengths[15] = 1512000; //16 bars
        quantizedLengths[16] = 1606500; //17 bars
        quantizedLengths[17] = 1701000; //18 bars
        quantizedLengths[18] = 1795500; //19 bars
        quantizedLengths[19] = 1890000; //20 bars
        quantizedLengths[20] = 1984500; //21 bars
        quantizedLengths[21] = 2079000; //22 bars
        quantizedLengths[22] = 2173500; //23 bars
        quantizedLengths[23] = 2268000; //24 bars
        quantizedLengths[24] = 2362500; //25 bars
        quantizedLengths[25] = 2457000; //26 bars
        quantizedLengths[26] = 2551500; //27 bars
        quantizedLengths[27] = 2646000; //28 bars
        quantizedLengths[28] = 2740500; //29 bars
        quantizedLengths[29] = 2835000; //30 bars
        quantizedLengths[30] = 2929500; //31 bars
        quantizedLengths[31] = 3024000; //32 bars
        quantizedLengths[32] = 47250; //half bar
        quantizedLengths[33] = 23625; //quarter bar

        // Used as AudioSource.pitch, which scales playback speed, so 2 plays the clip twice as
        // fast and an octave higher, and 0.5 half as fast.
        quantizedPitches[0] = 0.125f; //16th note
        quantizedPitches[1] = 0.25f;  //8th note
        quantizedPitches[2] = 0.5f;  //breve
        quantizedPitches[3] = 0.5625f;  //swing 8th note
        quantizedPitches[4] = 0.6f;  //5:3
        quantizedPitches[5] = 0.625f;  //5:4
        quantizedPitches[6] = 0.666f;  //dotted 8th, shuffle 8th
        quantizedPitches[7] = 0.7f; //7:5
        quantizedPitches[8] = 0.75f; //dotted breve
        quantizedPitches[9] = 0.8f;  //septenary triplet
        quantizedPitches[10] = 0.8335f;  //5:3 but further from original tempo
        quantizedPitches[11] = 1f; //quarter note
        quantizedPitches[12] = 1.125f;  //swing quarter note
        quantizedPitches[13] = 1.2f;  //5:3
        quantizedPitches[14] = 1.25f;  //5:4
        quantizedPitches[15] = 1.333f;  //quintuplet
        quantizedPitches[16] = 1.4f;  //dotted quarter, septenary, 7:5, shuffle, leg quintuplet
        quantizedPitches[17] = 1.5f; //3:2; augmented quart, fifth if not leg
        quantizedPitches[18] = 1.6f; //quadruplet, 4:1
        quantizedPitches[19] = 1.667f; //2:1 triplet
        quantizedPitches[20] = 2f; //half note, diminished fifth, undecimal (bad)
        quantizedPitches[21] = 2.25f; //swing half note
        quantizedPitches[22] = 2.4f; //5:3 of 4
        quantizedPitches[23] = 2.5f; //5:4 of 4
        quantizedPitches[24] = 2.666f; //2:1 of 4
        quantizedPitches[25] = 2.8f; // 7:5 of 4
        quantizedPitches[26] = 3f; //3:2 of 4
        quantizedPitches[27] = 3.2f; // 4:1 of 4
        quantizedPitches[28] = 3.334f; // 2:1 of 4 triplet
        quantizedPitches[29] = 4f; //whole note

        // Values are in milliseconds, the unit AudioEchoFilter.delay uses.
        quantizedDelays[0] = 1607.143f; //whole note
        quantizedDelays[1] = 1071.429f; //dotted half
        quantizedDelays[2] = 803.571f; //half note
        quantizedDelays[3] = 535.714f; //dotted quarter
        quantizedDelays[4] = 401.786f; //quarter
        quantizedDelays[5] = 357.143f; //quarter triplet
        quantizedDelays[6] = 267.857f; //8th dotted
        quantizedDelays[7] = 200.893f; //8th triplet
        quantizedDelays[8] = 178.571f; //16th dotted
        quantizedDelays[9] = 133.929f; //16th triplet
        quantizedDelays[10] = 89.286f; //32nd dotted
        quantizedDelays[11] = 66.964f; //32nd triplet

        aud.playOnAwake = false;
        // With spatialBlend 1 the source is fully 3D, but with min and max distance both 5555 a
        // listener inside that radius hears it without distance attenuation.
        aud.maxDistance = 5555;
        aud.minDistance = 5555;
        aud.loop = false;
        aud.dopplerLevel = 0;
        aud.spatialBlend = 1;
        aud.pitch = 1;
        aud.reverbZoneMix = 1;
        // The echo starts enabled and no code here disables it; the two filters start off and are
        // switched on per play in Update.
        dubber.enabled = true;
        hpf.enabled = false;
        lpf.enabled = false;
    }

    public void tickTock()
    {
        // Update compares this against endTime.
        seconds += 1;
    }

    public void changeChanceMode()
    {
        // Range(0, 3) yields 0, 1 or 2 with equal odds, one value per mode.
        int chanceModeRoll = Random.Range(0, 3);
        if (chanceModeRoll == 0)
        {
            chanceMode = "Busy";
            upperChanceLimit = 2000;
        }
        if (chanceModeRoll == 1)
        {
            chanceMode = "Medium";
            upperChanceLimit = 5000;
        }
        if (chanceModeRoll == 2)
        {
            chanceMode = "Sparse";
            upperChanceLimit = 10000;
        }
        // sound10 to sound13 override the roll and always use Busy, returning so that nothing
        // below changes it.
        if (gameObject.name == "sound10" || gameObject.name == "sound11" || gameObject.name == "sound12" || gameObject.name == "sound13")
        {
            chanceMode = "Busy";
            upperChanceLimit = 2000;
            return;
        }
        // Every other object reaches this test and passes it, so the roll is overridden again and
        // these objects always end Sparse with limit 10000; the roll above never decides the final
        // mode.
        if (gameObject.name != "sound10" && gameObject.name != "sound11")
        {
            chanceMode = "Sparse";
            upperChanceLimit = 10000;
        }
    }

    void Update()
    {
        // This latches: nothing here resets haveSaidEnd, so after endTime the object never starts
        // another sound.
        if (seconds > endTime)
        {
            haveSaidEnd = true;
        }

        // The sound9 stop check also sits inside this block, so a section still playing when time
        // runs out continues to the end of the clip instead of being cut at its length.
        if (!haveSaidEnd)
        {
            // Drawn every frame, even for sound9, which ignores it.
            int playRoll = Random.Range(0, upperChanceLimit);
            //is this the pattern system?
            if (gameObject.name == "sound9")
            {
                // sound9 needs no random roll and restarts as soon as it falls silent, so its
                // sections follow each other back to back.
                if (!aud.isPlaying && !audMute)
                {
                    hpf.enabled = false;
                    lpf.enabled = false;
                    // ef is 0 or 1, so each sound9 section has exactly one of the two filters
                    // enabled.
                    int ef = Random.Range(0, 2);
                    if (ef == 0) { hpf.enabled = true; }
                    if (ef == 1) { lpf.enabled = true; }

                    thisMode++;
                    dubber.delay = quantizedDelays[Random.Range(0, quantizedDelays.Length)];
                    dubber.decayRatio = Random.Range(0.7f, 0.99f);
                    dubber.dryMix = 1f;
                    dubber.wetMix = Random.Range(0.1f, 0.25f);
                    hpf.cutoffFrequency = Random.Range(50, 5000);
                    hpf.highpassResonanceQ = Random.Range(1f, 3.5f);
                    lpf.cutoffFrequency = Random.Range(50, 5000);
                    lpf.lowpassResonanceQ = Random.Range(1f, 3.5f);
                    aud.pitch = 1;
                    // With exclusive maxima, the section length is 1 to 32 bars and the start is 1
                    // to 31 bars in; the half and quarter bar entries are never chosen here.
                    playTime = quantizedLengths[Random.Range(0, 32)];
                    startTime = quantizedLengths[Random.Range(0, 31)];
                    // Moves the start back to sample 1 when the section would run past the clip;
                    // e.g. a start of 31 bars (2929500) plus 2 bars (189000) gives 3118500, which
                    // is past a clip of 3024000 samples, so the 2 bars play from the top instead.
                    if (startTime + playTime > aud.clip.samples)
                    {
                        startTime = 1;
                    }
                    // The first play covers the whole clip from the beginning, with no echo.
                    if (firstTime)
                    {
                        playTime = aud.clip.samples;
                        startTime = 1;
                        aud.pitch = 1;
                        dubber.wetMix = 0;
                    }
                    aud.reverbZoneMix = Random.Range(0f, 0.25f);
                    // Sets the playback position before Play so the section begins at startTime.
                    aud.timeSamples = startTime;
                    // Volume falls between 0.1 and 0.35.
                    thisVolume = Random.Range(volumeMin * 2, volumeMax);
                    aud.volume = thisVolume;
                    aud.Play();
                    print(gameObject.name + " played");
                    if (firstTime)
                    {
                        firstTime = false;
                    }
                }

                // Pitch stays 1 for sound9, so timeSamples advances in real time; the check runs
                // once per frame, so the stop can come up to one frame after the boundary.
                if (aud.isPlaying && aud.timeSamples > (startTime + playTime))
                { aud.Stop(); }
            }
            else //must be one of the shorter one-shot tekniqs
            {
                // Fires only when silent and the roll is 0; in Busy mode that is 1 in 2000 per
                // frame, so at 60 frames per second about once every 33 seconds on average, and
                // Sparse is five times rarer.
                if (!aud.isPlaying && !audMute && playRoll < playChance)
                {
                    hpf.enabled = false;
                    lpf.enabled = false;
                    // ef ranges over 0 to 4: 3 enables the high-pass filter, 4 the low-pass, so
                    // each is on one play in five and three in five play with neither.
                    int ef = Random.Range(0, 5);
                    if (ef == 3) { hpf.enabled = true; }
                    if (ef == 4) { lpf.enabled = true; }

                    thisMode++;
                    dubber.delay = quantizedDelays[Random.Range(0, quantizedDelays.Length)];
                    dubber.decayRatio = Random.Range(0.7f, 0.99f);
                    dubber.dryMix = 1;
                    // One-shots can get a much wetter echo, up to 0.75, compared with 0.25 for
                    // sound9.
                    dubber.wetMix = Random.Range(0.1f, 0.75f);
                    hpf.cutoffFrequency = Random.Range(50, 5000);
                    hpf.highpassResonanceQ = Random.Range(1f, 3.5f);
                    lpf.cutoffFrequency = Random.Range(50, 5000);
                    lpf.lowpassResonanceQ = Random.Range(1f, 3.5f);
                    // Any of the 30 pitch ratios, each with equal odds.
                    aud.pitch = quantizedPitches[Random.Range(0, quantizedPitches.Length)];
                    if (firstTime)
                    {
                        aud.pitch = 1;
                    }
                    aud.reverbZoneMix = Random.Range(0f, 1.0f);
                    // Volume falls between 0.05 and 0.2625 (0.35 × 0.75); sound10 to sound13 can
                    // reach 0.35.
                    thisVolume = Random.Range(volumeMin, (volumeMax * 0.75f));
                    if (gameObject.name == "sound10" || gameObject.name == "sound11" || gameObject.name == "sound12" || gameObject.name == "sound13")
                    {
                        thisVolume = Random.Range(volumeMin, volumeMax);
                    }
                    aud.volume = thisVolume;
                    aud.Play();
                    if (firstTime)
                    {
                        firstTime = false;
                    }
                    // thisMode must exceed the threshold, so Busy objects call changeChanceMode
                    // after 51 plays and Sparse objects after 11; because changeChanceMode fixes
                    // the mode by name, each object keeps its mode and the call mainly resets the
                    // count.
                    if (chanceMode == "Busy" && thisMode > 50)
                    {
                        changeChanceMode();
                        thisMode = 0;
                    }
                    else if (chanceMode == "Medium" && thisMode > 25)
                    {
                        changeChanceMode();
                        thisMode = 0;
                    }
                    else if (chanceMode == "Sparse" && thisMode > 10)
                    {
                        changeChanceMode();
                        thisMode = 0;
                    }
                }
            }
        }
    }
}
