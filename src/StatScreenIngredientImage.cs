/*
 * Empty serializable class with no fields; it carries no data.
 */
using System;

[Serializable]
public class StatScreenIngredientImage
{
}
