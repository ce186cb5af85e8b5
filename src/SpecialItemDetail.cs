/*
 * Empty serializable class with no fields, so it stores nothing.
 */
using System;

[Serializable]
public class SpecialItemDetail
{
}
