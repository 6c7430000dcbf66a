// Stand-in for the SimpleJSON helper: reads JSON text through System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSON
	{
		/// <summary>
		/// The parsed text, or null where it is not JSON.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(aJSON))
				{
					return new JSONNode(doc.RootElement.Clone());
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}

	public class JSONNode
	{
		JsonElement mElement;

		public JSONNode(JsonElement element)
		{
			mElement = element;
		}

		public JSONNode this[string aKey]
		{
			get { return new JSONNode(mElement.GetProperty(aKey)); }
		}

		public JSONNode this[int aIndex]
		{
			get { return new JSONNode(mElement[aIndex]); }
		}

		/// <summary>
		/// Length of an array, property count of an object, 0 otherwise.
		/// </summary>
		public int Count
		{
			get
			{
				if (mElement.ValueKind == JsonValueKind.Array)
					return mElement.GetArrayLength();

				int count = 0;
				if (mElement.ValueKind == JsonValueKind.Object)
				{
					foreach (JsonProperty property in mElement.EnumerateObject())
						++count;
				}
				return count;
			}
		}

		/// <summary>
		/// A string gives its value; a number, bool or anything else its JSON text (e.g. "true").
		/// </summary>
		public override string ToString()
		{
			if (mElement.ValueKind == JsonValueKind.String)
				return mElement.GetString();
			return mElement.GetRawText();
		}

		public static implicit operator string(JSONNode d)
		{
			return (d == null) ? null : d.ToString();
		}
	}
}
