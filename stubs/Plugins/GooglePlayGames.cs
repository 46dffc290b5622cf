// Stand-in for the Google Play Games plug-in, a sign-in and leaderboard service: sign-in always
// succeeds, the best score of each board is kept in memory, and a board is shown through Debug.Log.
// Below it, the bare types that AdvancedShooterKit.cs declares against.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static readonly PlayGamesPlatform s_Instance = new PlayGamesPlatform();
        private readonly PlayGamesLocalUser m_LocalUser = new PlayGamesLocalUser();
        private readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();

        /// <summary>Makes Play Games the platform behind Social.</summary>
        public static void Activate() { Social.Active = s_Instance; }

        public ILocalUser localUser { get { return m_LocalUser; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!m_Scores.TryGetValue(board, out best) || score > best) m_Scores[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboards " + string.Join(", ", m_Scores)); }

        public void ShowLeaderboardUI(string board)
        {
            long best;
            m_Scores.TryGetValue(board, out best);
            Debug.Log("Play Games: leaderboard " + board + ", best score " + best);
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback) { callback(true); }

        public class PlayerStats { }
    }

    public class TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { Success }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
    public class PlayerStats { }
}
