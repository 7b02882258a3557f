/*
 * Plays one clip per object in occasional, randomly shaped fragments. Start adds an AudioSource
 * and four filter components to this object, loads four clips and picks one of the first three at
 * random; objects named sound13 to sound16 get the strings clip instead. Each frame, while the
 * source is silent, Update has a 1-in-2000 chance to randomize the filter settings, pitch, start
 * offset and length, then start playback. While a fragment plays, Update fades it in and out and
 * stops it once the chosen span of samples has passed. Strings objects play the whole clip at a
 * pitch taken from a table, with no fade.
 */
using UnityEngine;

public class md_14_flute_and_bells : MonoBehaviour
{
    public AudioSource aud;
    public AudioClip sound1, sound2, sound3, sound4; //flute, crotales, brushed bells, strings
    public AudioEchoFilter dubber;
    public AudioHighPassFilter hpf;
    public AudioLowPassFilter lpf;
    public AudioChorusFilter chorus;
    public AudioDistortionFilter distortion;
    private int playChance = 999;
    private bool fadeSound;
    private bool amStrings;
    private bool audMute;
    /// <summary>
    /// Offset and length, in clip samples, of the current fragment; Update sets both before
    /// playing, and the fade and stop checks read them back.
    /// </summary>
    private int startTime = 1, playTime = 22050;
    private int playTimeNewMax = 44, playTimeNewMin = 4;
    private int[] quantizedLengths = new int[6];
    private float[] quantizedPitches = new float[7];
    /// <summary>
    /// Echo delay choices; AudioEchoFilter.delay is in milliseconds.
    /// </summary>
    private float[] quantizedDelays = new float[12];
    private int seconds, muteBeat, playChanceOriginal;
    private int startTimeMin, playTimeMin, playTimeMax;
    private int clipLength;
    private string soundName;
    private float volumeMin, volumeMax, thisVolume;
    private bool haveSaidEnd;

    // Start is called before the first frame update
    void Start()
    {
        // Drives the seconds counter, which first ticks one second after start and then once a
        // second.
        InvokeRepeating("tickTock", 1f, 1f);
        playChanceOriginal = playChance;
        aud = this.gameObject.AddComponent<AudioSource>();
        dubber = gameObject.AddComponent<AudioEchoFilter>();
        dubber.enabled = false;
        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        hpf.enabled = false;
        lpf = gameObject.AddComponent<AudioLowPassFilter>();
        lpf.enabled = false;
        chorus = gameObject.AddComponent<AudioChorusFilter>();
        chorus.enabled = false;
        distortion = gameObject.AddComponent<AudioDistortionFilter>();
        distortion.enabled = false;
        sound1 = (AudioClip)Resources.Load("Sounds/evteno_flute");
        sound2 = (AudioClip)Resources.Load("Sounds/evteno_crotales");
        sound3 = (AudioClip)Resources.Load("Sounds/evteno_brushed_bells");
        sound4 = (AudioClip)Resources.Load("Sounds/evteno_strings_ensemble");
        // The integer Range excludes its max, so this gives 0, 1 or 2 with equal chance, one per
        // clip.
        int choice = UnityEngine.Random.Range(0, 3);
        if (choice == 0)
        {
            aud.clip = sound1;
        }
        else if (choice == 1)
        {
            aud.clip = sound2;
        }
        else if (choice == 2)
        {
            aud.clip = sound3;
        }
        // Overrides the random pick, so these four names always get strings, whatever the roll
        // was.
        if (this.name == "sound13" || this.name == "sound14" || this.name == "sound15" || this.name == "sound16")
        {
            aud.clip = sound4;
            amStrings = true;
        }
        Debug.Log(this.name + " sound = " + aud.clip);
        startTimeMin = 1;
        startTime = startTimeMin;
        playTimeMin = 4410; //.1 second, arbitrary
        volumeMin = 0.05f;
        volumeMax = 0.35f;
        // Crotales and strings get a lower volume ceiling of 0.15 instead of 0.35.
        if (aud.clip == sound2 || amStrings)
        {
            volumeMax = 0.15f;
        }

        quantizedLengths[0] = 94500;
        quantizedLengths[1] = 189000;
        quantizedLengths[2] = 283500;
        quantizedLengths[3] = 378000;
        quantizedLengths[4] = 47250;
        quantizedLengths[5] = 23625;

        quantizedPitches[0] = 1f;
        quantizedPitches[1] = 1.125f;
        quantizedPitches[2] = 1.25f;
        quantizedPitches[3] = 1.333f;
        quantizedPitches[4] = 1.5f;
        quantizedPitches[5] = 1.667f;
        quantizedPitches[6] = 2f;

        quantizedDelays[0] = 1607.143f;
        quantizedDelays[1] = 1071.429f;
        quantizedDelays[2] = 803.571f;
        quantizedDelays[3] = 535.714f;
        quantizedDelays[4] = 401.786f;
        quantizedDelays[5] = 357.143f;
        quantizedDelays[6] = 267.857f;
        quantizedDelays[7] = 200.893f;
        quantizedDelays[8] = 178.571f;
        quantizedDelays[9] = 133.929f;
        quantizedDelays[10] = 89.286f;
        quantizedDelays[11] = 66.964f;
               
        aud.playOnAwake = false;
        aud.maxDistance = 5555;
        aud.minDistance = 5555;
        aud.loop = false;
        aud.dopplerLevel = 0;
        aud.spatialBlend = 1;
        aud.pitch = 1;
        aud.reverbZoneMix = 1;
        fadeSound = true;
        // Strings start at their full chosen volume, so their fragments have no fade.
        if (amStrings)
        {
            fadeSound = false;
        }
    }

