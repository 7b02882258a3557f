/*
 * Plays randomly chosen and randomly processed one-shot clips from a GameObject, one at a time.
 * Start adds its own AudioSource and five filter components, loads 128 clips from Resources into
 * the clips array, and fills a pitch table. Start must run before Update, because Update reads
 * clips, aud and the filters that Start creates. Each frame, Update rolls a 1-in-100 chance; when
 * nothing is playing and sound is not muted, it picks a clip from a block of the array chosen by
 * the object's name, randomizes pan, every filter setting, pitch and volume, and starts playback.
 * A one-second repeating invoke counts elapsed seconds, and Update stores that count in playedWhen
 * at each start.
 */
using UnityEngine;

public class OPT_RMX : MonoBehaviour
{
	/// <summary>
	/// Start replaces this with a newly added AudioSource, so any source assigned in the Inspector
	/// is not the one that plays.
	/// </summary>
	public AudioSource aud;

	/// <summary>
	/// Start overwrites all 128 of these fields with Resources.Load results for Sounds/md_bb1
	/// through Sounds/md_bb128, so Inspector assignments are discarded; soundN ends up in clips[N -
	/// 1].
	/// </summary>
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
	public AudioClip sound25;
	public AudioClip sound26;
	public AudioClip sound27;
	public AudioClip sound28;
	public AudioClip sound29;
	public AudioClip sound30;
	public AudioClip sound31;
	public AudioClip sound32;
	public AudioClip sound33;
	public AudioClip sound34;
	public AudioClip sound35;
	public AudioClip sound36;
	public AudioClip sound37;
	public AudioClip sound38;
	public AudioClip sound39;
	public AudioClip sound40;
	public AudioClip sound41;
	public AudioClip sound42;
	public AudioClip sound43;
	public AudioClip sound44;
	public AudioClip sound45;
	public AudioClip sound46;
	public AudioClip sound47;
	public AudioClip sound48;
	public AudioClip sound49;
	public AudioClip sound50;
	public AudioClip sound51;
	public AudioClip sound52;
	public AudioClip sound53;
	public AudioClip sound54;
	public AudioClip sound55;
	public AudioClip sound56;
	public AudioClip sound57;
	public AudioClip sound58;
	public AudioClip sound59;
	public AudioClip sound60;
	public AudioClip sound61;
	public AudioClip sound62;
	public AudioClip sound63;
	public AudioClip sound64;
	public AudioClip sound65;
	public AudioClip sound66;
	public AudioClip sound67;
	public AudioClip sound68;
	public AudioClip sound69;
	public AudioClip sound70;
	public AudioClip sound71;
	public AudioClip sound72;
	public AudioClip sound73;
	public AudioClip sound74;
	public AudioClip sound75;
	public AudioClip sound76;
	public AudioClip sound77;
	public AudioClip sound78;
	public AudioClip sound79;
	public AudioClip sound80;
	public AudioClip sound81;
	public AudioClip sound82;
	public AudioClip sound83;
	public AudioClip sound84;
	public AudioClip sound85;
	public AudioClip sound86;
	public AudioClip sound87;
	public AudioClip sound88;
	public AudioClip sound89;
	public AudioClip sound90;
	public AudioClip sound91;
	public AudioClip sound92;
	public AudioClip sound93;
	public AudioClip sound94;
	public AudioClip sound95;
	public AudioClip sound96;
	public AudioClip sound97;
	public AudioClip sound98;
	public AudioClip sound99;
	public AudioClip sound100;
	public AudioClip sound101;
	public AudioClip sound102;
	public AudioClip sound103;
	public AudioClip sound104;
	public AudioClip sound105;
	public AudioClip sound106;
	public AudioClip sound107;
	public AudioClip sound108;
	public AudioClip sound109;
	public AudioClip sound110;
	public AudioClip sound111;
	public AudioClip sound112;
	public AudioClip sound113;
	public AudioClip sound114;
	public AudioClip sound115;
	public AudioClip sound116;
	public AudioClip sound117;
	public AudioClip sound118;
	public AudioClip sound119;
	public AudioClip sound120;
	public AudioClip sound121;
	public AudioClip sound122;
	public AudioClip sound123;
	public AudioClip sound124;
	public AudioClip sound125;
	public AudioClip sound126;
	public AudioClip sound127;
	public AudioClip sound128;

