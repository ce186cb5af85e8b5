/*
 * Empty serializable class; it declares no fields and so carries no data.
 */
using System;

[Serializable]
public class ScaleCustomers
{
}
