/// <summary>
/// Two animation kinds, numbered 0 and 1 in the order declared.
/// </summary>
public enum AnimationType
{
	ScaleAnimation,
	EnableDisableAnimation
}