    /// <summary>
    /// Called once a second by the InvokeRepeating set up in Start.
    /// </summary>
    public void tickTock()
    {
        seconds++;
    }

    // Update is called once per frame
    void Update()
    {
        // Range(1, 2001) gives 1 to 2000, and only 2000 passes the test, so an idle source starts
        // about once in 2000 frames.
        if (!aud.isPlaying && !audMute && UnityEngine.Random.Range(1, 2001) > 1999)
        {
            dubber.delay = quantizedDelays[UnityEngine.Random.Range(0, quantizedDelays.Length)];
            dubber.decayRatio = UnityEngine.Random.Range(0.7f, 0.99f);
            dubber.dryMix = 1f;
            dubber.wetMix = UnityEngine.Random.Range(0.1f, 0.75f);

            // The filters were added disabled in Start; these new settings are drawn on each
            // trigger.
            hpf.cutoffFrequency = UnityEngine.Random.Range(500, 5000);
            hpf.highpassResonanceQ = UnityEngine.Random.Range(1f, 5f);

            lpf.cutoffFrequency = UnityEngine.Random.Range(50, 5000);
            lpf.lowpassResonanceQ = UnityEngine.Random.Range(1f, 5f);

            chorus.delay = UnityEngine.Random.Range(0.1f, 100f);
            chorus.depth = UnityEngine.Random.Range(0f, 1f);
            chorus.dryMix = UnityEngine.Random.Range(0f, 1f);
            chorus.rate = UnityEngine.Random.Range(0f, 20f);
            chorus.wetMix1 = UnityEngine.Random.Range(0f, 1f);
            chorus.wetMix2 = UnityEngine.Random.Range(0f, 1f);
            chorus.wetMix3 = UnityEngine.Random.Range(0f, 1f);

            //playbackrate relationships:
            //not Equal temperament tuning sets octave to 2f, seems to be passing a little bit of 11th or 13th and ending on a 16th
            //octave above is zero to 1, as is 2 above (1.5, 1.333)
            //1:1.125, 1.125:1.25, 1.3333:1.5, 1.5:1.667, 1.667:2 (handy list of 1st 5 values)
            //1.2 for gamelan / indo blues
            //1.189207115 for Eb Eq-temperament
            aud.pitch = UnityEngine.Random.Range(0.25f, 1f); 
            if (amStrings)
            {
                // Strings keep to the table, from 1 up to 2, in place of the free 0.25 to 1 range.
                aud.pitch = quantizedPitches[UnityEngine.Random.Range(0, quantizedPitches.Length)];
            }

            // For example, with a 441000-sample clip, playTime lands between 4410 and 440999, and
            // startTime is drawn so that the fragment fits before the clip's end.
            playTime = UnityEngine.Random.Range(playTimeMin, aud.clip.samples);
            startTime = UnityEngine.Random.Range(1, aud.clip.samples - playTime);
            // Clamps the length so the stop check below fires no later than the last sample.
            if (startTime + playTime > aud.clip.samples) //make sure sample doesn't go over the length of the clip
            {
                playTime = aud.clip.samples - startTime;
            }
            if (amStrings)
            {
                // Strings always play from sample 1 through the whole clip.
                startTime = 1;
                playTime = aud.clip.samples;
            }
            aud.timeSamples = startTime;
            thisVolume = UnityEngine.Random.Range(volumeMin, volumeMax);
            if (fadeSound)
            {
                // Faded sounds start silent and are raised by the ramp below.
                aud.volume = 0f;
            }
            else
            {
                aud.volume = thisVolume;
            }
            aud.Play();
        }
        if (aud.isPlaying)
        {
            if (fadeSound)
            {
                // Adds 0.01 per frame until the fragment's midpoint, capped by volumeMax, then
                // takes 0.01 away per frame after it. For example, startTime 1000 and playTime
                // 44100 put the turn at sample 23050.
                if (aud.timeSamples <= startTime + (playTime * .5f) && aud.volume < volumeMax)
                {
                    aud.volume += 0.01f;
                }
                if (aud.timeSamples > startTime + (playTime * 0.5f))
                {
                    aud.volume -= 0.01f;
                }
            }
            // Ends the fragment at startTime + playTime; after this, the source is idle and can be
            // triggered again.
            if (aud.timeSamples > startTime + playTime)
            {
                aud.Stop();
                aud.volume = 0f;
            }
        }
    }
}
