/*
 * A serializable type with no fields; an instance serializes as empty.
 */
using System;

[Serializable]
public class NewChallengeCities
{
}
