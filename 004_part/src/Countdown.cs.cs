/*
 * Runs a pre-race countdown on this object's renderer: it shows countdown[4] while waiting, then
 * steps through countdown[0] to countdown[3] with sounds, then destroys itself. Start blocks car
 * control, and a global flag enables it when the last image appears. Each image pops to 1.5 scale
 * and shrinks toward 0.5 while it is shown.
 */
using UnityEngine;

[System.Serializable]
public class Countdown : MonoBehaviour
{
	
	public Texture2D[] countdown;
	public bool star;
	public AudioClip sound123;
	public AudioClip soundgo;
	public AudioClip gogo;
	private float timer;
	private float factor = 0.01f;
	private bool number1 = true;
	private bool number2 = true;
	private bool number3 = true;
	private bool number4 = true;
	private Vector3 sc = new Vector3(1.5f,1.5f,1.5f);
	private bool ren;
	/// <summary>
	/// timer grows by twice the fixed time step, so with tim at 2 each image stays about one
	/// second.
	/// </summary>
	private float tim = 2;
	
	public void Start()
	{
		MTGlobals.startcarcontrol = 0;
		renderer.material.SetTexture("_MainTex",countdown[4]);
	}

	public void FixedUpdate()
	{
		if(star == true)
		{
			@object();
			timer += 2* Time.deltaTime;
			
			// The number flags act as a state machine; each branch resets timer, so at most one
			// image change happens per call.
			if(timer > tim && number1)
			{
				AudioSource.PlayClipAtPoint(sound123,transform.position,MTGlobals.uni_mastervolume); scaleobject();
				timer = 0;
				number1 = false;
				number2 = true;
				number3 = false;
				number4 = false;
				
				renderer.material.SetTexture("_MainTex",countdown[0]);
			}
			
			if(timer > tim && number2)
			{
				AudioSource.PlayClipAtPoint(sound123,transform.position,MTGlobals.uni_mastervolume); scaleobject();
				timer = 0;
				number1 = false;
				number2 = false;
				number3 = true;
				number4 = false;
				
				renderer.material.SetTexture("_MainTex",countdown[1]);
			}
			
			if(timer > tim)
			{
				Vector3 scale = transform.localScale;
				scale.x = scale.x - Time.deltaTime;
				scale.y = scale.y - Time.deltaTime;
				scale.z = scale.z - Time.deltaTime;
				transform.localScale = scale;
			}
			
			
			if(timer > tim && number3)
			{
				AudioSource.PlayClipAtPoint(sound123,transform.position,MTGlobals.uni_mastervolume); scaleobject();
				timer = 0;
				number1 = false;
				number2 = false;
				number3 = false;
				number4 = true;
				
				renderer.material.SetTexture("_MainTex",countdown[2]);
			}
			
			
			if(timer > tim)
			{
				Vector3 scale = transform.localScale;
				scale.x = scale.x - Time.deltaTime;
				scale.y = scale.y - Time.deltaTime;
				scale.z = scale.z - Time.deltaTime;
				transform.localScale = scale;
			}
			
			if(timer > tim && number4)
			{
				AudioSource.PlayClipAtPoint(soundgo,transform.position,MTGlobals.uni_mastervolume);
				AudioSource.PlayClipAtPoint(gogo,transform.position,MTGlobals.uni_mastervolume);
				scaleobject();
				timer = 0;
				number4 = false;
				
				// Car control and the info display switch on with the last image; with every flag
				// now false, the next time timer passes tim the object is destroyed.
				MTGlobals.startcarcontrol = 1;
				renderer.material.SetTexture("_MainTex",countdown[3]);
				
				MTGlobals.displayinfo = 1;
			}
			
			
			
			if(timer > tim)
			{
				Destroy(gameObject);
			}
		}
	}
	
	public void scaleobject()
	{
		transform.localScale = sc;
	}
	
	public void @object()
	{
		// Shrinks all axes by the step time on each call until x reaches 0.5 or below.
		if(transform.localScale.x > 0.5f)
		{
			Vector3 scale = transform.localScale;
			scale.x = scale.x - Time.deltaTime;
			scale.y = scale.y - Time.deltaTime;
			scale.z = scale.z - Time.deltaTime;
			transform.localScale = scale;
		}
	}
}
