// Stand-in for the MiniJSON bundled with Prime31's plugins (JSON to and from Hashtable / ArrayList).
using System;
using System.Collections;
using System.Globalization;
using System.Text;

public class MiniJSON
{
	/// <summary>
	/// Objects become Hashtable, arrays ArrayList, numbers double. Returns null for invalid JSON.
	/// </summary>
	public static object jsonDecode(string json)
	{
		if (json == null)
			return null;
		int index = 0;
		bool success = true;
		object value = parseValue(json, ref index, ref success);
		skipWhite(json, ref index);
		// No error position is kept here, so there is no counterpart to Prime31 MiniJSON's
		// lastDecodeSuccessful or getLastErrorSnippet, and a failure shows only as null.
		return success && index == json.Length ? value : null;
	}

	/// <summary>
	/// Encodes dictionaries, lists, strings, numbers, bools and null; returns null for anything else.
	/// </summary>
	public static string jsonEncode(object json)
	{
		StringBuilder builder = new StringBuilder();
		return serializeValue(json, builder) ? builder.ToString() : null;
	}

	private static void skipWhite(string json, ref int index)
	{
		while (index < json.Length && char.IsWhiteSpace(json[index]))
			index++;
	}

	private static object parseValue(string json, ref int index, ref bool success)
	{
		skipWhite(json, ref index);
		if (index >= json.Length)
		{
			success = false;
			return null;
		}
		char c = json[index];
		if (c == '{')
			return parseObject(json, ref index, ref success);
		if (c == '[')
			return parseArray(json, ref index, ref success);
		if (c == '"')
			return parseString(json, ref index, ref success);
		if (c == '-' || char.IsDigit(c))
			return parseNumber(json, ref index, ref success);
		foreach (string word in new[] { "true", "false", "null" })
		{
			if (string.CompareOrdinal(json, index, word, 0, word.Length) == 0)
			{
				index += word.Length;
				return word == "null" ? null : (object)(word == "true");
			}
		}
		success = false;
		return null;
	}

	private static Hashtable parseObject(string json, ref int index, ref bool success)
	{
		Hashtable table = new Hashtable();
		index++;
		skipWhite(json, ref index);
		if (index < json.Length && json[index] == '}')
		{
			index++;
			return table;
		}
		while (success)
		{
			skipWhite(json, ref index);
			if (index >= json.Length || json[index] != '"')
				break;
			string key = parseString(json, ref index, ref success);
			skipWhite(json, ref index);
			if (!success || index >= json.Length || json[index] != ':')
				break;
			index++;
			object value = parseValue(json, ref index, ref success);
			if (!success)
				return null;
			table[key] = value;
			skipWhite(json, ref index);
			if (index < json.Length && json[index] == ',')
			{
				index++;
				continue;
			}
			if (index < json.Length && json[index] == '}')
			{
				index++;
				return table;
			}
			break;
		}
		success = false;
		return null;
	}

	private static ArrayList parseArray(string json, ref int index, ref bool success)
	{
		ArrayList array = new ArrayList();
		index++;
		skipWhite(json, ref index);
		if (index < json.Length && json[index] == ']')
		{
			index++;
			return array;
		}
		while (success)
		{
			array.Add(parseValue(json, ref index, ref success));
			skipWhite(json, ref index);
			if (index < json.Length && json[index] == ',')
			{
				index++;
				continue;
			}
			if (success && index < json.Length && json[index] == ']')
			{
				index++;
				return array;
			}
			break;
		}
		success = false;
		return null;
	}

	private static string parseString(string json, ref int index, ref bool success)
	{
		StringBuilder s = new StringBuilder();
		index++;
		while (index < json.Length)
		{
			char c = json[index++];
			if (c == '"')
				return s.ToString();
			if (c != '\\')
			{
				s.Append(c);
				continue;
			}
			if (index >= json.Length)
				break;
			c = json[index++];
			switch (c)
			{
			case 'b': s.Append('\b'); break;
			case 'f': s.Append('\f'); break;
			case 'n': s.Append('\n'); break;
			case 'r': s.Append('\r'); break;
			case 't': s.Append('\t'); break;
			case 'u':
				int code;
				if (index + 4 > json.Length || !int.TryParse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
				{
					success = false;
					return null;
				}
				s.Append((char)code);
				index += 4;
				break;
			default: s.Append(c); break;
			}
		}
		success = false;
		return null;
	}

	private static object parseNumber(string json, ref int index, ref bool success)
	{
		int start = index;
		while (index < json.Length && "0123456789+-.eE".IndexOf(json[index]) >= 0)
			index++;
		double number;
		success = double.TryParse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		return number;
	}

	private static bool serializeValue(object value, StringBuilder builder)
	{
		if (value == null)
			builder.Append("null");
		else if (value is string || value is char)
			serializeString(value.ToString(), builder);
		else if (value is bool)
			builder.Append((bool)value ? "true" : "false");
		else if (value is IDictionary)
		{
			IDictionary dict = (IDictionary)value;
			builder.Append('{');
			bool first = true;
			foreach (DictionaryEntry entry in dict)
			{
				if (!first)
					builder.Append(',');
				first = false;
				serializeString(entry.Key.ToString(), builder);
				builder.Append(':');
				if (!serializeValue(entry.Value, builder))
					return false;
			}
			builder.Append('}');
		}
		else if (value is IList)
		{
			builder.Append('[');
			bool first = true;
			foreach (object item in (IList)value)
			{
				if (!first)
					builder.Append(',');
				first = false;
				if (!serializeValue(item, builder))
					return false;
			}
			builder.Append(']');
		}
		else if (value is IConvertible && value.GetType().IsPrimitive || value is decimal)
			builder.Append(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
		else
			return false;
		return true;
	}

	private static void serializeString(string s, StringBuilder builder)
	{
		builder.Append('"');
		foreach (char c in s)
		{
			switch (c)
			{
			case '"': builder.Append("\\\""); break;
			case '\\': builder.Append("\\\\"); break;
			case '\b': builder.Append("\\b"); break;
			case '\f': builder.Append("\\f"); break;
			case '\n': builder.Append("\\n"); break;
			case '\r': builder.Append("\\r"); break;
			case '\t': builder.Append("\\t"); break;
			default:
				if (c < ' ')
					builder.Append("\\u").Append(((int)c).ToString("x4"));
				else
					builder.Append(c);
				break;
			}
		}
		builder.Append('"');
	}
}
