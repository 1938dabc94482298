/*
 * Plays short reward effects. ShowRewardEffect maps a reward name to one of six effect objects,
 * and ShowGUIEffect activates that object, plays its animation and sound, waits, then hides it.
 * Setup hides all six.
 */
using UnityEngine;
using System.Collections;

public class EffectsGUI : MonoBehaviour {
    public GameObject CoinEffect;
    public GameObject KeyEffect;
    public GameObject FlagEffect;
    public GameObject FootPrintEffect;
    public GameObject TicketEffect;
    public GameObject TreasureEffect;
	
	void Setup () {
        SetState(CoinEffect,false);
        SetState(KeyEffect, false);
        SetState(FlagEffect, false);
        SetState(FootPrintEffect, false);
        SetState(TicketEffect, false);
        SetState(TreasureEffect, false);
	}

    private void ShowRewardEffect(string item)
    {
        GameObject gui = null;
        // Names are checked in order: "cash" or "Money", then the PlayerPrefsAll names, then any
        // name containing "treasure". An unmatched name or an unassigned effect shows nothing.
        if (item == "cash" || item == "Money")
        {
            gui = CoinEffect;
        }
        else if(item == PlayerPrefsAll.Keys)
        {
            gui = KeyEffect;
        }
        else if(item == PlayerPrefsAll.Flags)
        {
            gui = FlagEffect;
        }
        else if (item == PlayerPrefsAll.FootPrints)
        {
            gui = FootPrintEffect;
        }
        else if (item == PlayerPrefsAll.Tickets)
        {
            gui = TicketEffect;
        }
        else if (item.Contains("treasure"))
        {
            gui = TreasureEffect;
        }

        if (gui)
        {
            StartCoroutine(ShowGUIEffect(gui));
        }
    }

    IEnumerator ShowGUIEffect(GameObject effect)
    {
        effect.SetActiveRecursively(true);
        var time = 0f;
        if (effect.animation)
        {
            effect.animation.Play();
            // The wait is the longer of the two clips: a 0.5 s animation with a 1.2 s sound keeps
            // the effect visible for 1.2 s.
            time = Mathf.Max(time, effect.animation.clip.length);
        }

        if (effect.GetComponent<AudioSource>() && effect.audio.clip != null)
        {
            effect.audio.PlayOneShot(effect.audio.clip);
            time = Mathf.Max(time, effect.audio.clip.length);
        }

        yield return new WaitForSeconds(time);
        effect.SetActiveRecursively(false);
    }

    void SetState(GameObject obj, bool state)
    {
        if (obj)
        {
            obj.SetActiveRecursively(state);
        }
    }
}
