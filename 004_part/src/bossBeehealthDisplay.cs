/*
 * Sizes a boss health bar and its background frame from the screen width. Each frame it hides both
 * while the shared bossBee health is zero or less, and otherwise scales the bar's width to that
 * health.
 */
using UnityEngine;
[System.Serializable]
public class bossBeehealthDisplay : MonoBehaviour {
	public GUITexture healthbar;
	public float width;
	public virtual void Start () {
		// Example on a 1024-pixel screen: width is about 224.5, the frame is about 56 tall, and
		// the bar is about 52 tall and offset about 39 to the right.
		width = Screen.width / 4.562f;
		float healthWidth = (Screen.width) / 4.562f;
		Rect inset = guiTexture.pixelInset;
		inset.width = healthWidth;
		guiTexture.pixelInset = inset;
		float healthHeight = width / 4f;
		inset = guiTexture.pixelInset;
		inset.height = healthHeight;
		guiTexture.pixelInset = inset;
		var myWidth = width;
		Rect barInset = healthbar.pixelInset;
		barInset.width = myWidth;
		healthbar.pixelInset = barInset;
		var myHeight = width / 4.3f;
		barInset = healthbar.pixelInset;
		barInset.height = myHeight;
		healthbar.pixelInset = barInset;
		var myX = width / 5.752f;
		barInset = healthbar.pixelInset;
		barInset.x = myX;
		healthbar.pixelInset = barInset;
	}
	private void Awake () {
		// Zeroing the shared count keeps the bar hidden until a bossBee's Start sets it to 40.
		bossBee.health = 0;
	}
	public virtual void Update () {
		if (bossBee.health <= 0)

		{
			var alpha = 0;
			Color currentColor = this.guiTexture.color;
			currentColor.a = alpha;
			this.guiTexture.color = currentColor;

			var alpha1 = 0;
			Color currentColor1 = healthbar.color;
			currentColor1.a = alpha1;
			healthbar.color = currentColor1;
		} else
		{
			var alpha = 1;
			Color currentColor = this.guiTexture.color;
			currentColor.a = alpha;
			this.guiTexture.color = currentColor;

			var alpha1 = 1;
			Color currentColor1 = healthbar.color;
			currentColor1.a = alpha1;
			healthbar.color = currentColor1;
			// Each point of health is width/40 wide, matching the boss's starting health, so 20
			// points draws half the full bar.
			var barWidth = bossBee.health*(width/40);
			Rect barInset = healthbar.pixelInset;
			barInset.width = barWidth;
			healthbar.pixelInset = barInset;
		}
	}
}
