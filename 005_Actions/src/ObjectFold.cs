/*
 * Stores per-profile values for chosen members of one object and writes a profile's values back
 * onto it by reflection. Each registered member gets a PropertyEnabled entry holding its name, an
 * enabled flag and a start offset into one of the typed lists. Registration appends one slot per
 * profile to the list matching the member's type, copying the member's current value into each. A
 * value is then read at offset plus profile index, and applyProperties copies the enabled members'
 * values for one profile onto the object.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[System.Serializable]
public class PropertyEnabled
{
	public string pName;
	public bool enabledValue;
	/// <summary>
	/// Start offset of this member's block of slots inside the typed list chosen by its type.
	/// </summary>
	public int id;
}

[System.Serializable]
public class ObjectFold {
	public Object objectId;
	public bool foldValue;
	public List<PropertyEnabled> properties = new List<PropertyEnabled>();

	public List<Vector2> vector2s = new List<Vector2>();
	public List<Vector3> vector3s = new List<Vector3>();
	public List<Vector4> vector4s = new List<Vector4>();
	public List<float> floats = new List<float>();
	public List<int> ints = new List<int>();
	public List<bool> bools = new List<bool>();
	public List<string> strings = new List<string>();
	public List<Rect> rects = new List<Rect>();
	public List<Color> colors = new List<Color> ();
	public List<int> enums = new List<int> ();
	public List<Object> gameobjects = new List<Object>();


	string[] profiles
	{
		get
		{return GamePrfileObject.profiles;}
	}
	
	public void getPropertyMemory(ref PropertyEnabled pe,object pvalue,Type ptype){
		// One slot is reserved per profile, so the profile count at registration fixes the block
		// size.
		int pc = profiles.Length;
		if(ptype == typeof(int))
		{
			// The offset is the list's length before appending, so blocks never overlap: with 3
			// profiles, the first int member gets slots 0 to 2 and the second gets 3 to 5.
			pe.id = ints.Count;
			for(int i=0;i<pc;i++)
				ints.Add((int)pvalue);
			return;
		}
		
		if(ptype == typeof(bool))
		{
			pe.id = bools.Count;
			for(int i=0;i<pc;i++)
				bools.Add((bool)pvalue);
			return;
		}
		
		if(ptype == typeof(float))
		{
			pe.id = floats.Count;
			for(int i=0;i<pc;i++)
				floats.Add((float)pvalue);
			return;
		}		
		if(ptype == typeof(Color))
		{
			pe.id = colors.Count;
			for(int i=0;i<pc;i++)
				colors.Add((Color)pvalue);
			return;
		}		
		if(ptype == typeof(string))
		{
			pe.id = strings.Count;
			for(int i=0;i<pc;i++)
				strings.Add((string)pvalue);
			return;
		}
		if(ptype == typeof(Vector2))
		{
			pe.id = vector2s.Count;
			for(int i=0;i<pc;i++)
				vector2s.Add((Vector2)pvalue);
			return;
		}
		if(ptype == typeof(Vector3))
		{
			pe.id = vector3s.Count;
			for(int i=0;i<pc;i++)
				vector3s.Add((Vector3)pvalue);
			return;
		}
		if(ptype == typeof(Vector4))
		{
			pe.id = vector4s.Count;
			for(int i=0;i<pc;i++)
				vector4s.Add((Vector4)pvalue);
			return;
		}
		if(ptype == typeof(Rect))
		{
			pe.id = rects.Count;
			for(int i=0;i<pc;i++)
				rects.Add((Rect)pvalue);
			return;
		}
		// Checked after the exact-type cases, so any UnityEngine.Object subtype shares the
		// gameobjects list.
		if(typeof(Object).IsAssignableFrom(ptype))
		{
			pe.id = gameobjects.Count;
			for(int i=0;i<pc;i++)
				gameobjects.Add((Object)pvalue);
			return;
		}
		if(typeof(Enum).IsAssignableFrom(ptype))
		{
			pe.id = enums.Count;
			for(int i=0;i<pc;i++)
				enums.Add((int)pvalue);
			return;
		}
	}
	
	/// <summary>
	/// The type decides which list is indexed, so it must be the same type used at registration.
	/// Example: second int member, id 3, profile 1 reads ints[4]. An unsupported type returns null.
	/// </summary>
	public object getPropertyValue(string pname,int profileId,Type ptype)
	{
		PropertyEnabled pe = getProperty(pname);
		if(ptype == typeof(int))
			return ints[profileId + pe.id];
		if(ptype == typeof(bool))
			return bools[profileId + pe.id];
		if(ptype == typeof(float))
			return floats[profileId + pe.id];
		if(ptype == typeof(Color))
			return colors[profileId + pe.id];
		if(ptype == typeof(string))
			return strings[profileId + pe.id];
		if(ptype == typeof(Vector2))
			return vector2s[profileId + pe.id];
		if(ptype == typeof(Vector3))
			return vector3s[profileId + pe.id];
		if(ptype == typeof(Vector4))
			return vector4s[profileId + pe.id];
		if(ptype == typeof(Rect))
			return rects[profileId + pe.id];
		if(typeof(Object).IsAssignableFrom(ptype))
			return gameobjects[profileId + pe.id];
		if(typeof(Enum).IsAssignableFrom(ptype))
			return enums[profileId + pe.id];
		return null;
	}

	PropertyEnabled getProperty(string pname)
	{
		for(int j=0;j<properties.Count;j++)
		{
			// Matching is by exact name, and the first entry with that name wins.
			if(properties[j].pName==pname)
				return properties[j];
		}
		return null;
	}
	
	/// <summary>
	/// Asking about an unknown member registers it, disabled, with its current value copied into
	/// every profile slot.
	/// </summary>
	public bool getPropertyEnable(string pname,object pvalue,Type ptype){
		PropertyEnabled ppe = getProperty(pname);
		if(ppe!=null) return ppe.enabledValue;
		setPropertyEnable(pname,pvalue,ptype,false);
		return false;
	}

	public void setPropertyEnable(string pname,object pvalue,Type ptype,bool val){
		PropertyEnabled pe = getProperty(pname);
		if(pe != null)
		{
			// An existing entry only has its flag changed; pvalue and ptype are ignored and its
			// slots are left as they are.
			pe.enabledValue = val;
			return;
		}
		PropertyEnabled npe = new PropertyEnabled();
		npe.pName = pname;
		npe.enabledValue = val;
		getPropertyMemory(ref npe,pvalue,ptype);
		properties.Add(npe);
	}
	
	public void applyProperties(int profileId){
		Type ot = objectId.GetType();
		for(int j=0;j<properties.Count;j++)
		{
			if(!properties[j].enabledValue)
				continue;
			// A public instance property is tried first and a public field second; members with
			// neither are skipped.
			System.Reflection.PropertyInfo pf = ot.GetProperty(properties[j].pName,System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
			if(pf!=null)
			{
				object val = getPropertyValue(properties[j].pName,profileId,pf.PropertyType);
				pf.SetValue(objectId,val,null);
				continue;
			}
			
			System.Reflection.FieldInfo ff = ot.GetField(properties[j].pName,System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
			if(ff!=null)
			{
				object val = getPropertyValue(properties[j].pName,profileId,ff.FieldType);
				ff.SetValue(objectId,val);
				continue;
			}
		}
	}
}
