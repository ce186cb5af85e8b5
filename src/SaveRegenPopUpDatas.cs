using System;

[Serializable]
public class SaveRegenPopUpDatas
{
	// PBManager fills and clears 24 entries, one per city slot.
	public bool[] isRegenPopUpSeen = new bool[24];
}
