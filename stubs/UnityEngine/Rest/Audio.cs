// Stand-in for UnityEngine's AudioSource and AudioClip. Nothing is heard: a source keeps the state
// the code sets. isPlaying is true from Play (or PlayDelayed) until Stop; clips have no length here,
// so a sound never ends by itself.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayDelayed(float delay)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
