/*
 * Labels one profile slot and forwards clicks to the ProfilesUI in the scene. Each frame it shows
 * the create label for an empty slot, or the profile name otherwise. It greys its background when
 * its slot is the selected ProfilesUI index. A click asks ProfilesUI to create a profile in an
 * empty slot, or to view an existing one.
 */
using UnityEngine;

public class ProfileButton : MonoBehaviour
{
	public int profileIndex = -1;
	public UILabel createLabel;
	public UILabel nameLabel;
	public UISprite backSprite;
	private ProfilesUI root;

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// The scene search repeats every frame until a ProfilesUI exists.
		if (root == null)
			root = GameObject.FindObjectOfType(typeof(ProfilesUI)) as ProfilesUI;
		if (PRMGR.Instance.IsProfileEmpty(profileIndex))
		{
			createLabel.enabled = true;
			nameLabel.enabled = false;
		}
		else
		{
			createLabel.enabled = false;
			nameLabel.enabled = true;
			nameLabel.text = PRMGR.Instance.GetProfileName(profileIndex);
		}
		// The background tint changes only once ProfilesUI has been found.
		if (root != null)
		{
			if (ProfilePrefs.ProfileIndex == profileIndex)
			{
				backSprite.color = new Color( 0.5f, 0.5f, 0.5f );
			}
			else
			{
				backSprite.color = new Color( 1.0f, 1.0f, 1.0f );
			}
		}
	}

	void OnClick()
	{
		if (PRMGR.Instance.IsProfileEmpty(profileIndex))
		{
			ProfilesUI ui = GameObject.FindObjectOfType(typeof(ProfilesUI)) as ProfilesUI;
			if (ui != null)
				ui.CreateProfileAt(profileIndex);
		}
		else
		{
			ProfilesUI ui = GameObject.FindObjectOfType(typeof(ProfilesUI)) as ProfilesUI;
			if (ui != null)
				ui.ViewProfileAt(profileIndex);
		}
	}
}
