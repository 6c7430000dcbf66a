// Stand-in for the MiniJSON helper: writes objects as JSON text through System.Text.Json.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

public class MiniJSON
{
	/// <summary>
	/// Dictionaries become objects (keys as text), arrays and lists (byte[] too) arrays, and strings,
	/// numbers, bools and null themselves.
	/// </summary>
	public static string jsonEncode(object json)
	{
		MemoryStream stream = new MemoryStream();
		using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
		{
			WriteValue(writer, json);
		}
		return Encoding.UTF8.GetString(stream.ToArray());
	}

	static void WriteValue(Utf8JsonWriter writer, object value)
	{
		if (value == null)
			writer.WriteNullValue();
		else if (value is string)
			writer.WriteStringValue((string)value);
		else if (value is bool)
			writer.WriteBooleanValue((bool)value);
		else if (value is IDictionary)
		{
			writer.WriteStartObject();
			foreach (DictionaryEntry entry in (IDictionary)value)
			{
				writer.WritePropertyName(entry.Key.ToString());
				WriteValue(writer, entry.Value);
			}
			writer.WriteEndObject();
		}
		else if (value is IList)
		{
			writer.WriteStartArray();
			foreach (object item in (IList)value)
				WriteValue(writer, item);
			writer.WriteEndArray();
		}
		else if (value is float)
			writer.WriteNumberValue((float)value);
		else if (value is double)
			writer.WriteNumberValue((double)value);
		else
			writer.WriteNumberValue(Convert.ToInt64(value));
	}
}
