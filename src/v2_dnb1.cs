/*
 * Plays randomly chosen slices and pitches of loaded clips, with each instance's role picked by
 * its GameObject's name. Start loads the clips, fills the lookup tables and adds an AudioSource
 * plus echo, filter, chorus and distortion components, enabling a set that depends on the name. A
 * repeating one-second timer counts seconds. Each Update draws a random number; when it beats
 * playChance, the idle source gets new effects, pitch, volume and sample range before playing.
 * Once the count passes a random end time, no new playback starts, and only sources on the main
 * clip are cut, at their slice end.
 */
using UnityEngine;

public class v2_dnb1 : MonoBehaviour {

    public AudioSource aud;
    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound3;
    public AudioClip sound4;

    //sound1 is current : the 8 bars recorded with PA 

    public AudioEchoFilter dubber;
    public AudioHighPassFilter hpf;   
    public AudioLowPassFilter lpf;
    public AudioChorusFilter chorus;
    public AudioDistortionFilter distortion;

    /// <summary>
    /// A trigger needs a draw from 0 to playRanMax - 1 that is greater than playChance; with 999
    /// and 1001, only a draw of 1000 succeeds, about one chance in 1001 per frame.
    /// </summary>
    private int playChance = 999;
    private int playRanMax = 1001;

    private bool audMute;
    private bool haveSaidEnd;
    private bool firstTime = true;

    /// <summary>
    /// endTime is picked in Start and compared with seconds, the count kept by tickTock.
    /// </summary>
    private int endTime;
    private int seconds;
    private int muteBeat;
    /// <summary>
    /// startTime and playTime are sample positions in the clip; the current slice ends when
    /// timeSamples reaches their sum, 22051 before any trigger.
    /// </summary>
    private int startTime = 1; 
    private int startTimeMin;
    private int playTime = 22050;
    private int playTimeNewMax = 44;
    private int playTimeNewMin = 4;
    private int playTimeMin;
    private int playTimeMax;

    private int clipLength;
    private string soundName;

    private int[] quantizedLengths = new int[11];

    private float[] quantizedPitches = new float[16];

    private float[] quantizedDelays = new float[12];

    private float[] musicalPitches = new float[20];

    private float volumeMin;
    private float volumeMax;

    private float volumeMaxLoud;

