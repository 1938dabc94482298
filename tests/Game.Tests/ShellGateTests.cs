/*
 * The gate is built from its three UI objects and driven with Host clicks and typing; the tests
 * check the shake animation, that no scene was loaded and what ends up in PlayerPrefs. The OK
 * object stays inactive until enterCDKey has its label references.
 */
using UnityEngine;
using Xunit;

// The first scene, the licence gate: the key field, the wrong-answer label and the OK button carrying enterCDKey.
// No key that passes is made, typed or stored here: only a wrong one.
public class ShellGateTests
{
	enterCDKey gate;

	public ShellGateTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
	}

	void BuildGate()
	{
		// The key field has a collider so it can be clicked; its UIInput writes into the same
		// object's UILabel, which the gate reads as cdkeylabel.
		GameObject key = new GameObject("Key", typeof(BoxCollider), typeof(UILabel), typeof(UIInput));
		key.GetComponent<UIInput>().label = key.GetComponent<UILabel>();
		GameObject wrong = new GameObject("WrongAnswer", typeof(UILabel), typeof(UILabelDynamic), typeof(Animation));
		wrong.GetComponent<UILabel>().text = "Wrong answer";
		wrong.animation.clip = new AnimationClip { name = "Shake", length = 1f };
		GameObject ok = new GameObject("OK", typeof(BoxCollider));
		ok.SetActive(false);
		gate = ok.AddComponent<enterCDKey>();
		gate.cdkeylabel = key.GetComponent<UILabel>();
		gate.wrongAnswer = wrong.GetComponent<UILabel>();
		ok.SetActive(true);
	}

	[Fact]
	public void AWrongKeyPlaysTheWrongAnswerAndStays()
	{
		BuildGate();
		// The label is already disabled before the first frame runs.
		Assert.False(gate.wrongAnswer.enabled);
		// A frame after each step lets that click or that typing be handled before the next one.
		Host.Frame();
		Host.Click("Key"); Host.Frame();
		Host.TypeText("123"); Host.Frame();
		Host.Click("OK"); Host.Frame();

		Assert.Equal("123", gate.cdkeylabel.text);
		Assert.True(gate.wrongAnswer.animation.IsPlaying("Shake"));
		Assert.Empty(Host.Loads);
		Assert.False(PlayerPrefs.HasKey("CDKey"));
	}

	[Fact]
	public void AStoredWrongKeyDoesNotPass()
	{
		// The stored key does not pass: after two frames nothing has loaded and the shake has not
		// played.
		PlayerPrefs.SetString("CDKey", "000000000000");
		BuildGate();
		Host.Frames(2);

		Assert.Empty(Host.Loads);
		Assert.False(gate.wrongAnswer.animation.isPlaying);
	}

	[Fact]
	public void TheGateSetsArabicAsTheFirstLanguage()
	{
		BuildGate();
		// With no language saved, building the gate stores Arabic; on a second build, a saved
		// English is left as it is.
		Assert.Equal("Arabic", PlayerPrefs.GetString("CurrentLanguage", "none"));

		PlayerPrefs.SetString("CurrentLanguage", "English");
		BuildGate();
		Assert.Equal("English", PlayerPrefs.GetString("CurrentLanguage"));
	}
}
