// Stand-in for DOTween, DG.Tweening (not served by any registry here): src/ only imports the namespace
// (CitySelectionState.4, CustomerHandler, DailyQuest, TacoKitchenManager) and starts no tween, so only the namespace is given.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