	/// <summary>
	/// Start creates each filter, and Update re-randomizes every one of them before each clip;
	/// together they process the output of the AudioSource added in Start.
	/// </summary>
	public AudioEchoFilter dubber;
	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;
	public AudioChorusFilter chorus;
	public AudioDistortionFilter distortion;

	/// <summary>
	/// Releasing the 1 key toggles this; while it is true, Update starts no new clip, but a clip
	/// already playing runs to its end.
	/// </summary>
	bool audMute = false;
	/// <summary>
	/// A clip starts only when a roll from Random.Range(0, 100), which yields 0 to 99, is at least
	/// this value, so only a roll of 99 passes: a 1-in-100 chance per frame. At 60 frames per
	/// second that averages about 1.67 seconds between one clip ending and the next starting.
	/// </summary>
	int playChance = 99;
	int playTimeMin = 1;
	int playTimeMax = 441;
	int playTimeInc = 441;
	int startTime = 1;
	int playTime = 1;

	/// <summary>
	/// Whole seconds since Start, incremented by tickTock; the first increment comes one second
	/// after Start.
	/// </summary>
	int seconds;
	int muteBeat;
	/// <summary>
	/// The value of seconds when the latest clip was started.
	/// </summary>
	int playedWhen;
	/// <summary>
	/// Each clip's volume is drawn uniformly from this range; the float overload of Random.Range
	/// includes both ends.
	/// </summary>
	float volumeMin = 0.35f;
	float volumeMax = 0.75f;
	/// <summary>
	/// Start fills all 71 pitch multipliers in ascending order, from 0.0625 up to 16.
	/// </summary>
	float[] pitches = new float[71];
	/// <summary>
	/// Holds the 128 loaded clips; Update indexes it in four blocks of 32 chosen by object name, so
	/// the named blocks cover it exactly only while its length stays 128.
	/// </summary>
	AudioClip[] clips = new AudioClip[128];

	/// <summary>
	/// Sample count of the clip just chosen, stored at each start.
	/// </summary>
	int clipLength;
	string soundName;
	/// <summary>
	/// The volume drawn for the current clip, set just before Play.
	/// </summary>
	float thisVolume;