    /// <summary>
    /// Name checks here choose the clip, reverb routing and filters, and Update only acts for the
    /// names it tests, so any other name plays nothing.
    /// </summary>
    void Start()
    {
        // tickTock is invoked by its string name, so renaming that method stops the seconds count
        // and with it the end time.
        InvokeRepeating("tickTock", 1.0f, 1.0f); // invoking the tickTock() method every 1 seconds, after 1 second. 
        // Integer Random.Range excludes 360, so the end falls between 300 and 359 seconds.
        endTime = UnityEngine.Random.Range(300,360);

        if(this.name == "Mids")
        {
            // Raising both values together keeps one winning draw, 3000 out of 3001, so Mids
            // trigger about a third as often; OriginalSample below gets one in 2001.
            this.playChance = 2999;
            this.playRanMax = 3001;
        }

        if(this.name == "OriginalSample")
        {
            this.playChance = 1999;
            this.playRanMax = 2001;
        }

        this.playTimeMin = 441;
        this.playTimeMax = 132300;

        aud = gameObject.AddComponent<AudioSource>();

        sound1 = (AudioClip)Resources.Load("Sounds/dnb1long_8bars_89point75bpm");
        sound2 = (AudioClip)Resources.Load("Sounds/dnb1longcymbals_hpf");
        sound3 = (AudioClip)Resources.Load("Sounds/bass_c");
        sound4 = (AudioClip)Resources.Load("Sounds/juno_string_C");

        aud.clip = sound1;

        if(this.name == "Cymbals")
        {
            aud.clip = sound2;
        }

        if(this.name == "Bass")
        {
            aud.clip = sound3;
        }

        if(this.name == "Strings1" || this.name == "Strings2" || this.name == "Strings3" )
        {
            aud.clip = sound4;
        }

        volumeMin = 0.25f;
        volumeMax = 0.75f;

        volumeMaxLoud = 0.99f;

        /// len = totalLengthOfSampleSet / divideBy = 943416

        quantizedLengths[0] = 943416; //1
        // Entries are sample counts used both as slice lengths and as start offsets, with shorter
        // values at higher indices.
        quantizedLengths[1] = 471708; //2
        quantizedLengths[2] = 353781; //3
        quantizedLengths[3] = 235854; //4
        quantizedLengths[4] = 117927; //8 
        quantizedLengths[5] = 58963; //16
        quantizedLengths[6] = 29481; //32
        quantizedLengths[7] = 7370; //128
        quantizedLengths[8] = 3685; //256
        quantizedLengths[9] = 1842; //512
        quantizedLengths[10] = 921; // 1024
        
        // from bottom to top - effectively 0 = -14b down to 15 = + 7

        quantizedPitches[0] = 0.03125f; 
        // Pitch multipliers in ascending order; Update draws Lows from indices 0 to 4, Mids from 4
        // to 9, Highs from 9 to 15 and Cymbals from the whole table, so adjacent ranges share 0.5
        // and 1.75.
        quantizedPitches[1] = 0.0625f;
        quantizedPitches[2] = 0.125f;
        quantizedPitches[3] = 0.25f;
        quantizedPitches[4] = 0.5f;
        quantizedPitches[5] = 1.0f;
        quantizedPitches[6] = 1.125f;
        quantizedPitches[7] = 1.25f;
        quantizedPitches[8] = 1.5f;
        quantizedPitches[9] = 1.75f;
        quantizedPitches[10] = 2.0f;
        quantizedPitches[11] = 2.25f;
        quantizedPitches[12] = 2.5f;
        quantizedPitches[13] = 3.0f;
        quantizedPitches[14] = 3.5f;
        quantizedPitches[15] = 4.0f;

        // Bass draws indices 0 to 12, from 0.5 to 2.0, while the strings draw from all twenty
        // entries, up to 4.0.
        musicalPitches[0] = 0.5f;
        musicalPitches[1] = 0.5625f;
        musicalPitches[2] = 0.625f;
        musicalPitches[3] = 0.6665f;
        musicalPitches[4] = 0.75f;
        musicalPitches[5] = 0.8335f;
        musicalPitches[6] = 1.0f;
        musicalPitches[7] = 1.125f;
        musicalPitches[8] = 1.25f;
        musicalPitches[9] = 1.333f;
        musicalPitches[10] = 1.5f;
        musicalPitches[11] = 1.667f;
        musicalPitches[12] = 2.0f;
        musicalPitches[13] = 2.0f;
        musicalPitches[14] = 2.25f;
        musicalPitches[15] = 2.5f;
        musicalPitches[16] = 2.666f;
        musicalPitches[17] = 3.0f;
        musicalPitches[18] = 3.334f;
        musicalPitches[19] = 4.0f;

        // Echo delays in milliseconds; Update picks only from indices 0 to 4, each half of the one
        // before it.
        quantizedDelays[0] = 1337.047f; 
        quantizedDelays[1] = 668.524f;
        quantizedDelays[2] = 334.262f;
        quantizedDelays[3] = 167.131f;
        quantizedDelays[4] = 83.565f;
        quantizedDelays[5] = 2005.571f;
        quantizedDelays[6] = 1002.786f;
        quantizedDelays[7] = 501.393f;
        quantizedDelays[8] = 445.682f;
        quantizedDelays[9] = 250.696f;
        quantizedDelays[10] = 222.841f;
        quantizedDelays[11] = 111.421f;

        aud.playOnAwake = false;
        aud.maxDistance = 5555;
        aud.minDistance = 5555;
        // With loop off, a slice ends either at the timeSamples check in Update or when the clip
        // runs out.
        aud.loop = false;
        aud.dopplerLevel = 0.0f;
        aud.spatialBlend = 1.0f;

        aud.pitch = 1.0f;

        // Only the strings, Highs and Cymbals feed reverb zones, such as the ones the
        // reverbAnimator classes drive; the rest stay dry.
        aud.reverbZoneMix = 0f;

        if(this.name == "Strings1" || this.name == "Strings2" || this.name == "Strings3" || this.name == "Highs" || this.name == "Cymbals")
        {
            aud.reverbZoneMix = 1f;
        }

        dubber = gameObject.AddComponent<AudioEchoFilter>();
        dubber.enabled = true;
        if(this.name == "OriginalSample" ||  this.name == "Cymbals")
        {
             dubber.enabled = false;
        }

        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        hpf.enabled = false;

        lpf = gameObject.AddComponent<AudioLowPassFilter>();
        lpf.enabled = false;

        chorus = gameObject.AddComponent<AudioChorusFilter>();
        chorus.enabled = false;

        distortion = gameObject.AddComponent<AudioDistortionFilter>();
        distortion.enabled = false;


        // These checks run after the defaults above, so they decide which filters start enabled;
        // chorus is still re-rolled on each trigger in Update.
        if(this.name == "Highs")
        {
            dubber.enabled = true;
            chorus.enabled = true;
            lpf.enabled = false;
            hpf.enabled = true;
        }

        if(this.name == "Mids")
        {
            dubber.enabled = true;
            chorus.enabled = true;
            hpf.enabled = false;
            lpf.enabled = false;
        }

        if(this.name == "Lows")
        {
             dubber.enabled = true;
             chorus.enabled = true;
             lpf.enabled = true;
             hpf.enabled = false;
        }
    }
    
