// Stand-in for the Unity engine's AudioSource and AudioClip: there is no sound device, so playing logs the clip.
namespace UnityEngine {
  public class AudioClip : Object { }

  public class AudioSource : Behaviour {
    public void PlayOneShot(AudioClip clip) {
      Debug.Log("AudioSource plays " + clip.name);
    }
  }
}
