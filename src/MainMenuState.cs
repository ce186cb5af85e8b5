using UnityEngine;

public class MainMenuState : MenuState
{
}
