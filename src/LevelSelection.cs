using UnityEngine;

public class LevelSelection : MenuState
{
}
