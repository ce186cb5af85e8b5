using UnityEngine;

public class UpgradeMenuState : MenuState
{
}
