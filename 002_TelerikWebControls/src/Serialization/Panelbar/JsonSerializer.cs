using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Telerik.WebControls.Serialization.Panelbar
{
	/// <summary>
	/// Writes the settings that the browser script reads, and reads back what the script posts.
	/// </summary>
	internal class JsonSerializer
	{
		/// <summary>
		/// Writes the properties that carry ClientSerializableAttribute as a JSON object, under
		/// their PropertyName when one is set. A value equal to the property's DefaultValue is left
		/// out unless the attribute asks for it with RenderDefault.
		/// </summary>
		public static string Serialize(object instance)
		{
			StringBuilder json = new StringBuilder("{");
			foreach (PropertyInfo property in instance.GetType().GetProperties())
			{
				ClientSerializableAttribute attribute = (ClientSerializableAttribute)Attribute.GetCustomAttribute(property, typeof(ClientSerializableAttribute));
				if (attribute == null)
				{
					continue;
				}
				object value = property.GetValue(instance, null);
				DefaultValueAttribute defaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
				if (!attribute.RenderDefault && defaultValue != null && Object.Equals(value, defaultValue.Value))
				{
					continue;
				}
				if (json.Length > 1)
				{
					json.Append(',');
				}
				json.Append(Quote(attribute.PropertyName.Length > 0 ? attribute.PropertyName : property.Name));
				json.Append(':');
				json.Append(SerializeValue(value));
			}
			return json.Append('}').ToString();
		}

		private static string SerializeValue(object value)
		{
			if (value == null)
			{
				return "null";
			}
			if (value is bool)
			{
				return (bool)value ? "true" : "false";
			}
			if (value is string || value is Enum)
			{
				return Quote(value.ToString());
			}
			if (value is IConvertible)
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return Serialize(value);
		}

		private static string Quote(string text)
		{
			return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		/// <summary>
		/// Reads a JSON array of whole numbers, such as "[0,3]"; anything else raises
		/// JsonException.
		/// </summary>
		public static int[] DeserializeIntegers(string json)
		{
			string text = json == null ? String.Empty : json.Trim();
			if (!text.StartsWith("[") || !text.EndsWith("]"))
			{
				throw new JsonException("Expected a JSON array: " + json);
			}
			text = text.Substring(1, text.Length - 2).Trim();
			string[] values = text.Length == 0 ? new string[0] : text.Split(',');
			int[] result = new int[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				if (!Int32.TryParse(values[i].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out result[i]))
				{
					throw new JsonException("Expected a whole number: " + values[i]);
				}
			}
			return result;
		}
	}
}
