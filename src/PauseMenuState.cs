using UnityEngine;

public class PauseMenuState : MenuState
{
}
