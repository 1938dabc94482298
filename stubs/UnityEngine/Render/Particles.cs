// Stand-in for Unity's particle components (no particles are simulated; play and emit state is kept).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public bool IsAlive() { return playing; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 50f, maxEmission = 50f;
		public Vector3 worldVelocity;
		public void Emit() { }
	}

	public class ParticleAnimator : Component
	{
		public bool autodestruct;
		public Color[] colorAnimation = new Color[5];
	}
}