	// Start is called before the first frame update
	void Start()
	{
		// Starts the seconds counter: tickTock runs one second from now and then once a second. It
		// is called by name, so renaming tickTock without updating this string stops the counter.
		InvokeRepeating("tickTock", 1.0f, 1.0f);
		aud = gameObject.AddComponent<AudioSource>();

		// Resources.Load returns null for a missing asset and the cast keeps that null; Update
		// then needs every clip in the chosen range to be present, because it reads the chosen
		// clip's sample count.
		sound1 = (AudioClip)Resources.Load("Sounds/md_bb1");
		sound2 = (AudioClip)Resources.Load("Sounds/md_bb2");
		sound3 = (AudioClip)Resources.Load("Sounds/md_bb3");
		sound4 = (AudioClip)Resources.Load("Sounds/md_bb4");
		sound5 = (AudioClip)Resources.Load("Sounds/md_bb5");
		sound6 = (AudioClip)Resources.Load("Sounds/md_bb6");
		sound7 = (AudioClip)Resources.Load("Sounds/md_bb7");
		sound8 = (AudioClip)Resources.Load("Sounds/md_bb8");
		sound9 = (AudioClip)Resources.Load("Sounds/md_bb9");
		sound10 = (AudioClip)Resources.Load("Sounds/md_bb10");
		sound11 = (AudioClip)Resources.Load("Sounds/md_bb11");
		sound12 = (AudioClip)Resources.Load("Sounds/md_bb12");
		sound13 = (AudioClip)Resources.Load("Sounds/md_bb13");
		sound14 = (AudioClip)Resources.Load("Sounds/md_bb14");
		sound15 = (AudioClip)Resources.Load("Sounds/md_bb15");
		sound16 = (AudioClip)Resources.Load("Sounds/md_bb16");
		sound17 = (AudioClip)Resources.Load("Sounds/md_bb17");
		sound18 = (AudioClip)Resources.Load("Sounds/md_bb18");
		sound19 = (AudioClip)Resources.Load("Sounds/md_bb19");
		sound20 = (AudioClip)Resources.Load("Sounds/md_bb20");
		sound21 = (AudioClip)Resources.Load("Sounds/md_bb21");
		sound22 = (AudioClip)Resources.Load("Sounds/md_bb22");
		sound23 = (AudioClip)Resources.Load("Sounds/md_bb23");
		sound24 = (AudioClip)Resources.Load("Sounds/md_bb24");
		sound25 = (AudioClip)Resources.Load("Sounds/md_bb25");
		sound26 = (AudioClip)Resources.Load("Sounds/md_bb26");
		sound27 = (AudioClip)Resources.Load("Sounds/md_bb27");
		sound28 = (AudioClip)Resources.Load("Sounds/md_bb28");
		sound29 = (AudioClip)Resources.Load("Sounds/md_bb29");
		sound30 = (AudioClip)Resources.Load("Sounds/md_bb30");
		sound31 = (AudioClip)Resources.Load("Sounds/md_bb31");
		sound32 = (AudioClip)Resources.Load("Sounds/md_bb32");
		sound33 = (AudioClip)Resources.Load("Sounds/md_bb33");
		sound34 = (AudioClip)Resources.Load("Sounds/md_bb34");
		sound35 = (AudioClip)Resources.Load("Sounds/md_bb35");
		sound36 = (AudioClip)Resources.Load("Sounds/md_bb36");
		sound37 = (AudioClip)Resources.Load("Sounds/md_bb37");
		sound38 = (AudioClip)Resources.Load("Sounds/md_bb38");
		sound39 = (AudioClip)Resources.Load("Sounds/md_bb39");
		sound40 = (AudioClip)Resources.Load("Sounds/md_bb40");
		sound41 = (AudioClip)Resources.Load("Sounds/md_bb41");
		sound42 = (AudioClip)Resources.Load("Sounds/md_bb42");
		sound43 = (AudioClip)Resources.Load("Sounds/md_bb43");
		sound44 = (AudioClip)Resources.Load("Sounds/md_bb44");
		sound45 = (AudioClip)Resources.Load("Sounds/md_bb45");
		sound46 = (AudioClip)Resources.Load("Sounds/md_bb46");
		sound47 = (AudioClip)Resources.Load("Sounds/md_bb47");
		sound48 = (AudioClip)Resources.Load("Sounds/md_bb48");
		sound49 = (AudioClip)Resources.Load("Sounds/md_bb49");
		sound50 = (AudioClip)Resources.Load("Sounds/md_bb50");
		sound51 = (AudioClip)Resources.Load("Sounds/md_bb51");
		sound52 = (AudioClip)Resources.Load("Sounds/md_bb52");
		sound53 = (AudioClip)Resources.Load("Sounds/md_bb53");
		sound54 = (AudioClip)Resources.Load("Sounds/md_bb54");
		sound55 = (AudioClip)Resources.Load("Sounds/md_bb55");
		sound56 = (AudioClip)Resources.Load("Sounds/md_bb56");
		sound57 = (AudioClip)Resources.Load("Sounds/md_bb57");
		sound58 = (AudioClip)Resources.Load("Sounds/md_bb58");
		sound59 = (AudioClip)Resources.Load("Sounds/md_bb59");
		sound60 = (AudioClip)Resources.Load("Sounds/md_bb60");
		sound61 = (AudioClip)Resources.Load("Sounds/md_bb61");
		sound62 = (AudioClip)Resources.Load("Sounds/md_bb62");
		sound63 = (AudioClip)Resources.Load("Sounds/md_bb63");
		sound64 = (AudioClip)Resources.Load("Sounds/md_bb64");
		sound65 = (AudioClip)Resources.Load("Sounds/md_bb65");
		sound66 = (AudioClip)Resources.Load("Sounds/md_bb66");
		sound67 = (AudioClip)Resources.Load("Sounds/md_bb67");
		sound68 = (AudioClip)Resources.Load("Sounds/md_bb68");
		sound69 = (AudioClip)Resources.Load("Sounds/md_bb69");
		sound70 = (AudioClip)Resources.Load("Sounds/md_bb70");
		sound71 = (AudioClip)Resources.Load("Sounds/md_bb71");
		sound72 = (AudioClip)Resources.Load("Sounds/md_bb72");
		sound73 = (AudioClip)Resources.Load("Sounds/md_bb73");
		sound74 = (AudioClip)Resources.Load("Sounds/md_bb74");
		sound75 = (AudioClip)Resources.Load("Sounds/md_bb75");
		sound76 = (AudioClip)Resources.Load("Sounds/md_bb76");
		sound77 = (AudioClip)Resources.Load("Sounds/md_bb77");
		sound78 = (AudioClip)Resources.Load("Sounds/md_bb78");
		sound79 = (AudioClip)Resources.Load("Sounds/md_bb79");
		sound80 = (AudioClip)Resources.Load("Sounds/md_bb80");
		sound81 = (AudioClip)Resources.Load("Sounds/md_bb81");
		sound82 = (AudioClip)Resources.Load("Sounds/md_bb82");
		sound83 = (AudioClip)Resources.Load("Sounds/md_bb83");
		sound84 = (AudioClip)Resources.Load("Sounds/md_bb84");
		sound85 = (AudioClip)Resources.Load("Sounds/md_bb85");
		sound86 = (AudioClip)Resources.Load("Sounds/md_bb86");
		sound87 = (AudioClip)Resources.Load("Sounds/md_bb87");
		sound88 = (AudioClip)Resources.Load("Sounds/md_bb88");
		sound89 = (AudioClip)Resources.Load("Sounds/md_bb89");
		sound90 = (AudioClip)Resources.Load("Sounds/md_bb90");
		sound91 = (AudioClip)Resources.Load("Sounds/md_bb91");
		sound92 = (AudioClip)Resources.Load("Sounds/md_bb92");
		sound93 = (AudioClip)Resources.Load("Sounds/md_bb93");
		sound94 = (AudioClip)Resources.Load("Sounds/md_bb94");
		sound95 = (AudioClip)Resources.Load("Sounds/md_bb95");
		sound96 = (AudioClip)Resources.Load("Sounds/md_bb96");
		sound97 = (AudioClip)Resources.Load("Sounds/md_bb97");
		sound98 = (AudioClip)Resources.Load("Sounds/md_bb98");
		sound99 = (AudioClip)Resources.Load("Sounds/md_bb99");
		sound100 = (AudioClip)Resources.Load("Sounds/md_bb100");
		sound101 = (AudioClip)Resources.Load("Sounds/md_bb101");
		sound102 = (AudioClip)Resources.Load("Sounds/md_bb102");
		sound103 = (AudioClip)Resources.Load("Sounds/md_bb103");
		sound104 = (AudioClip)Resources.Load("Sounds/md_bb104");
		sound105 = (AudioClip)Resources.Load("Sounds/md_bb105");
		sound106 = (AudioClip)Resources.Load("Sounds/md_bb106");
		sound107 = (AudioClip)Resources.Load("Sounds/md_bb107");
		sound108 = (AudioClip)Resources.Load("Sounds/md_bb108");
		sound109 = (AudioClip)Resources.Load("Sounds/md_bb109");
		sound110 = (AudioClip)Resources.Load("Sounds/md_bb110");
		sound111 = (AudioClip)Resources.Load("Sounds/md_bb111");
		sound112 = (AudioClip)Resources.Load("Sounds/md_bb112");
		sound113 = (AudioClip)Resources.Load("Sounds/md_bb113");
		sound114 = (AudioClip)Resources.Load("Sounds/md_bb114");
		sound115 = (AudioClip)Resources.Load("Sounds/md_bb115");
		sound116 = (AudioClip)Resources.Load("Sounds/md_bb116");
		sound117 = (AudioClip)Resources.Load("Sounds/md_bb117");
		sound118 = (AudioClip)Resources.Load("Sounds/md_bb118");
		sound119 = (AudioClip)Resources.Load("Sounds/md_bb119");
		sound120 = (AudioClip)Resources.Load("Sounds/md_bb120");
		sound121 = (AudioClip)Resources.Load("Sounds/md_bb121");
		sound122 = (AudioClip)Resources.Load("Sounds/md_bb122");
		sound123 = (AudioClip)Resources.Load("Sounds/md_bb123");
		sound124 = (AudioClip)Resources.Load("Sounds/md_bb124");
		sound125 = (AudioClip)Resources.Load("Sounds/md_bb125");
		sound126 = (AudioClip)Resources.Load("Sounds/md_bb126");
		sound127 = (AudioClip)Resources.Load("Sounds/md_bb127");
		sound128 = (AudioClip)Resources.Load("Sounds/md_bb128");

		// Configures the source as fully 3D (spatialBlend 1) with Doppler pitch shifts off; with
		// minDistance and maxDistance both 5555, distance attenuation does not begin until the
		// listener is 5555 units away.
		aud.reverbZoneMix = 1.0f;
		aud.playOnAwake = false;
		aud.maxDistance = 5555f;
		aud.minDistance = 5555f;
		// Must stay false: Update starts a new clip only once aud.isPlaying is false, so a looping
		// clip would never let another one start.
		aud.loop = false;
		// Volume and pitch here are only starting values; Update overwrites both before every
		// Play.
		aud.volume = 0.5f;
		aud.dopplerLevel = 0f;
		aud.spatialBlend = 1f;
		aud.pitch = 1f;

		// Copies the loaded clips into the array so Update can pick them by index; clips[i] holds
		// md_bb(i + 1), so for example clips[64] holds md_bb65.
		clips[0] = sound1;
		clips[1] = sound2;
		clips[2] = sound3;
		clips[3] = sound4;
		clips[4] = sound5;
		clips[5] = sound6;
		clips[6] = sound7;
		clips[7] = sound8;
		clips[8] = sound9;
		clips[9] = sound10;
		clips[10] = sound11;
		clips[11] = sound12;
		clips[12] = sound13;
		clips[13] = sound14;
		clips[14] = sound15;
		clips[15] = sound16;
		clips[16] = sound17;
		clips[17] = sound18;
		clips[18] = sound19;
		clips[19] = sound20;
		clips[20] = sound21;
		clips[21] = sound22;
		clips[22] = sound23;
		clips[23] = sound24;
		clips[24] = sound25;
		clips[25] = sound26;
		clips[26] = sound27;
		clips[27] = sound28;
		clips[28] = sound29;
		clips[29] = sound30;
		clips[30] = sound31;
		clips[31] = sound32;
		clips[32] = sound33;
		clips[33] = sound34;
		clips[34] = sound35;
		clips[35] = sound36;
		clips[36] = sound37;
		clips[37] = sound38;
		clips[38] = sound39;
		clips[39] = sound40;
		clips[40] = sound41;
		clips[41] = sound42;
		clips[42] = sound43;
		clips[43] = sound44;
		clips[44] = sound45;
		clips[45] = sound46;
		clips[46] = sound47;
		clips[47] = sound48;
		clips[48] = sound49;
		clips[49] = sound50;
		clips[50] = sound51;
		clips[51] = sound52;
		clips[52] = sound53;
		clips[53] = sound54;
		clips[54] = sound55;
		clips[55] = sound56;
		clips[56] = sound57;
		clips[57] = sound58;
		clips[58] = sound59;
		clips[59] = sound60;
		clips[60] = sound61;
		clips[61] = sound62;
		clips[62] = sound63;
		clips[63] = sound64;
		clips[64] = sound65;
		clips[65] = sound66;
		clips[66] = sound67;
		clips[67] = sound68;
		clips[68] = sound69;
		clips[69] = sound70;
		clips[70] = sound71;
		clips[71] = sound72;
		clips[72] = sound73;
		clips[73] = sound74;
		clips[74] = sound75;
		clips[75] = sound76;
		clips[76] = sound77;
		clips[77] = sound78;
		clips[78] = sound79;
		clips[79] = sound80;
		clips[80] = sound81;
		clips[81] = sound82;
		clips[82] = sound83;
		clips[83] = sound84;
		clips[84] = sound85;
		clips[85] = sound86;
		clips[86] = sound87;
		clips[87] = sound88;
		clips[88] = sound89;
		clips[89] = sound90;
		clips[90] = sound91;
		clips[91] = sound92;
		clips[92] = sound93;
		clips[93] = sound94;
		clips[94] = sound95;
		clips[95] = sound96;
		clips[96] = sound97;
		clips[97] = sound98;
		clips[98] = sound99;
		clips[99] = sound100;
		clips[100] = sound101;
		clips[101] = sound102;
		clips[102] = sound103;
		clips[103] = sound104;
		clips[104] = sound105;
		clips[105] = sound106;
		clips[106] = sound107;
		clips[107] = sound108;
		clips[108] = sound109;
		clips[109] = sound110;
		clips[110] = sound111;
		clips[111] = sound112;
		clips[112] = sound113;
		clips[113] = sound114;
		clips[114] = sound115;
		clips[115] = sound116;
		clips[116] = sound117;
		clips[117] = sound118;
		clips[118] = sound119;
		clips[119] = sound120;
		clips[120] = sound121;
		clips[121] = sound122;
		clips[122] = sound123;
		clips[123] = sound124;
		clips[124] = sound125;
		clips[125] = sound126;
		clips[126] = sound127;
		clips[127] = sound128;

		pitches[0] = 0.0625f;
		pitches[1] = 0.0703125f;
		pitches[2] = 0.075f;
		pitches[3] = 0.078125f;
		pitches[4] = 0.0833125f;
		pitches[5] = 0.0875f;
		pitches[6] = 0.09375f;
		pitches[7] = 0.1f;
		pitches[8] = 0.1041875f;
		pitches[9] = 0.125f;
		pitches[10] = 0.140625f;
		pitches[11] = 0.15f;
		pitches[12] = 0.15625f;
		pitches[13] = 0.166625f;
		pitches[14] = 0.175f;
		pitches[15] = 0.1875f;
		pitches[16] = 0.2f;
		pitches[17] = 0.208375f;
		pitches[18] = 0.25f;
		pitches[19] = 0.28125f;
		pitches[20] = 0.3f;
		pitches[21] = 0.3125f;
		pitches[22] = 0.33325f;
		pitches[23] = 0.35f;
		pitches[24] = 0.375f;
		pitches[25] = 0.4f;
		pitches[26] = 0.41675f;
		pitches[27] = 0.5f;
		pitches[28] = 0.5625f;
		pitches[29] = 0.6f;
		pitches[30] = 0.625f;
		pitches[31] = 0.666f;
		pitches[32] = 0.7f;
		pitches[33] = 0.75f;
		pitches[34] = 0.8f;
		pitches[35] = 0.8335f;
		pitches[36] = 1f;
		pitches[37] = 1.125f;
		pitches[38] = 1.2f;
		pitches[39] = 1.25f;
		pitches[40] = 1.333f;
		pitches[41] = 1.4f;
		pitches[42] = 1.5f;
		pitches[43] = 1.6f;
		pitches[44] = 1.667f;
		pitches[45] = 2.0f;
		pitches[46] = 2.25f;
		pitches[47] = 2.4f;
		pitches[48] = 2.5f;
		pitches[49] = 2.666f;
		pitches[50] = 2.8f;
		pitches[51] = 3.0f;
		pitches[52] = 3.2f;
		pitches[53] = 3.334f;
		pitches[54] = 4.0f;
		pitches[55] = 4.8f;
		pitches[56] = 5f;
		pitches[57] = 5.332f;
		pitches[58] = 5.6f;
		pitches[59] = 6f;
		pitches[60] = 6.4f;
		pitches[61] = 6.668f;
		pitches[62] = 8f;
		pitches[63] = 9.6f;
		pitches[64] = 10f;
		pitches[65] = 10.664f;
		pitches[66] = 11.2f;
		pitches[67] = 12f;
		pitches[68] = 12.8f;
		pitches[69] = 13.336f;
		pitches[70] = 16f;

		// Adds the five filters after the AudioSource and enables each one; they sit on the same
		// GameObject, and the order of these calls is the order in which they appear on it.
		dubber = gameObject.AddComponent<AudioEchoFilter>();
		dubber.enabled = true;
		hpf = gameObject.AddComponent<AudioHighPassFilter>();
		hpf.enabled = true;
		lpf = gameObject.AddComponent<AudioLowPassFilter>();
		lpf.enabled = true;
		chorus = gameObject.AddComponent<AudioChorusFilter>();
		chorus.enabled = true;
		distortion = gameObject.AddComponent<AudioDistortionFilter>();
		distortion.enabled = true;
	}

