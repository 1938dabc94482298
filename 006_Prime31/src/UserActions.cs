/*
 * Keeps two separate sets of string tokens in ProfilePrefs, each stored as one comma-separated
 * string. RegisterAction and ActionCount use the "UserActions_actions" key, while UserAction and
 * UserAccompleshedAction use the "UserActions_user_actions" key. Adding a token skips it if it is
 * already stored, and counting matches entries by prefix. Clean empties both keys.
 */
using System;
using UnityEngine;

public class UserActions {
	private static UserActions.NewUserActionHandler cs;

	public delegate void NewUserActionHandler();

	public static event UserActions.NewUserActionHandler ActionChanged {
		add {
			lock (typeof(UserActions)) {
				// Locking on the type keeps concurrent add and remove calls from losing a handler.
				UserActions.cs = (UserActions.NewUserActionHandler)System.Delegate.Combine(UserActions.cs, value);
			}
		}
		remove {
			lock (typeof(UserActions)) {
				UserActions.cs = (UserActions.NewUserActionHandler)System.Delegate.Remove(UserActions.cs, value);
			}
		}
	}

	public static void Clean() {
		ProfilePrefs.SetString("UserActions_actions", string.Empty);
		ProfilePrefs.SetString("UserActions_user_actions", string.Empty);
	}

	public static void RegisterAction(string token) {
		string text = ProfilePrefs.GetString("UserActions_actions", string.Empty);
		if (string.IsNullOrEmpty(text)) {
			text = token;
		} else {
			string[] array = text.Split(new char[] {
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++) {
				// This is an exact-match check, so a repeated token returns here without writing
				// anything.
				if (array2[i] == token) {
					return;
				}
			}
			text = text + ',' + token;
		}
		ProfilePrefs.SetString("UserActions_actions", text);
	}

	public static void UserAction(string token) {
		string text = ProfilePrefs.GetString("UserActions_user_actions", string.Empty);
		if (string.IsNullOrEmpty(text)) {
			text = token;
		} else {
			string[] array = text.Split(new char[] {
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++) {
				if (array2[i] == token) {
					return;
				}
			}
			text = text + ',' + token;
		}
		ProfilePrefs.SetString("UserActions_user_actions", text);
	}

	public static int ActionCount(string token) {
		int num = 0;
		string text = ProfilePrefs.GetString("UserActions_actions", string.Empty);
		if (!string.IsNullOrEmpty(text)) {
			string[] array = text.Split(new char[] {
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++) {
				string strB = array2[i];
				// This compares the first token.Length characters and gives 0 only when strB
				// starts with token. For "level1,level10,bonus" and token "level1", the count is
				// 2. An empty token matches every entry.
				if (string.Compare(token, 0, strB, 0, token.Length) == 0) {
					num++;
				}
			}
		}
		return num;
	}

	public static int UserAccompleshedAction(string token) {
		int num = 0;
		string text = ProfilePrefs.GetString("UserActions_user_actions", string.Empty);
		if (!string.IsNullOrEmpty(text)) {
			string[] array = text.Split(new char[] {
				','
			});
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++) {
				string strB = array2[i];
				if (string.Compare(token, 0, strB, 0, token.Length) == 0) {
					num++;
				}
			}
		}
		return num;
	}
}
