using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's HTTP client for its server at Config.SERVER_URL. Requests run as coroutines on this
/// object, which is created on first use and kept across scene loads.
/// </summary>
public class SDNet : MonoBehaviour {
    /// <summary>
    /// SUCCESS is another name for OK. FAILED means the server refused the request, with its
    /// reason as the text; NETWORK_ERROR that no answer came.
    /// </summary>
    public enum ReturnCode { OK, SUCCESS = OK, FAILED, NETWORK_ERROR }

    public delegate void ReplyCallback(ReturnCode code, string res, byte[] bytes);

    /// <summary>
    /// The server version this client speaks; PRMGR compares the version check reply with it.
    /// </summary>
    public static string VER = "1.0";

    private static SDNet _instance;

    public static string ServerUrl {
        get { return Config.SERVER_URL; }
    }

    public static SDNet Instance {
        get {
            if (_instance == null) {
                GameObject obj = new GameObject("SDNet");
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<SDNet>();
            }
            return _instance;
        }
    }

    public IEnumerator VersionCheck(ReplyCallback cb) {
        return Request(ServerUrl + "version", cb, null, null);
    }

    public IEnumerator Register(ReplyCallback cb, string login, string password, string name) {
        return Request(ServerUrl + "accounts/register", cb, new Dictionary<string, string> {
            { "login", login },
            { "password", password },
            { "name", name }
        }, null);
    }

    public IEnumerator RecoverPW(ReplyCallback cb, string email) {
        return Request(ServerUrl + "accounts/recover", cb, new Dictionary<string, string> {
            { "email", email }
        }, null);
    }

    public IEnumerator ChangePW(ReplyCallback cb, string login, string oldPassword, string newPassword) {
        return Request(ServerUrl + "accounts/changepw", cb, new Dictionary<string, string> {
            { "login", login },
            { "password", oldPassword },
            { "newpassword", newPassword }
        }, null);
    }

    /// <summary>
    /// Starts the request itself. Either dictionary may be null; with fields or files it posts a
    /// form, otherwise it gets the url.
    /// </summary>
    public void NormalRequest(string url, ReplyCallback cb, Dictionary<string, string> fields, Dictionary<string, byte[]> files) {
        StartCoroutine(Request(url, cb, fields, files));
    }

    private IEnumerator Request(string url, ReplyCallback cb, Dictionary<string, string> fields, Dictionary<string, byte[]> files) {
        WWW www;
        if (fields == null && files == null) {
            www = new WWW(url);
        }
        else {
            WWWForm form = new WWWForm();
            if (fields != null) {
                foreach (KeyValuePair<string, string> field in fields) {
                    form.AddField(field.Key, field.Value);
                }
            }
            if (files != null) {
                foreach (KeyValuePair<string, byte[]> file in files) {
                    form.AddBinaryData(file.Key, file.Value);
                }
            }
            www = new WWW(url, form);
        }
        yield return www;

        if (cb == null) {
            yield break;
        }
        if (string.IsNullOrEmpty(www.error)) {
            cb(ReturnCode.OK, www.text, www.bytes);
        }
        else if (!string.IsNullOrEmpty(www.text)) {
            cb(ReturnCode.FAILED, www.text, www.bytes);
        }
        else {
            cb(ReturnCode.NETWORK_ERROR, www.error, null);
        }
    }
}
