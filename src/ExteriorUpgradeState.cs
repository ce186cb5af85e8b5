using UnityEngine;

public class ExteriorUpgradeState : MenuState
{
}
