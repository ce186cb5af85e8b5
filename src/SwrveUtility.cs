/*
 * Parses an enum member name; an unknown name makes Enum.Parse throw ArgumentException.
 */
using System;

public static class SwrveUtility
{
	public static T ToEnum<T>(string value, bool ignoreCase) where T : struct
	{
		return (T)Enum.Parse(typeof(T), value, ignoreCase);
	}
}
