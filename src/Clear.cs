/*
 * Serializable holder for a single Achievement string.
 */
using System;

[Serializable]
public class Clear
{
	public string Achievement;
}
