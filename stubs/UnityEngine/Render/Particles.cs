// Stand-in for Unity's particle components (no particles are simulated; play and emit state is kept).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;
		float playedAt;
		public bool loop = true;
		public float duration = 5f;
		public void Play() { playing = true; playedAt = Time.time; }
		public void Stop() { playing = false; }
		// A system that does not loop is done once its duration has passed.
		public bool IsAlive() { return playing && (loop || Time.time - playedAt < duration); }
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
