/*
 * Asset holding the pedia articles; ScrollContent loads it from Resources as "data". Each Article
 * keeps seven strings that Unity serializes from private fields and exposes read-only, so other
 * code sets them only through the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class VCityPedia : ScriptableObject
{
	public List<Article> articles;
	
	[Serializable]
	public class Article
	{
		/// <summary>
		/// Image is read elsewhere as "folder/name.ext" and Prefab as a Resources path.
		/// </summary>
		[SerializeField]
		private string category;
		
		[SerializeField]
		private string id;
	
		[SerializeField]
		private string image;
		
		[SerializeField]
		private string audio;
		
		[SerializeField]
		private string prefab;
		
		[SerializeField]
		private string title;
		
		[SerializeField]
		private string text;
		
		public Article(string category, string id, string image, string audio, string prefab, string title, string text)
		{
			this.category = category;
			this.id = id;
			this.image = image;
			this.audio = audio;
			this.prefab = prefab;
			this.title = title;
			this.text = text;
		}
		
		public string Category
		{
			get { return category; }
		}
		
		public string Id
		{
			get { return id; }
		}
		
		public string Image
		{
			get { return image; }
		}
		
		public string Audio
		{
			get { return audio; }
		}
		
		public string Prefab
		{
			get { return prefab; }
		}
		
		public string Title
		{
			get { return title; }
		}
		
		public string Text
		{
			get { return text; }
		}
	}
}
