using UnityEngine;

public class StoreMenuState : MenuState
{
}
