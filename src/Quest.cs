/*
 * A serializable type with no fields, so it stores nothing.
 */
using System;

[Serializable]
public class Quest
{
}
