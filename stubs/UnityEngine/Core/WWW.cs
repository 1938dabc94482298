// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient to this machine only, run in the background and
// answered by the next frame (each frame first waits for the requests sent before it). A downloaded image is a blank
// placeholder texture.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		static readonly List<Task> sent = new List<Task>();
		readonly Task task;
		public string url { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string text { get { return Encoding.UTF8.GetString(bytes ?? new byte[0]); } }

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, form.Content()) { }
		public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }
		WWW(string url, HttpContent content)
		{
			this.url = url;
			task = Fetch(content);
			sent.Add(task);
		}
		internal static void Settle()
		{
			Task.WaitAll(sent.ToArray());
			sent.Clear();
		}
		async Task Fetch(HttpContent content)
		{
			try
			{
				// Any host other than this machine fails here with an error message, where Unity's
				// WWW would make the request.
				if (!new Uri(url).IsLoopback) throw new HttpRequestException("no network here but this machine");
				HttpResponseMessage response = content == null ? await client.GetAsync(url) : await client.PostAsync(url, content);
				bytes = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}
		/// <summary>
		/// A new blank 2x2 texture on every read; Unity decodes the downloaded image into it.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(2, 2, TextureFormat.ARGB32, false); } }
		public void Dispose() { }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<Tuple<string, byte[], string>> files = new List<Tuple<string, byte[], string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, fieldName + ".dat"); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files.Add(Tuple.Create(fieldName, contents, fileName)); }
		/// <summary>
		/// The MIME type is dropped here, while Unity sends it as the part's content type.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { AddBinaryData(fieldName, contents, fileName); }
		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			MultipartFormDataContent multipart = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in fields) multipart.Add(new StringContent(f.Value), f.Key);
			foreach (Tuple<string, byte[], string> f in files) multipart.Add(new ByteArrayContent(f.Item2), f.Item1, f.Item3);
			return multipart;
		}
		public byte[] data { get { return Content().ReadAsByteArrayAsync().Result; } }
	}
}
