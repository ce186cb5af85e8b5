/// <summary>
/// Player spend category: no spending, paying, or paying after converting from an offer.
/// </summary>
public enum TypeOfPayer
{
	NonPayer,
	Payer,
	OfferConvertedPayer
}
