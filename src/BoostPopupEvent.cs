/*
 * Connects the booster popup to BoostUIHandler while this object is active and swaps which HUD is
 * visible. On enable it adds the combo-buy listener, refreshes the booster UI, hides the in-game
 * HUD and shows the menu HUD. On disable it reverses those HUD states, turns the SFX sources back
 * on, hides the info text and clears the listeners on both buy buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BoostPopupEvent : MonoBehaviour
{

    static UnityAction awg;

    void OnEnable()
    {
        // This listener is added on every enable. The RemoveAllListeners call in OnDisable stops
        // repeated enables from piling up duplicate purchase handlers.
        BoostUIHandler.instance.BoostCBuyButton.onClick.AddListener(delegate
        {
            BoostUIHandler.instance.BuyComboTimeBooster();
        });

        BoostUIHandler.instance.UpdateBoostUI();

        if (InGameState.instance != null)
        {
            InGameState.instance.inGameHUD.transform.parent.gameObject.SetActive(false);
            InGameState.instance.inGameHUD.SetActive(false);
        }
        if (CitySelectionState.instance != null)
        {
            CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(true);
            CitySelectionState.instance.menuHUD.SetActive(true);
        }
    }

    void OnDisable()
    {
        // Undoes the SFX muting done by EnableBoostPopUp, under the same isSfxOn and non-empty
        // checks.
        if (Global.isSfxOn && SoundManager.instance.GetSFXAudioSources().Length != 0)
        {
            for (int i = 0; i < SoundManager.instance.GetSFXAudioSources().Length; i++)
            {
                SoundManager.instance.GetSFXAudioSources()[i].enabled = true;
            }
        }
        BoostUIHandler.instance.BoostInfoText.SetActive(false);
        BoostUIHandler.instance.BoostCBuyButton.onClick.RemoveAllListeners();
        BoostUIHandler.instance.BoostOBuyButton.onClick.RemoveAllListeners();

        if (InGameState.instance != null)
        {
            InGameState.instance.inGameHUD.transform.parent.gameObject.SetActive(true);
            InGameState.instance.inGameHUD.SetActive(true);
        }
        if (CitySelectionState.instance != null)
        {
            CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(false);
            CitySelectionState.instance.menuHUD.SetActive(false);
        }
    }
}
