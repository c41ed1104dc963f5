// Stand-in for the PlayFab game server and its client SDK (PlayFab, PlayFab.ClientModels), which
// can't be reached here. Accounts, publisher data and statistics live in memory for this process;
// title data comes from the settings file playfab-title-data.txt beside the program (or the file
// that PLAYFAB_TITLE_DATA names). Answers arrive on the next frame, as a server's would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;
        public string GenerateErrorReport() => ErrorMessage;
    }

    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public static class PlayFabClientAPI
    {
        private class Player
        {
            public string Id;
            public bool facebookLinked;
            public readonly Dictionary<string, string> publisherData = new Dictionary<string, string>();
            public readonly Dictionary<string, int> statistics = new Dictionary<string, int>();
        }

        private static readonly Dictionary<string, Player> accounts = new Dictionary<string, Player>();
        private static Player current;

        private static void Answer<T>(Action<T> callback, T result) => Engine.NextFrame(() => callback?.Invoke(result));
        private static void Fail(Action<PlayFabError> onError, string message) => Answer(onError, new PlayFabError { ErrorMessage = message });

        private static bool LoggedIn(Action<PlayFabError> onError)
        {
            if (current == null) Fail(onError, "Must be logged in to call this method");
            return current != null;
        }

        /// <summary>The same custom id reaches the same PlayFabId; the account is made when CreateAccount.</summary>
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!accounts.TryGetValue(request.CustomId ?? "", out var player))
            {
                if (!request.CreateAccount || string.IsNullOrEmpty(request.CustomId))
                {
                    Fail(onError, "User not found");
                    return;
                }
                // Ids here count up from 1 as 16 hex digits, so the first account gets
                // 0000000000000001; PlayFab assigns its own ids, which do not follow account
                // order.
                player = accounts[request.CustomId] = new Player { Id = (accounts.Count + 1).ToString("X16") };
            }
            current = player;
            Answer(onSuccess, new LoginResult { PlayFabId = player.Id });
        }

        public static bool IsClientLoggedIn() => current != null;

        public static void ForgetAllCredentials() => current = null;

        public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            if (string.IsNullOrEmpty(request.AccessToken))
            {
                Fail(onError, "Invalid Facebook access token");
                return;
            }
            // Only an empty token fails here and ForceLink is ignored; PlayFab checks the token
            // with Facebook and refuses a Facebook account linked elsewhere unless ForceLink is
            // set.
            current.facebookLinked = true;
            Answer(onSuccess, new LinkFacebookAccountResult());
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            var path = Environment.GetEnvironmentVariable("PLAYFAB_TITLE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "playfab-title-data.txt");
            var data = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=') && !l.StartsWith("#")))
                data[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            Answer(onSuccess, new GetTitleDataResult { Data = data });
        }

        public static void UpdateUserPublisherData(UpdateUserDataRequest request, Action<UpdateUserDataResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            // Permission is ignored here; PlayFab stores records as Private unless Public is
            // asked, and gives another player only the Public ones.
            foreach (var pair in request.Data) current.publisherData[pair.Key] = pair.Value;
            Answer(onSuccess, new UpdateUserDataResult());
        }

        public static void GetUserPublisherData(GetUserDataRequest request, Action<GetUserDataResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            var player = request.PlayFabId == null ? current : accounts.Values.FirstOrDefault(p => p.Id == request.PlayFabId);
            if (player == null)
            {
                Fail(onError, "User not found: " + request.PlayFabId);
                return;
            }
            Answer(onSuccess, new GetUserDataResult { Data = player.publisherData.ToDictionary(p => p.Key, p => new UserDataRecord { Value = p.Value }) });
        }

        /// <summary>Values add up per player and statistic.</summary>
        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            // PlayFab instead applies each statistic's aggregation method, Last unless configured
            // otherwise, so repeated updates add up only in this stub.
            foreach (var update in request.Statistics)
                current.statistics[update.StatisticName] = current.statistics.GetValueOrDefault(update.StatisticName) + update.Value;
            Answer(onSuccess, new UpdatePlayerStatisticsResult());
        }

        // Highest first, Position from 0.
        private static List<PlayerLeaderboardEntry> Ranked(string statistic, Func<Player, bool> include) =>
            accounts.Values.Where(p => p.statistics.ContainsKey(statistic) && include(p))
                .OrderByDescending(p => p.statistics[statistic])
                .Select((p, i) => new PlayerLeaderboardEntry
                {
                    PlayFabId = p.Id,
                    StatValue = p.statistics[statistic],
                    Position = i,
                    DisplayName = p.publisherData.GetValueOrDefault("Name")
                }).ToList();

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            var rows = Ranked(request.StatisticName, p => true).Take(request.MaxResultsCount ?? 100).ToList();
            // NextReset is always the coming UTC midnight here; PlayFab gives one only for
            // statistics that have a reset interval.
            Answer(onSuccess, new GetLeaderboardResult { Leaderboard = rows, NextReset = DateTime.UtcNow.Date.AddDays(1) });
        }

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            var rows = Ranked(request.StatisticName, p => true);
            int count = request.MaxResultsCount ?? 10;
            int index = rows.FindIndex(r => r.PlayFabId == (request.PlayFabId ?? current.Id));
            var around = index < 0 ? new List<PlayerLeaderboardEntry>() : rows.Skip(Math.Max(0, index - (count - 1) / 2)).Take(count).ToList();
            Answer(onSuccess, new GetLeaderboardAroundPlayerResult { Leaderboard = around });
        }

        /// <summary>The player and the accounts linked to Facebook.</summary>
        public static void GetFriendLeaderboard(GetFriendLeaderboardRequest request, Action<GetFriendLeaderboardResult> onSuccess, Action<PlayFabError> onError, object customData = null)
        {
            if (!LoggedIn(onError)) return;
            // Every Facebook-linked account counts as a friend here; PlayFab lists only the
            // player's actual friends, Facebook ones only when asked to include them.
            var rows = Ranked(request.StatisticName, p => p == current || p.facebookLinked).Skip(request.StartPosition).Take(request.MaxResultsCount ?? 100).ToList();
            Answer(onSuccess, new GetFriendLeaderboardResult { Leaderboard = rows });
        }
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest { public string CustomId; public bool CreateAccount; }
    public class LoginResult { public string PlayFabId; }
    public class LinkFacebookAccountRequest { public string AccessToken; public bool ForceLink; }
    public class LinkFacebookAccountResult { }
    public class GetTitleDataRequest { }
    public class GetTitleDataResult { public Dictionary<string, string> Data; }
    public enum UserDataPermission { Public }
    public class UpdateUserDataRequest { public Dictionary<string, string> Data; public UserDataPermission Permission; }
    public class UpdateUserDataResult { }
    public class GetUserDataRequest { public string PlayFabId; }
    public class UserDataRecord { public string Value; }
    public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }
    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult { }
    public class PlayerProfileViewConstraints { public bool ShowDisplayName; }
    public class PlayerLeaderboardEntry { public string PlayFabId; public string DisplayName; public int StatValue; public int Position; }
    public class GetLeaderboardRequest { public string StatisticName; public int? MaxResultsCount; public PlayerProfileViewConstraints ProfileConstraints; }
    public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; public DateTime? NextReset; }
    public class GetLeaderboardAroundPlayerRequest { public string StatisticName; public string PlayFabId; public int? MaxResultsCount; }
    public class GetLeaderboardAroundPlayerResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public class GetFriendLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; }
    public class GetFriendLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
}
