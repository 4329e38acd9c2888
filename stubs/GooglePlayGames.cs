// Stands in for the Play Games plugin, a sign-in and leaderboard service that can't be had here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;
		static List<long> scores = new();
		bool authenticated;

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config) {
		}

		public static void Activate() {
			Social.Active = new PlayGamesPlatform();
		}

		/// <summary>
		/// Succeeds at once with no sign-in, whereas the real plugin signs the player in and can
		/// fail.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (authenticated) {
				scores.Add(score);
			}
			callback(authenticated);
		}

		public void ShowAchievementsUI() {
			Debug.Log("Achievements: none");
		}

		public void ShowLeaderboardUI() {
			Debug.Log("Leaderboard: " + string.Join(", ", scores));
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build() {
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
