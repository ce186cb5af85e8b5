using UnityEngine;

public class LevelResultState : MenuState
{
}
