/*
 * Spawns reward popups in response to flags set in MTGlobals. On each frame, Update polls
 * MTGlobals.Dollerdisplay, the minute-bonus flag and the stuck flag. It instantiates the matching
 * prefab at this object's position and rotation, optionally parents it under paren, and clears the
 * flag it used so that the popup appears once. The stuck popup instead relies on struckones as a
 * latch, because this code never clears PlayerStuck.
 */
using System;
using UnityEngine;

[Serializable]
public class DollerPowerEmit : MonoBehaviour
{
    public GameObject doller10;
    public GameObject doller20;
    public GameObject doller30;
    public GameObject doller50;
    public GameObject doller60;
    public GameObject doller80;
    public GameObject doller100;
    public GameObject minbonus;
    public GameObject youstruck;
    public GameObject paren;
    /// <summary>
    /// Latch for the stuck popup: true means a popup may still be shown for the current stuck
    /// episode.
    /// </summary>
    public bool struckones = true;

    /// <summary>
    /// Each amount branch resets Dollerdisplay to 0, so at most one amount popup spawns per frame.
    /// A value other than 10, 20, 30, 50, 60, 80 or 100 matches no branch and is left unchanged.
    /// </summary>
    public virtual void Update()
    {
        if (MTGlobals.Dollerdisplay == 10) {
            var instance = (GameObject)Instantiate(doller10, transform.position, transform.rotation);
            // When paren is not set, the popup stays at the scene root.
            if (paren)
                instance.transform.parent = paren.transform;
            MTGlobals.Dollerdisplay = 0;
        }
        if (MTGlobals.Dollerdisplay == 20) {
            var instance = (GameObject)Instantiate(doller20, transform.position, transform.rotation);
            if (paren)
                instance.transform.parent = paren.transform;
            MTGlobals.Dollerdisplay = 0;
        }
        if (MTGlobals.Dollerdisplay == 30) {
            var instance = (GameObject)Instantiate(doller30, transform.position, transform.rotation);
            if (paren)
                instance.transform.parent = paren.transform;
            MTGlobals.Dollerdisplay = 0;
        }
        if (MTGlobals.Dollerdisplay == 50) {
            var instance = (GameObject)Instantiate(doller50, transform.position, transform.rotation);
            if (paren)
                instance.transform.parent = paren.transform;
            MTGlobals.Dollerdisplay = 0;
        }
        if (MTGlobals.Dollerdisplay == 60) {
            var instance = (GameObject)Instantiate(doller60, transform.position, transform.rotation);
            if (paren)
                instance.transform.parent = paren.transform;
            MTGlobals.Dollerdisplay = 0;
        }
        if (MTGlobals.Dollerdisplay == 80) {
            var instance = (GameObject)Instantiate(doller80, transform.position, transform.rotation);
            if (paren)
                instance.transform.parent = paren.transform;
            MTGlobals.Dollerdisplay = 0;
        }
        if (MTGlobals.Dollerdisplay == 100) {
            var instance = (GameObject)Instantiate(doller100, transform.position, transform.rotation);
            if (paren)
                instance.transform.parent = paren.transform;
            MTGlobals.Dollerdisplay = 0;
        }
        // Any nonzero value triggers the popup, and the flag is cleared at once, so the bonus
        // popup spawns once each time it is set.
        if (MTGlobals._1minbones != 0) {
            var instance3 = (GameObject)Instantiate(minbonus, transform.position, transform.rotation);
            MTGlobals._1minbones = 0;
            if (paren)
                instance3.transform.parent = paren.transform;
        }
        // PlayerStuck is only read here, so struckones blocks repeats while the player stays
        // stuck: PlayerStuck reading 1 on three frames in a row spawns one popup.
        if ((MTGlobals.PlayerStuck != 0) && struckones) {
            struckones = false;
            var instance4 = (GameObject)Instantiate(youstruck, transform.position, transform.rotation);
            if (paren)
                instance4.transform.parent = paren.transform;
        }
        // Re-arms the latch once PlayerStuck returns to 0, so the next stuck episode shows the
        // popup again.
        if (MTGlobals.PlayerStuck == 0)
            struckones = true;
    }
}
