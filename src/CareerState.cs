using UnityEngine;

public class CareerState : MenuState
{
}
