/*
 * Persists the player's total USD spent on in-app purchases in PlayerPrefs. Each write also sorts
 * the player into one of five spend tiers, subscribing to that tier's topic and unsubscribing from
 * the other four. One instance survives scene loads, and GetInstance creates it on demand when
 * none exists.
 */
using UnityEngine;

public class Monetization : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key under which the running USD total is stored.
    /// </summary>
    string TotalUsdSpentOnIap_PP = "TotalUsdSpentOnIap";
    float _totalUsdSpentOnIap;
    /// <summary>
    /// The getter reads PlayerPrefs each time and defaults to 0. monetizationState changes only
    /// when this setter runs, not when the value is read.
    /// </summary>
    public float TotalUsdSpentOnIap
    {
        get
        {
            return PlayerPrefs.GetFloat(TotalUsdSpentOnIap_PP, 0);
        }

        set
        {
            PlayerPrefs.SetFloat(TotalUsdSpentOnIap_PP, value);

            // Thresholds are strict: exactly 500 falls to SuperWhale and 500.01 is SuperEpicWhale.
            // For example, 120 gives Whale, and 30 or less, including negatives, gives Minnow.
            if (value > 500)
            {
                monetizationState = PlayerMonetizationState.SuperEpicWhale;
                TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("monet_seg_superepicwhale");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "monet_seg_dolphin", "monet_seg_minnow", "monet_seg_superwhale", "monet_seg_whale" });
            }
            else if (value > 250)
            {
                monetizationState = PlayerMonetizationState.SuperWhale;
                TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("monet_seg_superwhale");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "monet_seg_dolphin", "monet_seg_minnow", "monet_seg_superepicwhale", "monet_seg_whale" });
            }
            else if (value > 100)
            {
                monetizationState = PlayerMonetizationState.Whale;
                TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("monet_seg_whale");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "monet_seg_dolphin", "monet_seg_minnow", "monet_seg_superwhale", "monet_seg_superepicwhale" });
            }
            else if (value > 30)
            {
                monetizationState = PlayerMonetizationState.Dolphin;
                TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("monet_seg_dolphin");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "monet_seg_superepicwhale", "monet_seg_minnow", "monet_seg_superwhale", "monet_seg_whale" });
            }
            else
            {
                monetizationState = PlayerMonetizationState.Minnow;
                TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("monet_seg_minnow");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "monet_seg_dolphin", "monet_seg_superepicwhale", "monet_seg_superwhale", "monet_seg_whale" });
            }

        }
    }

    public PlayerMonetizationState monetizationState;
    private static Monetization Instance;

    /// <summary>
    /// Lazily creates a host GameObject when no instance exists. Adding the component runs its
    /// Awake, which sets Instance before this assignment does.
    /// </summary>
    public static Monetization GetInstance()
    {
        if (Instance == null)
        {
            Instance = new GameObject("Monetization").AddComponent<Monetization>();
        }

        return Instance;
    }

    /// <summary>
    /// The first instance claims Instance and is kept across scene loads, while any later copy
    /// destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        DontDestroyOnLoad(gameObject);

        if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
}
