using UnityEngine;

/// <summary>
/// Owner of the video-channel wall: holds the drag component that currently snaps the camera and
/// hides a channel whose non-looping sound has ended.
/// </summary>
[AddComponentMenu("Team Channel/Manager")]
public class TeamChannelManager : MonoBehaviour {
	public TeamChannelDragCamera Drag;

	/// <summary>
	/// Deactivating the channel runs its drag component's OnDisable, which frees Drag and hands the
	/// attention on to another channel.
	/// </summary>
	public void HideChannel(string channelName) {
		GameObject channel = GameObject.Find(channelName);
		if (channel != null)
			channel.active = false;
	}
}
