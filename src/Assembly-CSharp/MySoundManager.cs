/*
 * Plays the click clip once on the AudioSource that RequireComponent guarantees, without stopping
 * other sounds on it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MySoundManager : MonoBehaviour {
  public AudioClip SoundClick;

  public void PlaySoundClick() {
    GetComponent<AudioSource>().PlayOneShot(SoundClick);
  }
}
