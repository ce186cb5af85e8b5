/*
 * Applies the selected language to the open scene's UI. OnLocalize copies
 * Global.oldLanguageSelected into Localization, makes every UiLocalize in the scene refresh
 * itself, and then moves the side icons to the correct side for Arabic. The remaining methods show
 * the tab for a language index and move a highlight onto that tab's position. A static instance,
 * found on first use, lets other code reach this component.
 */
using UnityEngine;

public class ScriptLocalize : MonoBehaviour
{
	// One object per Languages value, in the enum's order.
	public GameObject[] languageTabs;
	public Transform[] languageTabPositions;
	public Transform languageTabHighlight;
	// Icons that sit beside a label: on its left for left-to-right languages, on its right for Arabic.
	public Transform[] imagesBesideLabels;

	private static ScriptLocalize _info;

	public static ScriptLocalize info
	{
		get
		{
			if (_info == null)
			{
				_info = FindObjectOfType<ScriptLocalize>();
			}
			return _info;
		}
	}

	void Awake()
	{
		if (_info == null)
		{
			_info = this;
		}
	}

	public void OnLocalize()
	{
		Localization.language = Global.oldLanguageSelected;
		UiLocalize[] labels = FindObjectsOfType<UiLocalize>();
		for (int i = 0; i < labels.Length; i++)
		{
			labels[i].CheckLocalization();
		}
		CorrectImagePositions();
	}

	public void CorrectImagePositions()
	{
		bool rightToLeft = Global.oldLanguageSelected == "Arabic";
		for (int i = 0; i < imagesBesideLabels.Length; i++)
		{
			Vector3 position = imagesBesideLabels[i].localPosition;
			// Takes the absolute x so the result does not depend on the side the icon is on now.
			// For example, x = -12 gives 12 for Arabic and -12 otherwise, and x = 12 gives the
			// same results.
			float x = position.x < 0f ? -position.x : position.x;
			imagesBesideLabels[i].localPosition = new Vector3(rightToLeft ? x : -x, position.y, position.z);
		}
	}

	public void EnableCurrentLanguageTab(int languageIndex)
	{
		for (int i = 0; i < languageTabs.Length; i++)
		{
			languageTabs[i].SetActive(i == languageIndex);
		}
	}

	public void EnableCurrentLanguageTabPosition(int languageIndex)
	{
		languageTabHighlight.position = languageTabPositions[languageIndex].position;
	}
}
