using System;
using UnityEngine;

[Serializable]
public class MTBaseFeatures : MonoBehaviour
{
	// The monster-truck menu screens; GameMainMenu draws each of them.
	public virtual void gamesetup()
	{
	}

	public virtual void escandenterkey(bool Enter, bool Esc)
	{
	}

	public virtual void credits()
	{
	}

	public virtual void instruction()
	{
	}
}