	/// <summary>
	/// Called once a second by the InvokeRepeating set up in Start; it is the only code that
	/// advances seconds.
	/// </summary>
	public void tickTock() { seconds++; }

	// Update is called once per frame
	void Update()
	{
		// Rolled every frame, even while a clip plays or sound is muted; it is used only in the
		// comparison with playChance below.
		int randOne = Random.Range(0, 100);

		// GetKeyUp is true only on the frame the key is released, so each press toggles once,
		// however long the key is held.
		if (Input.GetKeyUp(KeyCode.Alpha1))
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound On");
			}
		}

		// All three conditions must hold: no clip playing, not muted, and the 1-in-100 roll
		// passed.
		if ((aud.isPlaying == false) && (audMute == false) && (randOne >= playChance))
		{
			// Compares the GameObject's name, so objects named sound1 to sound4 each draw from
			// their own block of 32 clips. The int Random.Range excludes its upper bound, so for
			// example sound3 draws an index from 64 to 95, which is md_bb65 to md_bb96.
			if (this.name == "sound1")
			{
				aud.clip = clips[Random.Range(0, 32)];
			}
			else if (this.name == "sound2")
			{
				aud.clip = clips[Random.Range(32, 64)];
			}
			else if (this.name == "sound3")
			{
				aud.clip = clips[Random.Range(64, 96)];
			}
			else if (this.name == "sound4")
			{
				aud.clip = clips[Random.Range(96, 128)];
			}
			else
			{
				// Any other name draws from the whole array, index 0 to 127.
				aud.clip = clips[Random.Range(0, clips.Length)];
			}
			// Needs a non-null clip; a slot left null by a failed load makes this read throw, and
			// no clip starts on that frame.
			clipLength = aud.clip.samples;
			// Pan is drawn uniformly from full left (-1) to full right (1).
			aud.panStereo = Random.Range(-1f, 1f);

			// The int overload gives an echo delay of 10 to 499 milliseconds; decay, dry mix and
			// wet mix are float draws with both ends included.
			dubber.delay = Random.Range(10, 500);
			dubber.decayRatio = Random.Range(0.7f, 0.85f);
			dubber.dryMix = Random.Range(0.75f, 1f);
			dubber.wetMix = Random.Range(0.25f, 0.75f);

			// Both cutoffs are ints from 50 to 14999 Hz, drawn independently for the high-pass and
			// low-pass filters, so either one may be the higher of the two.
			hpf.cutoffFrequency = Random.Range(50, 15000);
			hpf.highpassResonanceQ = Random.Range(3f, 9f);

			lpf.cutoffFrequency = Random.Range(50, 15000);
			lpf.lowpassResonanceQ = Random.Range(3f, 9f);

			// The mixed float and int arguments resolve to the float overload, so the chorus delay
			// can be any value from 0.1 to 100.
			chorus.delay = Random.Range(0.1f, 100);
			chorus.depth = Random.Range(0f, 1f);
			chorus.dryMix = Random.Range(0f, 1f);
			chorus.rate = Random.Range(0f, 20f);
			chorus.wetMix1 = Random.Range(0f, 1f);
			chorus.wetMix2 = Random.Range(0f, 1f);
			chorus.wetMix3 = Random.Range(0f, 1f);

			distortion.distortionLevel = Random.Range(0f, 1f);

			// Pitch is drawn continuously from 0.125 to 16 at each start. Since pitch scales
			// playback speed, a 4-second clip at pitch 2 ends in about 2 seconds, so the next roll
			// begins sooner.
			aud.pitch = Random.Range(0.125f, 16f);

			// The volume stays fixed for the whole clip; thisVolume keeps the drawn value.
			thisVolume = Random.Range(volumeMin, volumeMax);
			aud.volume = thisVolume;
			// Starts the clip with the settings above; until it ends, isPlaying blocks further
			// starts.
			aud.Play();
			// Records the start time in whole seconds from the tickTock counter; for example, a
			// clip started 12.4 seconds after Start records 12.
			playedWhen = seconds;
		}
	}
}
