/*
 * Lazily created singleton that records named user properties as invariant-culture strings in a
 * private dictionary, logging each new or changed value. Each public setter maps one game stat to
 * a fixed property key and goes through SetProperty. The static propertiesData is separate, and
 * none of the setters touch it.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace TopicsAndProperties
{
	// Keeps the player's user properties for audience targeting; each change is printed.
	// propertiesData is the copy that PBManager saves to and loads from the cloud.
	public class PropertiesManager
	{
		public static PropertiesData propertiesData = new PropertiesData();

		private static PropertiesManager instance;
		private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

		/// <summary>
		/// Created on the first call; nothing resets instance, so the dictionary lasts for the
		/// whole process.
		/// </summary>
		public static PropertiesManager GetInstance()
		{
			if (instance == null)
			{
				instance = new PropertiesManager();
			}
			return instance;
		}

		private void SetProperty(string name, object value)
		{
			// Invariant culture gives the same text on every device locale: 4.99f becomes "4.99",
			// never "4,99", and true becomes "True".
			string text = System.Convert.ToString(value, CultureInfo.InvariantCulture);
			string old;
			// A value whose text matches the stored one is ignored, so repeat calls neither update
			// nor log; e.g. calling SetChallengeModeActive(true) twice logs once.
			if (properties.TryGetValue(name, out old) && old == text)
			{
				return;
			}
			properties[name] = text;
			Debug.Log("[UserProperty] " + name + " = " + text);
		}

		public void SetChallengeModeActive(bool active)
		{
			SetProperty("challenge_mode_active", active);
		}

		public void SetChallengeModeClearance(int levelsCleared)
		{
			SetProperty("challenge_mode_clearance", levelsCleared);
		}

		public void SetLastActiveDate(string date)
		{
			SetProperty("last_active_date", date);
		}

		public void SetLastPartyClaimTime(string time)
		{
			SetProperty("last_party_claim_time", time);
		}

		public void SetLastPartyStartTime(string time)
		{
			SetProperty("last_party_start_time", time);
		}

		public void SetLastPurchaseTime(string time)
		{
			SetProperty("last_purchase_time", time);
		}

		public void SetPlayerFirstLaunchDate(string date)
		{
			SetProperty("player_first_launch_date", date);
		}

		public void SetPlayerMaxAge(int days)
		{
			SetProperty("player_max_age", days);
		}

		public void SetPlayerSessionFrequency(float sessionsPerDay)
		{
			// Floats are compared by their text, so 1.5f after 1.5f counts as unchanged while
			// 1.50001f logs again.
			SetProperty("player_session_frequency", sessionsPerDay);
		}

		public void SetPlayerTotalChallengesBoughtIn(int count)
		{
			SetProperty("player_total_challenges_bought_in", count);
		}

		public void SetPlayerTotalChallengesCleared(int count)
		{
			SetProperty("player_total_challenges_cleared", count);
		}

		public void SetPlayerTotalConversions(int count)
		{
			SetProperty("player_total_conversions", count);
		}

		public void SetPlayerTotalLocationsOpened(int count)
		{
			SetProperty("player_total_locations_opened", count);
		}

		public void SetPlayerTotalPartiesStarted(int count)
		{
			SetProperty("player_total_parties_started", count);
		}

		public void SetPlayerTotalRevenue(float usd)
		{
			SetProperty("player_total_revenue", usd);
		}

		public void SetPlayerTotalSessions(int count)
		{
			SetProperty("player_total_sessions", count);
		}

		public void SetStatPartyActive(bool active)
		{
			SetProperty("stat_party_active", active);
		}

		public void SetStatPastaLevel(int level)
		{
			SetProperty("stat_pasta_level", level);
		}

		public void SetTotalAdsViewed(int count)
		{
			SetProperty("total_ads_viewed", count);
		}

		public void SetTotalOffersCompleted(int count)
		{
			SetProperty("total_offers_completed", count);
		}
	}
}
