/*
 * Each frame, mirrors two toggle sprites into static flags. Sound and music count as on only while
 * their tk2dSprite shows sprite id 6, so Start's defaults last only until the first Update.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {

	public GameObject sound;
	public GameObject music;

	public static bool is_sound_playing ;
	public static bool is_music_playing;

	void Start () 
	{
		is_sound_playing = true;
		is_music_playing = false;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(sound.GetComponent<tk2dSprite>().spriteId == 6)
		{
         	is_sound_playing = true;
		}
		else
		{
			is_sound_playing = false;
		}

		if(music.GetComponent<tk2dSprite>().spriteId == 6)
		{
			is_music_playing = true;
		}
		else
		{
			is_music_playing = false;
		}
	}
}
