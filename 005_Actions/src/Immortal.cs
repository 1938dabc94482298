/*
 * Keeps the first copy's game object across scene loads; later copies destroy theirs.
 */
using UnityEngine;

public class Immortal : MonoBehaviour
{
	public static Immortal Instance;
	
	void Awake()
	{
		if (Instance)
			DestroyImmediate(gameObject);
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}
}
