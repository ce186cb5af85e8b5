public partial class DailyQuestUIHandler
{
	public enum e_CurrentPage
	{
		QuestDetailsPopUOt
	}
}
