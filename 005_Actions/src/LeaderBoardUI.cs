/*
 * Shows a leaderboard window filled by two server requests made one after the other. Toggle closes
 * an open window. Otherwise it shows the loading indicator, saves the profile prefs and starts a
 * profile sync, passing SyncDone as both callbacks. SyncDone runs LoadLeaders, which fills the
 * top-list columns and then chains LoadMyRank, which fills the player's rank columns and opens the
 * window. While the loading indicator is active, Toggle does nothing. A request or JSON failure
 * shows the no-connection notice for two seconds.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class LeaderBoardUI : MonoBehaviour
{
	public Transform window;
	public Transform loading;
	public Transform noconn;

	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public UILabel label4;
	public UILabel label5;
	public UILabel label6;

	// Use this for initialization
	private void Start ()
	{
		HideNoConnection();
		ShowLoading(false);
		window.gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}

	private void ShowLoading(bool show)
	{
		if (loading != null)
		{
			loading.gameObject.SetActiveRecursively(show);
		}
	}

	private void HideNoConnection()
	{
		if (noconn != null)
		{
			noconn.gameObject.SetActiveRecursively( false );
		}
	}

	private void ShowNoConnection()
	{
		if (noconn != null)
		{
			noconn.gameObject.SetActiveRecursively( true );
			// The method is called by its name as a string, so renaming HideNoConnection breaks
			// this call without a compile error.
			Invoke( "HideNoConnection",2f );
		}
	}

	/// <summary>
	/// Toggle reads this as its busy flag, which only works if the loading object is assigned.
	/// </summary>
	private bool IsLoading()
	{
		if (loading != null)
			return loading.gameObject.active;
		return false;
	}

	public class ScoreRecord
	{
		public string name;
		public double score;
	}

	public class LeaderReplay
	{
		public bool succeed;
		public ScoreRecord[] scores;
	}

	public class RankRecord
	{
		public string name;
		public int rank;
		public double score;
	}

	public class RankReplay
	{
		public bool succeed;
		public RankRecord[] scores;
	}

	private IEnumerator LoadLeaders()
	{
		WWW www = new WWW(SDNet.ServerUrl + "profiles/leaders");
		yield return www;

		// The indicator is hidden before the reply is checked. If succeed is false, nothing
		// further happens: no window and no notice.
		ShowLoading ( false );

		if (www.error == null)
		{
			try
			{
				var replay = JsonMapper.ToObject<LeaderReplay>(www.text);
				if (replay.succeed)
				{
					var clmn1 = string.Empty;
					var clmn2 = string.Empty;
					var clmn3 = string.Empty;
					
					int rank = 1;
					foreach (var rec in replay.scores)
					{
						// Rounds half up by adding 0.5 before truncating, so 12.5 becomes 13 and
						// 12.4 becomes 12.
						var score = (int)(rec.score + 0.5);
						clmn1 += rank.ToString() + "\n";
						++rank;
						clmn2 += rec.name + "\n";
						clmn3 += score + "\n";
					}
					
					label1.text = clmn1;
					label2.text = clmn2;
					label3.text = clmn3;

					// The indicator goes back on so that Toggle stays blocked until the second
					// request finishes.
					ShowLoading ( true );
					StartCoroutine( LoadMyRank() );
				}
			}
			catch (JsonException e)
			{
				ShowNoConnection();
				e.ToString();
			}
		}
		else
		{
			ShowNoConnection();
		}
	}

	private IEnumerator LoadMyRank()
	{
		WWW www = new WWW(SDNet.ServerUrl + "profiles/" + PRMGR.Instance.GetProfileUUID(ProfilePrefs.ProfileIndex) + "/leaders");
		yield return www;

		ShowLoading ( false );

		if (www.error == null)
		{
			try
			{
				var replay = JsonMapper.ToObject<RankReplay>(www.text);
				if (replay.succeed)
				{
					var clmn1 = string.Empty;
					var clmn2 = string.Empty;
					var clmn3 = string.Empty;

					// With fewer than three entries, a leading blank row is added to each column,
					// so two entries fill rows two and three.
					if (replay.scores.Length < 3)
					{
						clmn1 += "\n";
						clmn2 += "\n";
						clmn3 += "\n";
					}

					foreach (var rec in replay.scores)
					{
						var score = (int)(rec.score + 0.5);
						clmn1 += rec.rank.ToString() + "\n";
						clmn2 += rec.name + "\n";
						clmn3 += score + "\n";
					}
					
					label4.text = clmn1;
					label5.text = clmn2;
					label6.text = clmn3;

					// The window opens only after both requests succeed.
					window.gameObject.SetActiveRecursively(true);
				}
			}
			catch (JsonException e)
			{
				ShowNoConnection();
				e.ToString();
			}
		}
		else
		{
			ShowNoConnection();
		}
	}
	
	private void SyncDone()
	{
		StartCoroutine( LoadLeaders() );
	}

	private void Toggle()
	{
		if (IsLoading())
			return;

		if (window.gameObject.active)
		{
			window.gameObject.SetActiveRecursively(false);
		}
		else
		{
			ShowLoading ( true );
			ProfilePrefs.Save();
			PRMGR.Instance.ProfilesSync(ProfilePrefs.ProfileIndex, SyncDone, SyncDone, null);
		}
	}
}
