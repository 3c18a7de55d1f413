// Stand-in for the OpenFeint social-gaming service, which is gone and whose dashboard cannot be
// had: opening the dashboard on a leaderboard prints which one it shows and keeps it for the host.
using System;

namespace OpenFeint
{
	public static class Dashboard
	{
		public static string shownLeaderboard;

		public static void ShowLeaderboard(string leaderboardId)
		{
			shownLeaderboard = leaderboardId;
			Console.WriteLine("[OpenFeint] dashboard opened on leaderboard " + leaderboardId);
		}
	}
}
