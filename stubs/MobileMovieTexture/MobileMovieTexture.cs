// Stand-in for Mobile Movie Texture (MMT): no video decoder, so it only keeps the play and pause state.
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public string Path;
		public Material[] MovieMaterial;
		public bool PlayAutomatically;
		public int LoopCount = -1;
		public bool Pause;
		public bool IsPlaying { get; private set; }

		void Start() { if (PlayAutomatically) Play(); }

		public void Play() { IsPlaying = true; }
		public void Stop() { IsPlaying = false; Pause = false; }
	}
}
