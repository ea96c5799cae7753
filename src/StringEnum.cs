using System;
using System.Reflection;

namespace StringEnums
{
	/// <summary>
	/// The string an enum value stands for: a resource path, a scene name or a tag.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class StringValueAttribute : Attribute
	{
		public readonly string value;

		public StringValueAttribute(string value)
		{
			this.value = value;
		}
	}
}

public static class StringEnum
{
	/// <summary>
	/// A value without a StringValue gives null.
	/// </summary>
	public static string GetStringValue(this Enum value)
	{
		FieldInfo field = value.GetType().GetField(value.ToString());
		StringEnums.StringValueAttribute attribute = field == null ? null : field.GetCustomAttribute<StringEnums.StringValueAttribute>();
		return attribute == null ? null : attribute.value;
	}
}
