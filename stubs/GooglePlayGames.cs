// Stand-in for Google Play Games sign-in and leaderboards: a local player signs in, and each score
// reported is logged and kept with its leaderboard id.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser
    {
        public bool authenticated { get; private set; }
        public string userName { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            userName = "Local player";
            Debug.Log("Play Games: signed in as " + userName);
            callback(true);
        }
    }

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public PlayGamesLocalUser localUser { get; } = new PlayGamesLocalUser();
        public List<(string board, long score)> reported = new List<(string, long)>();

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated) reported.Add((board, score));
            Debug.Log("Play Games: score " + score + " to " + board + (localUser.authenticated ? "" : " refused: not signed in"));
            callback(localUser.authenticated);
        }
    }
}
