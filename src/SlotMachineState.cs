using UnityEngine;

public class SlotMachineState : MenuState
{
}
