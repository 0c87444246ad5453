// Stand-in for the 2D toolkit's tk2dButton: the click sound's source.
using UnityEngine;

public class tk2dButton : MonoBehaviour {

	public AudioSource audioSource;
}
