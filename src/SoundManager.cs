/*
 * Plays the bus's sounds by watching static flags set by other classes. Start creates six
 * AudioSources with the engine, crash, win, lose, bump and idle clips. Update switches between the
 * looping engine and idle sounds depending on whether MoveBus.currentSpeed is zero. It also plays
 * one-shot sounds when the collision, level-up, level-failed and speed-breaker flags are set.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource audiosource;
	public AudioSource audiosource1;
	public AudioSource winaudiosource;
	public AudioSource loseaudiosource;
       public AudioSource bumpaudiosource;
	public AudioSource idleaudiosource;

	public AudioClip crash;
	public AudioClip engine;
	public AudioClip wineffect;
	public AudioClip loseeffect;
	public AudioClip bumpclip;
	public AudioClip Idleclip ;
	/// <summary>
	/// Starts true so the engine loop plays on the first moving frame.
	/// </summary>
	private bool engine_start = true;

	private bool play_idle_sound = true;

       private bool play_lose_sound ;

	void awake () {


	}

	// Use this for initialization
	void Start () {

		// Both cameras must exist under these exact names, or Find returns null and the call
		// throws. The field keeps the source added to HUD_Camera, which is the one configured and
		// played below.
		audiosource =  GameObject.Find("Main Camera").gameObject.AddComponent<AudioSource>();
		audiosource =  GameObject.Find("HUD_Camera").gameObject.AddComponent<AudioSource>();
		audiosource.loop = true;
		audiosource.playOnAwake = true;
		audiosource.clip = engine;
           audiosource.volume  = 1.0f;

		audiosource1 =  GameObject.Find("Main Camera").gameObject.AddComponent<AudioSource>();
		audiosource1 =  GameObject.Find("HUD_Camera").gameObject.AddComponent<AudioSource>();
		audiosource1.loop = false;
		audiosource1.playOnAwake = true;
		audiosource1.clip = crash;
		audiosource1.volume = 1.0f;

		winaudiosource =  GameObject.Find("Main Camera").gameObject.AddComponent<AudioSource>();
		winaudiosource =  GameObject.Find("HUD_Camera").gameObject.AddComponent<AudioSource>();
		winaudiosource.loop  = false ;
		winaudiosource.playOnAwake = true ;
		winaudiosource.clip = wineffect ;
           winaudiosource.volume = 1.0f;

		loseaudiosource = GameObject.Find("Main Camera").gameObject.AddComponent<AudioSource>();
		loseaudiosource =  GameObject.Find("HUD_Camera").gameObject.AddComponent<AudioSource>();
		loseaudiosource.loop  = false ;
		loseaudiosource.playOnAwake = true ;
		loseaudiosource.clip = loseeffect ;
           loseaudiosource.volume = 1.0f;

		bumpaudiosource = GameObject.Find("Main Camera").gameObject.AddComponent<AudioSource>();
		bumpaudiosource =  GameObject.Find("HUD_Camera").gameObject.AddComponent<AudioSource>();
		bumpaudiosource.loop = false ;
		bumpaudiosource.playOnAwake = true ;
		bumpaudiosource.clip = bumpclip ;
		bumpaudiosource.volume = 1.0f;

		idleaudiosource = GameObject.Find("Main Camera").gameObject.AddComponent<AudioSource>();
		idleaudiosource = GameObject.Find("HUD_Camera").gameObject.AddComponent<AudioSource>();
		idleaudiosource.loop = true;
		idleaudiosource.playOnAwake = true;
		idleaudiosource.clip = Idleclip ;
           idleaudiosource.volume = 1.0f;

           // Armed once per Start, so the lose sound plays at most once per scene load even while
           // isLevelFailed stays true.
           play_lose_sound = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Any nonzero speed, forward or reverse, counts as moving. The idle loop is stopped every
		// frame while moving, but the engine loop is started only on the first moving frame after
		// standing still.
		if(MoveBus.currentSpeed != 0.0f)
		{
			idleaudiosource.Stop();
			if(engine_start)
			{
				audiosource.Play();
				engine_start = false;
			}
			play_idle_sound = true;
		}
		else
		{
			// Starting the idle loop only on the change to standing still, as the engine loop
			// above.
			if(play_idle_sound  )
			{
				idleaudiosource.Play();
				play_idle_sound = false ;
			}

			audiosource.Stop();
			engine_start = true;
		}

		// Flags are cleared after playing so each event sounds once; the lose flag is never
		// cleared here, so play_lose_sound guards it instead.
		if(BusCollision.is_collision_happened)
		{

			audiosource1.Play();
			BusCollision.is_collision_happened = false ;
		}

		if( GameControlManager.is_level_up)
		{
			// The level-up flag is consumed here, so any other reader of is_level_up must check it
			// before this Update runs in the same frame.
			winaudiosource.Play();
			GameControlManager.is_level_up = false;
		}

		if(GameControlManager.isLevelFailed )
		{
			if(play_lose_sound ){
				loseaudiosource.Play();
				play_lose_sound = false;
			}
		}

		if(BusCollision.is_collide_with_speedbreaker)
		{
			// Like the collision sound, this replays from the start if the flag is set again
			// before the clip ends.
			bumpaudiosource.Play();
			Debug.Log("Play bump sound");
			 BusCollision.is_collide_with_speedbreaker = false ;
		}
	}
}
