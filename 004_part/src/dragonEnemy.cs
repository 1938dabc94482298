/*
 * Runs a walking enemy. It cycles textures by a float frame counter and moves along its local x
 * axis each frame. It is removed once its x falls below -2, and it dies on contact with a player
 * projectile.
 */
using UnityEngine;
[System.Serializable]
public class dragonEnemy : MonoBehaviour {
	public Texture[] enemyTex;
	public float animationSpeed;
	public int runSize;
	float frame = 0;
	public float runSpeed;	
	public GameObject explosion;
	public float varies;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {

		playAnimation();
		transform.Translate(runSpeed*Time.deltaTime,0,0);
		
		if (transform.position.x >= -2){
		
		}else Destroy(this.gameObject);
	}
	public virtual void playAnimation(){
		// The counter is rounded and only reset after passing runSize, so enemyTex needs at least
		// runSize + 1 textures.
		renderer.material.mainTexture = enemyTex[Mathf.RoundToInt(frame)];
		frame += animationSpeed * Time.deltaTime;
		if (frame <= runSize){
		}else frame = 0;
	}
	public virtual void OnCollisionEnter(Collision incoming){
		if (incoming.gameObject.tag == "greenBall"){
			Destroy(this.gameObject);
			Instantiate(explosion, this.transform.position, this.transform.rotation);
			Destroy(incoming.gameObject);
			scoreBB.score += 10;
		}else if (incoming.gameObject.tag == "greenBallSpecial"){
			Destroy(this.gameObject);
			Instantiate(explosion, this.transform.position, this.transform.rotation);
			scoreBB.score += 30;
		}
	}
}
