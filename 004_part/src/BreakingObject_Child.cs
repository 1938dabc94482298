using UnityEngine;

[System.Serializable]
public class BreakingObject_Child : MonoBehaviour
{
	public bool coll;
	public bool coll1;
	bool loose;

	 public void Update (){
		 // Any car contact makes the part physical, asleep until a paying hit knocks it loose.
		 if(coll1 && !rigidbody){
		 gameObject.AddComponent("Rigidbody");
		 rigidbody.Sleep();
		 }
		 // A paying hit wakes the part; it is removed after 10 seconds.
		 if(coll && !loose){
		 loose = true;
		 if(!rigidbody) gameObject.AddComponent("Rigidbody");
		 rigidbody.WakeUp();
		 Destroy(gameObject,10);
		 }
	 }
}
