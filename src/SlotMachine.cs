/*
 * Picks a combo from cumulative percent chances and pays that combo's coins and gems. It records
 * the reward source in Global and then refreshes the HUD.
 */
using UnityEngine;

public class SlotMachine : MonoBehaviour
{
	public SlotMachineState slotMachineState;

	// Per outcome: its chance in percent, and what it pays.
	public float[] comboChances = { 50f, 30f, 15f, 5f };
	public int[] comboCoinRewards = { 100, 250, 0, 1000 };
	public int[] comboGemRewards = { 0, 0, 5, 10 };
	public int comboType;

	/// <summary>
	/// Walks a running total of the chances. With 50, 30, 15 and 5, a roll of 60 passes 50 and
	/// stops below 80, which gives combo 1. A roll of 95 or more never breaks the loop and falls
	/// through to the last combo.
	/// </summary>
	public void SetComboType(float roll)
	{
		float upper = 0f;
		for (comboType = 0; comboType < comboChances.Length - 1; comboType++)
		{
			upper += comboChances[comboType];
			if (roll < upper)
			{
				break;
			}
		}
	}

	public void DoRoll()
	{
		int coins = comboCoinRewards[comboType];
		int gems = comboGemRewards[comboType];
		GameManager.TC += coins;
		GameManager.TG += gems;
		Global.sourceType = "Free Spin";
		Global.sourceName = "Combo_" + comboType;
		Global.gcSourced = coins.ToString();
		Global.pcSourced = gems.ToString();
		Global.gcSourcedDouble = coins;
		Global.pcSourcedDouble = gems;
		slotMachineState.UpdateHUD();
	}
}
