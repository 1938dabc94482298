/*
 * Spawns each configured dancer under this object at Start, swaps named materials on its renderers
 * for fresh copies, then plays its loops in order. Each nested YolaDancer keeps its own loop index
 * and countdown timer. Its Setup must run after GO is assigned, and YolaShow's Update ticks every
 * dancer once per frame. A dancer stops updating after its last loop.
 */
using UnityEngine;

public class YolaShow : MonoBehaviour {
	
	public string Name;
	
	[System.Serializable]
	public class YolaDancer {
		public Object		Prefab;
		public GameObject	GO;
		
		private Animation animationComponent;
		private Transform transformComponent;
		
		[System.Serializable]
		public class DancerMaterial {
			/// <summary>
			/// Matched against material names on the spawned renderers by exact string equality.
			/// </summary>
			public string oldMaterial;
			public Material newMaterial;
		}
		
		public DancerMaterial[] Materials;
		
		[System.Serializable]
		public class DanceLoop {
			public AnimationClip	AnimLoop;
			public float			Duration;
			public bool				MoveDancer;
			public Transform		StartPoint;
			public Transform		EndPoint;
		}
		
		public DanceLoop[] Loops;
		
		private int		currentLoop;
		private bool	StartNextLoop;
		private float	timer;
		private float	speed;
		private bool	finished;
		
		public void Setup(){
			transformComponent = GO.transform;
			
			animationComponent = GO.GetComponent<Animation>();
			if(!animationComponent){
				animationComponent = GO.AddComponent<Animation>();
			}
			
			animationComponent.playAutomatically = false;
			
			foreach(DanceLoop loop in Loops){
				if (animationComponent.GetClip(loop.AnimLoop.name) == null){
					animationComponent.AddClip(loop.AnimLoop, loop.AnimLoop.name);
				}
			}
			
			// Starting at -1 with StartNextLoop set makes the first Update advance to loop 0 and
			// start its timer.
			currentLoop		= -1;
			StartNextLoop	= true;
		}
		
		public void Update(){
			if (finished) return;
			
			if (StartNextLoop){
				currentLoop++;
				if (currentLoop < Loops.Length){
					timer = Loops[currentLoop].Duration;
					StartNextLoop = false;
				
					if (Loops[currentLoop].MoveDancer){
						transformComponent.position = Loops[currentLoop].StartPoint.position;
						transformComponent.LookAt(Loops[currentLoop].EndPoint);
						// Speed is path length over loop time: points 10 units apart with Duration
						// 5 give 2 units per second, so the dancer reaches EndPoint as the timer
						// runs out.
						speed = Mathf.Abs((Loops[currentLoop].StartPoint.position - Loops[currentLoop].EndPoint.position).magnitude/Loops[currentLoop].Duration);
					}
				}
				else{
					finished = true;
				}
			}
		
			// Once every loop has run, currentLoop equals Loops.Length and this block is skipped.
			if (currentLoop < Loops.Length){
				animationComponent.CrossFade(Loops[currentLoop].AnimLoop.name);
				
				timer -= Time.deltaTime;
				
				if (Loops[currentLoop].MoveDancer){
					transformComponent.Translate(Vector3.forward*speed*Time.deltaTime);
				}
				
				if (timer <= 0){
					StartNextLoop = true;
				}
			}
		}
	}
	
	
	public YolaDancer[] Dancers;
	
	
	private float		Duration;
	
	#region Yola
	private Yola_Manager yolaManager;
	#endregion

	
	void Start(){
		Setup();
		StartShow();
	}
	
	void Setup(){
	}
	
	void StartShow(){
		foreach(YolaDancer yd in Dancers){
			yd.GO = Instantiate(yd.Prefab, Vector3.zero, Quaternion.identity) as GameObject;
			yd.GO.transform.parent = gameObject.transform;
			
			if (yd.Materials.Length > 0){
				Renderer[] renderers	= yd.GO.GetComponentsInChildren<Renderer>();
				
				foreach(YolaDancer.DancerMaterial dm in yd.Materials){
					foreach(Renderer renderer in renderers){
						Material[]	tempMaterials = renderer.sharedMaterials;
						
						for (int i = 0; i < renderer.sharedMaterials.Length; i++){
							if (renderer.sharedMaterials[i].name.Equals(dm.oldMaterial)){
								// Each match gets its own instance of the new material, so dancers
								// spawned from the same prefab do not share the replacement.
								tempMaterials[i] = Instantiate(dm.newMaterial) as Material;
							}
						}
						
						renderer.sharedMaterials = tempMaterials;
					}
				}
			}
			// Setup runs only after GO exists, because it reads GO's transform and Animation
			// component.
			yd.Setup();
		}
	}
	
	void Update(){
		foreach(YolaDancer yd in Dancers){
			yd.Update();
		}
	}
	
}
