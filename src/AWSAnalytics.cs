/*
 * Sets up Amazon Mobile Analytics with Cognito credentials when
 * AnalyticsManager.enableAmazonAnalytics is on, and records CustomEvent objects through the
 * resulting MobileAnalyticsManager. The static instance property returns the first registered
 * component, or finds one in the scene, and that component survives scene loads. Start builds the
 * credentials and the manager, then raises isAmazonInitialized. Focus changes pause and resume the
 * analytics session once a manager exists. SendAmazonEvent depends on Start having created
 * analyticsManager first.
 */
using UnityEngine;
using System.Collections.Generic;
using Amazon;
using Amazon.CognitoIdentity;
using Amazon.MobileAnalytics;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using Amazon.Runtime;
using System;
using UnityEngine.UI;

public class AWSAnalytics : MonoBehaviour
{
    public string IdentityPoolId;
    /// <summary>
    /// Region fields hold endpoint system names, so they can be edited in the inspector and are
    /// resolved only when read.
    /// </summary>
    public string CognitoIdentityRegion = RegionEndpoint.USEast1.SystemName; 
    public string AnalyticsRegion = RegionEndpoint.USEast1.SystemName;
    public string appId;
    /// <summary>
    /// Becomes true only after both the credentials and the manager are created without an
    /// exception; it stays false when analytics is disabled or setup throws.
    /// </summary>
    public static bool isAmazonInitialized;
    /// <summary>
    /// Resolves the string on every read, so the value in place when Start runs is the one used for
    /// the credentials.
    /// </summary>
    private RegionEndpoint _CognitoIdentityRegion
    {
        get { return RegionEndpoint.GetBySystemName(CognitoIdentityRegion); }
    }

    private RegionEndpoint _AnalyticsRegion
    {
        get { return RegionEndpoint.GetBySystemName(AnalyticsRegion); }
    }

    public MobileAnalyticsManager analyticsManager;
    private CognitoAWSCredentials _credentials;
    private CustomEvent customEvent;

    private static AWSAnalytics _instance;

    public static AWSAnalytics instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<AWSAnalytics>();
            return _instance;
        }
    }

    void Awake()
    {
        // Only the first instance is stored and kept across scene loads, so the instance property
        // keeps pointing at it even if another copy loads later.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
    }

    void Start()
    {
        try
        {
            if (AnalyticsManager.enableAmazonAnalytics)
            {
                // Initialize the Amazon Cognito credentials provider
                UnityInitializer.AttachToGameObject(this.gameObject);
                // Picks UnityWebRequest as the SDK transport before the credentials and the
                // manager are built.
                AWSConfigs.HttpClient = AWSConfigs.HttpClientOption.UnityWebRequest;

                _credentials = new CognitoAWSCredentials(IdentityPoolId, _CognitoIdentityRegion);
                analyticsManager = MobileAnalyticsManager.GetOrCreateInstance(appId, _credentials, _AnalyticsRegion);

                isAmazonInitialized = true;
            }
        }
        catch (Exception e)
        {
            Debug.Log("AWS Exception:  " + e.Message);
        }
    }

    void OnApplicationFocus(bool focus)
    {
        // Skips session handling when analytics is disabled or Start failed, because no manager
        // exists in either case.
        if (analyticsManager == null) return;

        if (focus)
        {
            analyticsManager.ResumeSession();
        }
        else
        {
            analyticsManager.PauseSession();
        }
    }

    public void SendAmazonEvent(CustomEvent eventName)
    {
        analyticsManager.RecordEvent(eventName);
    }

    private void PrintDictWithAttributesAndMatrices(CustomEvent eventName)
    {
        var dictA = eventName.AllAttributes as Dictionary<string, string>;
        if (dictA.Count > 0)
        {
            foreach (KeyValuePair<string, string> kv in dictA)
            {
            }
        }
        var dictM = eventName.AllMetrics as Dictionary<string, double>;
        if (dictM.Count > 0)
        {
            foreach (KeyValuePair<string, double> kv in dictM)
            {
            }
        }
    }

    private void DeleteDictWithAttributesAndMatrices(CustomEvent eventName)
    {
        var dictA = eventName.AllAttributes as Dictionary<string, string>;
        if (dictA.Count > 0)
        {
            foreach (KeyValuePair<string, string> kv in dictA)
            {
                eventName.AllAttributes.Remove(kv.Key);
            }
        }
        var dictM = eventName.AllMetrics as Dictionary<string, double>;
        if (dictM.Count > 0)
        {
            foreach (KeyValuePair<string, double> kv in dictM)
            {
                eventName.AllMetrics.Remove(kv.Key);
            }
        }
        PrintDictWithAttributesAndMatrices(eventName);
    }
}
