/*
 * Drives a colouring screen. At start it builds a column of picture thumbnails from the textures
 * array, tints the palette swatches, and selects draw mode with the third brush. Each left click
 * in Update is raycast against the swatches, brushes, draw and fill buttons, thumbnails and the
 * spinning cube, and updates the shared currentColor, brush size, mode or queued picture. While
 * nextPicture is set, clicks are ignored until picture reports loaded, and then its layers are
 * shown again. Aspect ratios go into pictureRatio in creation order, so thumbnail "Picture-k"
 * finds its ratio at index k-1.
 */
using UnityEngine;
using System.Collections.Generic;

public class CApplication : MonoBehaviour 
{
	public Texture2D[] textures;
	
	public Color[] colors;
	public int[] sizes;
	
	public Texture2D draw_normal;
	public Texture2D draw_over;
	public Texture2D fill_normal;
	public Texture2D fill_over;
	
	public Texture2D brush_normal;
	public Texture2D brush_selected;
	
	public Material solidMaterial;
	public Material borderMaterial;
	
	public CPKPicture picture;
	
	GameObject draw;
	GameObject fill;
	GameObject cube;
	
	GameObject pictureContainer;
	
	/// <summary>
	/// One-based: colour k is colors[k-1], and values past colors.Length fall back to gray in
	/// SetBrushColors.
	/// </summary>
	private int currentColor = 1;
	private string mode = "draw";
	
	public Texture2D nextPicture;
	float nextTime;
	
	float rot;
	
	public AudioClip drawOrFill;
	public AudioClip selectBrush;
	
	public int noOfColors = 12;
	public int noOfPictures = 12;
	
	/// <summary>
	/// Filled by CreatePicture in the same order the names "Picture-1", "Picture-2" and so on are
	/// given, which CheckPictures relies on.
	/// </summary>
	List<float> pictureRatio = new List<float>();
	
	/// <summary>
	/// Builds one thumbnail from a textured front, a back tinted with picture.backgroundColor and a
	/// slightly larger border set 0.002 behind, all under a parent scaled to the texture's aspect.
	/// It returns the vertical space used so SetPictures can stack the next one.
	/// </summary>
	float CreatePicture(float py, Texture2D texture) {
		
		GameObject parent = new GameObject();
		parent.transform.parent = pictureContainer.transform;
		
		GameObject covor = GameObject.CreatePrimitive(PrimitiveType.Cube);
		GameObject zid = GameObject.CreatePrimitive(PrimitiveType.Cube);
		GameObject relief = GameObject.CreatePrimitive(PrimitiveType.Cube);
		
		float width = 1.85f;
		// Example: a 512x1024 texture gives ratio 2, so height is 3.7.
		float ratio = (float)texture.height / (float)texture.width;
		float height = width * ratio;
		
		
		covor.transform.parent = parent.transform;
		relief.transform.parent = parent.transform;
		zid.transform.parent = parent.transform;
		
		covor.transform.localPosition = new Vector3(0f, 0f, 0f);
		covor.transform.localScale = new Vector3(1f, 1f, 0.01f);
		covor.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
		covor.renderer.material = solidMaterial;
		covor.renderer.material.mainTexture = texture as Texture2D;
		
		covor.name = "Picture";

		zid.transform.localPosition = new Vector3(0f, 0f, 0f);
		zid.transform.localScale = new Vector3(1f, 1f, 0.01f);
		zid.renderer.material = solidMaterial;
		zid.renderer.material.color = picture.backgroundColor;
		
		zid.name = "Back";
		
		relief.transform.localPosition = new Vector3(0f, 0f, 0.002f);
		relief.transform.localScale = new Vector3(1.04f, 1.04f, 0.01f);
		relief.renderer.material = borderMaterial;
		relief.renderer.material.color = picture.borderColor;
		
		relief.name = "Border";
		
		// py is the total height of earlier thumbnails, so each one sits lower than the last.
		parent.transform.position = new Vector3(-6.2f, 2.3f - py, -0.1f);
		parent.transform.localScale = new Vector3(width, height, 0.1f);
		
		pictureRatio.Add(ratio);
		
		parent.name = "Picture-" + pictureRatio.Count;
		parent.AddComponent<BoxCollider>();
		
		// Adds a 0.3 gap: a height of 3.7 returns 4.0, and the next thumbnail starts 4.0 lower.
		return height + 0.3f;
		
	}
	
