// Stand-in for the OpenFeint game service's Android facade (a stand-in service and sign-in): Init
// initialises and logs the player in; scores are kept per leaderboard and returned best first as a Java-like
// list; achievements unlock, report whether they are unlocked and are listed; the dashboard calls and
// in-game notifications are logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OpenFeintFacade {
	// What the Java side returns: a list with size() and get(i) whose entries are read by field name.
	public class JavaList {
		readonly object[] items;

		internal JavaList(IEnumerable<object> entries) {
			items = entries.ToArray();
		}

		public int size() {
			return items.Length;
		}

		public object get(int index) {
			return items[index];
		}
	}

	public class User {
		public string name;
	}

	public class Score {
		public long score;
		public User user;
	}

	public class Achievement {
		public string id;
		public bool isUnlocked;
	}

	// The service's state lives with the service for the process, not with one facade object.
	static bool initialized, loggedIn;
	static Dictionary<string, List<Score>> leaderboards = new Dictionary<string, List<Score>>();
	static Dictionary<string, bool> achievements = new Dictionary<string, bool>();
	readonly User player = new User { name = "Player" };

	public void Init(string appName, string key, string secret, string id, int flags) {
		initialized = true;
		loggedIn = true;
		Debug.Log("OpenFeint: " + appName + " initialised, " + player.name + " logged in");
	}

	public bool isInitialized() {
		return initialized;
	}

	public bool isUserLoggedIn() {
		return loggedIn;
	}

	public void SubmitScore(string leaderboardId, int score) {
		if (!leaderboards.ContainsKey(leaderboardId)) {
			leaderboards[leaderboardId] = new List<Score>();
		}
		leaderboards[leaderboardId].Add(new Score { score = score, user = player });
		Debug.Log("OpenFeint: score " + score + " submitted");
	}

	public AndroidJavaObject GetHighScoresFromLeaderBoardId(string leaderboardId) {
		List<Score> scores;
		leaderboards.TryGetValue(leaderboardId, out scores);
		return new AndroidJavaObject(new JavaList((scores ?? new List<Score>()).OrderByDescending(s => s.score)));
	}

	public void UnlockAchievement(int achievement) {
		achievements["" + achievement] = true;
		Debug.Log("OpenFeint: achievement " + achievement + " unlocked");
	}

	public bool IsAchievementUnlocked(string achievementId) {
		bool unlocked;
		achievements.TryGetValue(achievementId, out unlocked);
		achievements[achievementId] = unlocked;
		return unlocked;
	}

	public AndroidJavaObject GetAchievements() {
		return new AndroidJavaObject(new JavaList(achievements.Select(a => new Achievement { id = a.Key, isUnlocked = a.Value })));
	}

	public void OpenDashboard() {
		Debug.Log("OpenFeint: dashboard");
	}

	public void LaunchDashboardWithLeaderboardID(string leaderboardId) {
		Debug.Log("OpenFeint: dashboard with leaderboard " + leaderboardId);
	}

	public void LaunchLeaderboards() {
		Debug.Log("OpenFeint: leaderboards");
	}

	public void LaunchAchievements() {
		Debug.Log("OpenFeint: achievements");
	}

	public void InGameNotification(string message, string imageName) {
		Debug.Log("OpenFeint notification: " + message);
	}
}