    /// <summary>
    /// Called once a second by InvokeRepeating from Start; seconds is the only state it changes.
    /// </summary>
    public void tickTock()
    {
        seconds++; 
    }

    /// <summary>
    /// The end check runs first, and haveSaidEnd is never cleared, so from then on the whole
    /// trigger block below is skipped.
    /// </summary>
    void Update()
    {
        if (seconds > endTime)
        {
            haveSaidEnd = true;
            // After the end, only sources on sound1 are stopped, once they pass the current slice
            // end; other clips play on until they finish.
            if(aud.clip == sound1 && aud.isPlaying && aud.timeSamples >= (startTime + playTime))
            {
                aud.Stop();
            }
        }

        if(!haveSaidEnd)
        {        
            // A fresh draw is made every frame, so the chance of a trigger per second grows with
            // the frame rate.
            int playRan = UnityEngine.Random.Range(0,this.playRanMax);

            /// first bit for main samples that get twiddled with     
            if(this.name == "Mids" || this.name == "Lows" || this.name == "Highs")
            {
                if(!aud.isPlaying && !audMute && playRan > playChance)
                {
                    // Random.Range(0,5) picks one of the first five delays, 1337.047 down to
                    // 83.565 ms; the float form used for decay and wet mix includes both ends.
                    dubber.delay = quantizedDelays[UnityEngine.Random.Range(0,5)];
                    dubber.decayRatio = UnityEngine.Random.Range(0.7f,0.99f);
                    dubber.dryMix = 1.0f;
                    dubber.wetMix = UnityEngine.Random.Range(0.1f,0.75f);

                    hpf.cutoffFrequency = 1000f;
                    hpf.highpassResonanceQ = 1.0f;

                    lpf.cutoffFrequency = 500f;
                    lpf.lowpassResonanceQ = 1.0f;


                    /// this next bit does all the non-default filters on/off 
                    if(UnityEngine.Random.Range(0,2) == 0)
                    {
                        // Range(0,2) yields 0 or 1, so chorus is on for about half of the
                        // triggers, whatever Start enabled.
                        chorus.enabled = true;
                    }
                    else
                    {
                        chorus.enabled = false;
                    }
                    chorus.delay = UnityEngine.Random.Range(0.1f,100f);
                    chorus.depth = UnityEngine.Random.Range(0f,1f);
                    chorus.dryMix = UnityEngine.Random.Range(0f,1f);
                    chorus.rate = UnityEngine.Random.Range(0f,20f);
                    chorus.wetMix1 = UnityEngine.Random.Range(0f,1f);
                    chorus.wetMix2 = UnityEngine.Random.Range(0f,1f);
                    chorus.wetMix3 = UnityEngine.Random.Range(0f,1f);

                    // Indices 2 to 6 give slice lengths from 353781 down to 29481 samples; the
                    // start offset is drawn separately from indices 0 to 6.
                    playTime = quantizedLengths[UnityEngine.Random.Range(2,7)];

                    startTime = quantizedLengths[UnityEngine.Random.Range(0,7)]; 

                    // Pulls the start back so the slice ends at the clip's last sample; for a
                    // 1000000-sample clip, start 943416 plus length 117927 overruns, so start
                    // becomes 882073.
                    if((startTime + playTime) > aud.clip.samples)
                    {
                        startTime = aud.clip.samples - playTime;
                    }

                    // A slice longer than the clip makes the pull-back negative, so start is
                    // raised to sample 1 and the clip end cuts the slice instead.
                    if(startTime < 1)
                    {   
                        startTime = 1;
                    }  

                    aud.timeSamples = startTime;  

                    if(this.name == "Lows")
                    {
                        aud.pitch = quantizedPitches[UnityEngine.Random.Range(0,5)];
                    }

                    if(this.name == "Mids")
                    {
                        aud.pitch = quantizedPitches[UnityEngine.Random.Range(4,10)];
                    }

                    if(this.name == "Highs")
                    {
                        aud.pitch = quantizedPitches[UnityEngine.Random.Range(9,this.quantizedPitches.Length)];    
                    }

                    // Volume is drawn from 0.25 to 0.75; Bass and strings use 0.99 as the upper
                    // end instead.
                    aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
                    aud.Play();
                }

                if(aud.isPlaying)
                {
                    // Checked once per frame, so the stop lands on the first frame after the slice
                    // end is passed, slightly beyond it.
                    if(aud.timeSamples >= (startTime + playTime))
                    {
                        aud.Stop();
                    }
                }

            }
            else if(this.name == "Cymbals")
            {
                // Cymbals play the whole clip at a fixed low volume, with no slice limits and no
                // echo, since Start leaves dubber disabled for them.
                if(!aud.isPlaying && playRan > playChance)
                {
                    aud.volume = 0.10f;
                    aud.pitch = quantizedPitches[UnityEngine.Random.Range(0,this.quantizedPitches.Length)];
                    aud.Play();
                }
            }
            else if(this.name == "OriginalSample")
            {
                // The first clause fires once at the very start; after that a winning draw
                // retriggers even while the clip is still playing, jumping to a new slice.
                if( (!aud.isPlaying && firstTime) || (playRan > playChance))
                {
                    aud.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
                    aud.pitch = 1.0f;

                    // Unlike Mids, Lows and Highs, the length here comes from indices 0 to 6, so a
                    // slice can be as long as 943416 samples.
                    playTime = quantizedLengths[UnityEngine.Random.Range(0,7)];

                     startTime = quantizedLengths[UnityEngine.Random.Range(0,7)]; 

                    if((startTime + playTime) > aud.clip.samples)
                    {
                        startTime = aud.clip.samples - playTime;
                    }

                    if(startTime < 1)
                    {   
                        startTime = 1;
                    }  

                    // The first trigger replaces the random slice with the whole clip from sample
                    // 1 at volumeMax; its end point lies past the clip, so only the clip end stops
                    // it.
                    if(firstTime)
                    {
                        aud.volume = volumeMax;
                        aud.pitch = 1.0f;
                        playTime = aud.clip.samples;
                        startTime = 1;
                        firstTime = false;
                    }

                    aud.timeSamples = startTime; 

                    aud.Play();

                    Debug.Log("OriginalSample playing length of  " + playTime.ToString() + ", from startTime of " + startTime.ToString());
                }

                if(aud.isPlaying)
                {
                    if(aud.timeSamples >= (startTime + playTime))
                    {
                        aud.Stop();
                    }
                }

            }
            else if(this.name == "Bass")
            {
                // Bass and strings play their whole clip with no slice bounds, re-rolling only
                // echo, chorus, volume and pitch.
                if(!aud.isPlaying && playRan > playChance)
                {
                    dubber.delay = quantizedDelays[UnityEngine.Random.Range(0,5)];
                    dubber.decayRatio = UnityEngine.Random.Range(0.7f,0.99f);
                    dubber.dryMix = 1.0f;
                    dubber.wetMix = UnityEngine.Random.Range(0.1f,0.75f);

                    /// this next bit does all the non-default filters on/off 
                    if(UnityEngine.Random.Range(0,2) == 0)
                    {
                        chorus.enabled = true;
                    }
                    else
                    {
                        chorus.enabled = false;
                    }
                    chorus.delay = UnityEngine.Random.Range(0.1f,100f);
                    chorus.depth = UnityEngine.Random.Range(0f,1f);
                    chorus.dryMix = UnityEngine.Random.Range(0f,1f);
                    chorus.rate = UnityEngine.Random.Range(0f,20f);
                    chorus.wetMix1 = UnityEngine.Random.Range(0f,1f);
                    chorus.wetMix2 = UnityEngine.Random.Range(0f,1f);
                    chorus.wetMix3 = UnityEngine.Random.Range(0f,1f);

                    aud.volume = UnityEngine.Random.Range(volumeMin, volumeMaxLoud);
                    aud.pitch = musicalPitches[UnityEngine.Random.Range(0,13)];

                    aud.Play();
                }                
            }

            else if(this.name == "Strings1" || name == "Strings2" || name == "Strings3")
            {
                if(!aud.isPlaying && playRan > playChance)
                {
                    dubber.delay = quantizedDelays[UnityEngine.Random.Range(0,5)];
                    dubber.decayRatio = UnityEngine.Random.Range(0.7f,0.99f);
                    dubber.dryMix = 1.0f;
                    dubber.wetMix = UnityEngine.Random.Range(0.1f,0.75f);

                    /// this next bit does all the non-default filters on/off 
                    if(UnityEngine.Random.Range(0,2) == 0)
                    {
                        chorus.enabled = true;
                    }
                    else
                    {
                        chorus.enabled = false;
                    }
                    chorus.delay = UnityEngine.Random.Range(0.1f,100f);
                    chorus.depth = UnityEngine.Random.Range(0f,1f);
                    chorus.dryMix = UnityEngine.Random.Range(0f,1f);
                    chorus.rate = UnityEngine.Random.Range(0f,20f);
                    chorus.wetMix1 = UnityEngine.Random.Range(0f,1f);
                    chorus.wetMix2 = UnityEngine.Random.Range(0f,1f);
                    chorus.wetMix3 = UnityEngine.Random.Range(0f,1f);

                    aud.volume = UnityEngine.Random.Range(volumeMin, volumeMaxLoud);
                    aud.pitch = musicalPitches[UnityEngine.Random.Range(0,musicalPitches.Length)];

                    aud.Play();
                }                
            }
        }
     }
}
