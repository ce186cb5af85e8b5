using UnityEngine;

public class AchievementsState : MenuState
{
}
