/*
 * Acts as a screen button that works while its alpha is above 0. A touch, a click (web player or
 * editor only) or the W key fires six weapon clones. The button then hides itself by setting alpha
 * to 0, and forEvery raises the alpha again every 10 seconds, re-arming it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class specialPower : MonoBehaviour
{
	public GameObject weapon;

	public GameObject weapon2;

	public virtual void Start()
	{
		// Makes the texture square with side Screen.width / 7.5 (100 px on a 750 px screen), and
		// shifts x by half the width to centre it on its position.
		float a = (float)Screen.width / 7.5f;
		Rect b = guiTexture.pixelInset;
		float num = b.width = a;
		Rect rect2 = (guiTexture.pixelInset = b);
		float num2 = (float)Screen.width / 7.5f;
		Rect rect3 = guiTexture.pixelInset;
		float num3 = rect3.height = num2;
		Rect rect5 = (guiTexture.pixelInset = rect3);
		float num4 = (float)(-(guiTexture.pixelInset.width / 2f));
		Rect rect6 = guiTexture.pixelInset;
		float num5 = rect6.x = num4;
		Rect rect8 = (guiTexture.pixelInset = rect6);
		int num6 = 1;
		Color color = guiTexture.color;
		float a2 = color.a = num6;
		Color color3 = (guiTexture.color = color);
		InvokeRepeating("forEvery", 0, 10f);
	}

	public virtual void Update()
	{
		if (!(guiTexture.color.a <= 0f) && Input.touchCount > 0)
		{
			int num = 0;
			while (num < Input.touchCount)
			{
				Touch touch = Input.touches[num];
				if (guiTexture.HitTest(touch.position))
				{
					killAll();
				}
				num++;
			}
		}
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition) && !(guiTexture.color.a <= 0f) && (Application.isWebPlayer || Application.isEditor))
		{
			killAll();
		}
		if (Input.GetKeyDown(KeyCode.W) && !(guiTexture.color.a <= 0f))
		{
			killAll();
		}
	}

	public virtual void forEvery()
	{
		int num = 255;
		Color color = guiTexture.color;
		float a = color.a = num;
		Color color3 = (guiTexture.color = color);
	}

	public virtual void killAll2()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(weapon, new Vector3(0.9f, 2f, 0f), transform.rotation);
	}

	public virtual void killAll()
	{
		for (int i = 0; i <= 5; i++)
		{
			// Stacks the six clones at x 0.9 with y from 0.8 to 4.8 in steps of 0.8, scaled 1.5
			// times and tagged greenBallSpecial.
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(weapon, new Vector3(0.9f, 0.8f + (float)i * 0.8f, 0f), transform.rotation);
			gameObject.transform.localScale = gameObject.transform.localScale * 1.5f;
			gameObject.renderer.material.SetColor("Main Color", Color.red);
			gameObject.tag = "greenBallSpecial";
		}
		int num = 0;
		Color color = guiTexture.color;
		float a = color.a = num;
		Color color3 = (guiTexture.color = color);
	}

	public virtual void Main()
	{
	}
}