	void SetPictures() {
		
		pictureContainer = new GameObject();
		pictureContainer.name = "Pictures";
		
		float py = 0;
		for(int k=0; k<textures.Length; k++) {
			py += CreatePicture(py, textures[k]);
		}
		
		// Scaled only after every child is placed, so the whole column, spacing included, shrinks
		// together.
		pictureContainer.transform.localScale = new Vector3(0.9f, 0.33f, 1f);
		pictureContainer.transform.localPosition = new Vector3(-0.6722f, 2.214f, 0f);
		
		
	}
	
	void SetColors() {
		
		// A swatch with no matching entry in colors keeps its scene colour.
		for(int k=1; k<=noOfColors; k++) {
			
			GameObject color = GameObject.Find("Color-" + k);
			
			if(color != null && colors.Length >= k) {
			
				color.renderer.material.color = colors[k-1];
				
			}
			
		}
		
	}
	
	void SetBrushColors() {
		
		// Every brush icon is tinted with the current colour, so the four tips preview it.
		for (int k=1; k<=4; k++) {
			
			GameObject color = GameObject.Find("Brush-" + k);
			
			if(color != null) {
				
				if(colors.Length >= currentColor) {
					
					color.renderer.material.color = colors[currentColor - 1];
				}
				else {
					
					color.renderer.material.color = Color.gray;
				}
				
			}
			
		}
		
		// Uses the same lookup for picture's brush, with gray when currentColor exceeds colors.
		if(colors.Length >= currentColor) {
			
			picture.brushColor = colors[currentColor - 1];
		}
		else {
			
			picture.brushColor = Color.gray;
		}
		
	}
	
	void SetModeMenuItems () {
		
		// The sound plays on every call, including the first one from Start.
		audio.PlayOneShot(drawOrFill);

		
		if(mode == "draw") {
		
			draw.renderer.material.mainTexture = draw_over;
			fill.renderer.material.mainTexture = fill_normal;
		}
		else {
			draw.renderer.material.mainTexture = draw_normal;
			fill.renderer.material.mainTexture = fill_over;
		}
	
		
	}
	
	void Start() {
		
		draw = GameObject.Find("Draw").gameObject;
		fill = GameObject.Find("Fill").gameObject;

		cube = GameObject.Find("Cube").gameObject;
		
		SetPictures();
		SetColors();
		SetBrushColors();
		
		// Size 22 matches case 3 in CheckBrushes, which is why Brush-3 is marked selected below.
		picture.brushSize = 22;
		
		// Only Brush-3 gets a texture here, and the other brushes keep their scene textures.
		GameObject.Find("Brush-3").gameObject.renderer.material.mainTexture = brush_selected;
		
		mode = "draw";
		picture.type = CPKPicture.CPKColouringType.DRAW;
		SetModeMenuItems();
		
	}
	
	/// <summary>
	/// Stops at the first swatch hit, so one click picks at most one colour.
	/// </summary>
	void CheckColors() {
		
		
		for(int k=1; k<=noOfColors; k++) {
			
			GameObject color = GameObject.Find("Color-" + k);
			
			RaycastHit hit;
			
			if(color != null) {
			
			if(color.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
				
				currentColor = k;
				SetBrushColors();
				break;
			}
			
			}
			
		}
		
	}
	
	/// <summary>
	/// colorIndex is a one-based number as text, and int.Parse throws if it is not numeric.
	/// </summary>
	public void setColor(string colorIndex)
	{
		currentColor = int.Parse(colorIndex);
		SetBrushColors();
	}
	
	/// <summary>
	/// A hit thumbnail queues its front texture and hides the four layers, and Update then loads
	/// the texture and shows the layers again.
	/// </summary>
	void CheckPictures() {
		
		
		for(int k=1; k<=noOfPictures; k++) {
			
			GameObject color = GameObject.Find("Picture-" + k);
			
			RaycastHit hit;
			
			if(color != null) {
			
			if(color.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
				
				nextPicture = color.transform.FindChild("Picture").renderer.material.mainTexture as Texture2D;
				
				picture.transform.Find("Fill Layer 1").gameObject.active = false;
				picture.transform.Find("Fill Layer 2").gameObject.active = false;
				picture.transform.Find("Draw Layer").gameObject.active = false;
				picture.transform.Find("Lines").gameObject.active = false;
				
				// Width stays 9 and height follows the stored ratio, so ratio 2 gives 18.
				picture.transform.localScale = new Vector3(9f, 9f * pictureRatio[k - 1], 1f);
			}
			
			}
			
		}
		
	}
	
