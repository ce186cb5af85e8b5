/*
 * Serializable pair of a session's start time and length, both stored as strings.
 */
using System;

[Serializable]
public class SessionData
{
	public string sessionStartTime;
	public string sessionLength;
}
