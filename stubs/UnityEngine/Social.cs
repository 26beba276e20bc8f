// Stand-in for the sign-in and leaderboard service behind the engine's Social API (Game Center or
// Google Play): the local player is signed in at once, reported scores are kept in memory for each
// board, and the leaderboard screen is printed, highest score first.
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILeaderboard
    {
        string id { get; set; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class Board : ILeaderboard
        {
            public string id { get; set; }
        }

        public class LocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public static LocalUser localUser { get; } = new LocalUser();

        public static ILeaderboard CreateLeaderboard() => new Board();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.ContainsKey(board))
                scores[board] = new List<long>();
            scores[board].Add(score);
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var board in scores)
                Console.WriteLine("leaderboard " + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s)));
        }
    }
}
