/*
 * Resets the shared hit streak when a ball is destroyed without scoring.
 */
using UnityEngine;

public class Basketball_Ball : MonoBehaviour {

    public bool DidEnterBasket;

	void EnteredBasket () {
        DidEnterBasket = true;
	}
	
	void OnDestroy () {
        if (DidEnterBasket == false)
            Basketball_GameManager.HitCount = 0;
	}
}
