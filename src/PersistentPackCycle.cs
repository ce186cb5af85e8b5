/// <summary>
/// Twelve pack days, three per pack kind and cycle, numbered 0 to 11 in this order.
/// </summary>
public enum PersistentPackCycle
{
	EscalateCycle1Day1,
	EscalateCycle1Day2,
	EscalateCycle1Day3,
	LargeCycle1Day1,
	LargeCycle1Day2,
	LargeCycle1Day3,
	EscalateCycle2Day1,
	EscalateCycle2Day2,
	EscalateCycle2Day3,
	LargeCycle2Day1,
	LargeCycle2Day2,
	LargeCycle2Day3
}
