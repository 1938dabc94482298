/*
 * Shows a two-part online leaderboard, the top list and the player's own ranking, each drawn as
 * three label columns of newline-joined text. On the scene named LeaderboardScene, Start hides
 * every panel, shows the loading indicator, copies money and XP from PlayerPrefsAll into
 * ProfilePrefs, saves them and syncs the profile. The sync callback starts LoadLeaders, and on
 * success that chains into LoadMyRank. The window becomes visible only after both requests
 * succeed. A network error or JSON parse failure replaces the loading indicator with the
 * no-connection panel.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

public class LeaderboardGUI : MonoBehaviour {

	public class ScoreRecord {
		public string	name;
		public double	score;
	}
	
	public class LeaderReplay {
		public bool succeed;
		public ScoreRecord[] scores;
	}

	public class RankRecord {
		public string	name;
		public double	score;
		public int		rank;
	}
	
	public class RankReplay {
		public bool succeed;
		public RankRecord[] scores;
	}

	//--------------------------------------------------------------------

	public Transform	window;
	
	public Transform	loading;
	
	public Transform	noconn;
	
	public UILabel		label1;
	public UILabel		label2;
	public UILabel		label3;
	
	public UILabel		label4;
	public UILabel		label5;
	public UILabel		label6;


//===========================
//since in any LeaderboardScene there is no system
//object to carry PlayerPrefsData to this scene
	void Start () {
		
		HideNoConnection();
		ShowLoading(false);
		
		window.gameObject.SetActiveRecursively(false);
		
		// Outside the scene named LeaderboardScene the window stays hidden and nothing is
		// requested.
		if (Application.loadedLevelName == "LeaderboardScene") {
			ShowLoading(true);
				
			ProfilePrefs.Score	= PlayerPrefsAll.ReadItemsInPrefs("PlayerMoney");
			ProfilePrefs.Xp		= PlayerPrefsAll.ReadItemsInPrefs("XP");
			
			ProfilePrefs.Save();
			
			// SyncDone is passed for both callback slots, so the leaderboard loads whichever of
			// the two the sync invokes.
			PRMGR.Instance.ProfilesSync( ProfilePrefs.ProfileIndex, SyncDone, SyncDone, WhatToDo );
		}
	}
	
	void OnEnable () {
	}
	
//===========================
	
	private void WhatToDo ( PRMGR.Profile.UserChoice userChoice ) {
		// Any choice the sync asks for is answered by uploading the local profile.
		userChoice.UploadLocal();
	}
	
//===========================
	
	private void SyncDone () {
		StartCoroutine(LoadLeaders());
	}
	
//===========================
	
	void Update () {
	}

	void ShowLoading ( bool show ) {
		if (loading != null) {
			loading.gameObject.SetActiveRecursively(show);
		}
	}
	
	
	void HideNoConnection () {
		if (noconn != null) {
			noconn.gameObject.SetActiveRecursively(false);
		}
	}
	
	void ShowNoConnection () {
		ShowLoading(false);
		
		if (noconn != null) {
			noconn.gameObject.SetActiveRecursively(true);

			// The child named Panel is deactivated, so only the rest of the no-connection object
			// shows.
			utiles.findChildByName(noconn.gameObject, "Panel").SetActiveRecursively(false);
		}
	} 
	
	
	bool IsLoading () {
		return (loading != null)? loading.gameObject.active : false;
	}
	
	/// <summary>
	/// If the reply parses but succeed is false, nothing is shown and the loading indicator stays
	/// up.
	/// </summary>
	IEnumerator LoadLeaders() {
		WWW www = new WWW(Config.SERVER_URL + "profiles/leaders");
		yield return www;
				
		if (www.error == null) {

			try {

				LeaderReplay replay = JsonMapper.ToObject<LeaderReplay>( www.text );

				if (replay.succeed) {
						
					string clmn1 = string.Empty;
					string clmn2 = string.Empty;
					string clmn3 = string.Empty;
					
					// Ranks are counted from 1 in the order the server lists the scores.
					int rank = 1;
					
					foreach(ScoreRecord rec in replay.scores) {
						// Adds 0.5 then truncates, so 41.5 becomes 42 and 41.4 becomes 41.
						int score = (int)(rec.score + 0.5); // Round
						
						clmn1 += rank.ToString() + "\n"; rank++;
						clmn2 += rec.name + "\n";
						 	  clmn3 += score + "\n";
					}
					
					label1.text = clmn1;
					label2.text = clmn2;
					label3.text = clmn3;
						
					// Loading stays visible while the second request runs, and LoadMyRank hides it
					// when that request returns.
					ShowLoading ( true );
					StartCoroutine(LoadMyRank());
				}
			}
			catch (JsonException) { 
				ShowNoConnection();
			}
		}
		else {
			ShowNoConnection();
		}
	}
	
	IEnumerator LoadMyRank() {
		WWW www = new WWW(
			Config.SERVER_URL + "profiles/" + PRMGR.Instance.GetProfileUUID( ProfilePrefs.ProfileIndex ) + "/leaders");
		yield return www;
		
		ShowLoading ( false );
		
		if (www.error == null) {
			
			try {

				RankReplay replay = JsonMapper.ToObject<RankReplay>( www.text );
				
				if (replay.succeed) {
						
					string clmn1 = string.Empty;
					string clmn2 = string.Empty;
					string clmn3 = string.Empty;
					
					// With fewer than three entries, a blank first row shifts the player's rows
					// down one line in every column.
					if (replay.scores.Length < 3) {
						clmn1 += "\n";
						clmn2 += "\n";
						clmn3 += "\n";
					}
		
					foreach(RankRecord rec in replay.scores) {
						int score = (int)(rec.score + 0.5); // Round
						
						clmn1 += rec.rank + "\n";
						clmn2 += rec.name + "\n";
						 	  clmn3 += score + "\n";
					}
					
					label4.text = clmn1;
					label5.text = clmn2;
					label6.text = clmn3;
						
					// Only here, after both requests succeed, does the results window become
					// visible.
					window.gameObject.SetActiveRecursively(true);
				}
			}
			catch (JsonException) { 
				ShowNoConnection();
			}
		}
		else {
			ShowNoConnection();
		}
	}
	
//===========================
	
	void Back () {
		GUI_Manager.Back();
	}
};