	/// <summary>
	/// Acts only at normal time scale. The name match ignores case, and the last matching texture
	/// wins. Unlike CheckPictures, it does not hide the layers.
	/// </summary>
	public void loadPicture(string textureName)
	{
		if(Time.timeScale != 1f)
			return;
		
		int index = -1;
		
		for(int i=0;i<textures.Length;i++)
		{
			if(textures[i].name.ToLower() == textureName.ToLower())
			{
				index = i;
			}
		}
		
		if(index == -1)
		{
			Debug.LogError("Wrong Texture Name");
			return ;
		}
		
		nextPicture =textures[index];
		picture.transform.localScale = new Vector3(9f, 9f * ((float)nextPicture.height / (float)nextPicture.width), 1f);
	}
	
	/// <summary>
	/// Brushes 1 to 4 set sizes 8, 14, 22 and 36. The hit brush then gets the selected texture and
	/// the others the normal one.
	/// </summary>
	void CheckBrushes() {
		
		for(int k=1; k<=4; k++) {
			
			GameObject color = GameObject.Find("Brush-" + k);
			
			RaycastHit hit;
			
			if(color != null) {
			
				if(color.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
				
				
					audio.PlayOneShot(selectBrush);
					
					
				
					switch(k) {

						case 1:
						picture.brushSize = 8;
					break;

						case 2:
						picture.brushSize = 14;
					break;

						case 3:
						picture.brushSize = 22;
					break;

						case 4:
						picture.brushSize = 36;
					break;

					}



					for(int i=1; i<=4; i++) {

						color = GameObject.Find("Brush-" + i);

						if(i == k) {
							color.renderer.material.mainTexture = brush_selected;
						}
						else {
							color.renderer.material.mainTexture = brush_normal;
						}

					}








					// Leaves the outer loop once a brush has been handled.
					break;
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Draw is tested first, so it wins if both buttons are hit.
	/// </summary>
	void CheckMode() {
		
		RaycastHit hit;
		
		if(draw.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
			
			mode = "draw";
			picture.type = CPKPicture.CPKColouringType.DRAW;
			SetModeMenuItems();
		
		}
		else
		if(fill.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
			
			mode = "fill";
			picture.type = CPKPicture.CPKColouringType.FILL;
			SetModeMenuItems();
			
		}
		
	}
	
	public GameObject finishPicturePrefab = null;
	
	/// <summary>
	/// Copies picture's current texture onto the cube and, if a prefab is set, spawns it at the
	/// cube and destroys it after 2 seconds.
	/// </summary>
	void CheckCubeImageTransfer() {
		
		RaycastHit hit;
		
		if (cube.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			cube.renderer.material.mainTexture = picture.texture;
			
			if (finishPicturePrefab != null)
				Destroy (Instantiate(finishPicturePrefab, cube.transform.position, cube.transform.rotation), 2);
		}
		
	}

	void Update()
	{
		// While paused, the cube stops spinning too.
		if(Time.timeScale == 0f)
			return;
		
		if(nextPicture != null) {
			
			// nextTime is zero only on the first frame of a pending load, so LoadPicture is called
			// once, and later frames wait for picture.loaded.
			if(nextTime == 0)
				picture.LoadPicture (nextPicture);

			nextTime += Time.deltaTime;
			if(picture.loaded) {
				
				picture.transform.Find("Fill Layer 1").gameObject.active = true;
				picture.transform.Find("Fill Layer 2").gameObject.active = true;
				picture.transform.Find("Draw Layer").gameObject.active = true;
				picture.transform.Find("Lines").gameObject.active = true;
				
				nextPicture = null;
				
				nextTime = 0;
			}
			
		}
		else {
		
			// All five checks run on each click, in this order.
			if(Input.GetMouseButtonDown(0)) {
				CheckColors();
				CheckBrushes();
				CheckMode();
				CheckPictures();
				CheckCubeImageTransfer();
			}
			
		}
		
		// Spins 45 degrees per second on all three axes, and rot is never wrapped.
		rot += Time.deltaTime * 45f;

		cube.transform.rotation = Quaternion.Euler(new Vector3(rot, rot, rot));
	}
}
