/*
 * Walks the three-level game's menu and end buttons. Each Click adds a button, clicks it and
 * returns the last scene loaded. onLevel2 stores 2 under onLevel in ProfilePrefs, and the next and
 * try-again buttons follow that stored level.
 */
using System;
using UnityEngine;
using Xunit;

public class ArcadeThreeLevelTests
{
	public ArcadeThreeLevelTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
	}

	// A collider button of the scene, clicked; the scene it loads.
	static string Click<T>() where T : Component
	{
		new GameObject(typeof(T).Name, typeof(BoxCollider), typeof(T));
		Host.Message(typeof(T).Name, "OnMouseDown");
		Host.Frame();
		// Loads accumulate over a test, so the last entry is returned; null comes back only when
		// nothing has loaded yet.
		return Host.Loads.Count > 0 ? Host.Loads[Host.Loads.Count - 1] : null;
	}

	[Fact]
	public void TheMenuOpensALevelAndItsEndButtonsOpenTheNextOrTheSameLevel()
	{
		Assert.Equal("#1", Click<mainMenu>());
		Assert.Equal("#3", Click<level2>());
		new GameObject("Level 2", typeof(onLevel2));
		Host.Frame();
		Assert.Equal(2, ProfilePrefs.GetInt("onLevel"));
		Assert.Equal("#4", Click<nextLevel>());
		Assert.Equal("#3", Click<tryagain>());
	}

	[Fact]
	public void AfterTheLastLevelNextWrapsToTheFirstAndWithNoLevelPlayedNothingLoads()
	{
		// With no level recorded, next and try-again load nothing. After onLevel3, next wraps to
		// "#2" and try-again gives "#4".
		Click<nextLevel>();
		Click<tryagain>();
		Assert.Empty(Host.Loads);
		new GameObject("Level 3", typeof(onLevel3));
		Host.Frame();
		Assert.Equal("#2", Click<nextLevel>());
		Assert.Equal("#4", Click<tryagain>());
	}

	[Fact]
	public void ATouchOnTheButtonWorksLikeAClick()
	{
		new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0f, 0f, -10f);
		new GameObject("Level 1 button", typeof(BoxCollider), typeof(level1));
		// A touch at (100, 100) misses the button at the origin, while one at (512, 384), with the
		// camera at z -10, hits it and loads "#2".
		Host.Touches(new Touch { position = new Vector2(100f, 100f), phase = TouchPhase.Began });
		Host.Frame();
		Assert.Empty(Host.Loads);
		Host.Touches(new Touch { position = new Vector2(512f, 384f), phase = TouchPhase.Began });
		Host.Frame();
		Assert.Equal(new[] { "#2" }, Host.Loads);
	}
}
