public enum StarterPackSkuSet
{
	// The variant that is not escalate; it selects the Large pack cycles.
	var_large,
	var_escalate
}
