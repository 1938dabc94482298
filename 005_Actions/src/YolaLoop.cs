/*
 * Holds inspector data only: each dancer object with its ordered dance loops, each giving a clip,
 * duration, optional start and end points, and a hidden Finished integer.
 */
using UnityEngine;

public class YolaLoop : MonoBehaviour {

	[System.Serializable]
	public class YolaDancer {
		public GameObject Dancer;

		[System.Serializable]
		public class DanceLoop {
			public AnimationClip animation;
						public float Duration;
						public bool MoveDancer;
						public Transform StartPoint;
						public Transform EndPoint;
						public string ________________;
						[HideInInspector()]
						public int Finished;
		}

		public DanceLoop[] Loops;
	}

	public YolaDancer[] Dancers;
}
