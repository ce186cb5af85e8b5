/*
 * Fills the attached Text from key on each enable, running Arabic through ArabicFixer; a missing
 * Text or an empty key leaves the label as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiLocalize : MonoBehaviour
{
	public string key;

	void OnEnable()
	{
		CheckLocalization();
	}

	public void CheckLocalization()
	{
		Text label = GetComponent<Text>();
		if (label == null || string.IsNullOrEmpty(key))
		{
			return;
		}
		string value = Localization.Get(key);
		label.text = Global.oldLanguageSelected == "Arabic" ? ArabicSupport.ArabicFixer.Fix(value, false, false) : value;
	}
}
