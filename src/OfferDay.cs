/*
 * Serializable record pairing a day string with its PayerType entries.
 */
using System;

[Serializable]
public class OfferDay
{
    public string day;
    public PayerType[] payerType;
}
