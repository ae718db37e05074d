// Stand-in for sign-in and leaderboards behind the engine's Social API: a local user who signs in
// only while the network is reachable, and boards kept in memory with the best score per board id.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get { return GameCenterPlatform.user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = localUser.authenticated;
            if (ok && (!GameCenterPlatform.boards.TryGetValue(board, out long best) || score > best))
            {
                GameCenterPlatform.boards[board] = score;
            }
            callback(ok);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[boards] " + string.Join(", ", GameCenterPlatform.boards));
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            bool ok = Application.internetReachability != NetworkReachability.NotReachable;
            authenticated = authenticated || ok;
            callback(ok);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    // The platform behind Social here: the local user and the boards, in memory.
    public static class GameCenterPlatform
    {
        public static readonly Dictionary<string, long> boards = new Dictionary<string, long>();
        internal static LocalUser user = new LocalUser();

        internal static void Reset()
        {
            boards.Clear();
            user = new LocalUser();
        }
    }
}
