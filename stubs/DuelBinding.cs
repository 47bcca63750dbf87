// Stand-in for the Duel plug-in's score binding (a leaderboard service), not the plug-in: it keeps
// the last score reported to each board and prints it when it changes.
using System.Collections.Generic;
using UnityEngine;

public static class DuelBinding
{
	public static readonly Dictionary<string, ulong> lastScores = new Dictionary<string, ulong>();

	public static void DuelReportScore(ulong score, string board)
	{
		if (lastScores.TryGetValue(board, out var last) && last == score) return;
		lastScores[board] = score;
		MonoBehaviour.print("Duel " + board + ": " + score);
	}
}
