/*
 * Fades its material in at 0.3 alpha per second until alpha reaches 0.95, then out at 0.5 per
 * second, and loads level 1 once alpha is at or below 0.01.
 */
using UnityEngine;

[System.Serializable]
public class tk : MonoBehaviour
{
	
private bool disappear = true ;

void  Update (){
	
    if ((disappear == true) )  {
        Color color = renderer.material.color;
        color.a = color.a + 0.3f * Time.deltaTime;
        renderer.material.color = color;
	}
	
    if ((renderer.material.color.a >= 0.95f) )  {
        disappear = false;
	}
	
    if ((disappear == false) )  {
        Color color = renderer.material.color;
        color.a = color.a - 0.5f * Time.deltaTime;
        renderer.material.color = color;
	}
	
    if ((renderer.material.color.a <= 0.01f) && (disappear == false))  {
		ProgressLoadingLevel.loadLevel(1);
	}


}
}
