// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service that can't be had here. It
// signs in one local test user whose id and name are the settings FB_USER_ID and FB_USER_NAME
// (environment variables, with plain defaults), and answers the two graph queries the game makes:
// the user's name and a blank 128x128 picture. No network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    public interface ILoginResult : IResult { }

    internal class Result : IGraphResult, ILoginResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
        public Texture2D Texture { get; set; }
    }

    public class AccessToken
    {
        public string UserId { get; private set; }
        public string TokenString { get; private set; }
        public static AccessToken CurrentAccessToken { get; internal set; }

        internal AccessToken(string userId, string tokenString) { UserId = userId; TokenString = tokenString; }
    }

    public static class FB
    {
        private static string Setting(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;
        public static string ClientToken => "";

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() => Debug.Log("FB: uygulama etkinleştirildi");

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = new AccessToken(Setting("FB_USER_ID", "100001"), "local-access-token");
            callback(new Result());
        }

        public static void LogOut() => AccessToken.CurrentAccessToken = null;

        /// <summary>"/me?fields=name" answers the user's name under "name"; a ".../picture..." query
        /// answers a blank 128x128 texture named after the user whose picture it is.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            var result = new Result();
            if (query.StartsWith("/me?fields=name"))
            {
                result.ResultDictionary["name"] = Setting("FB_USER_NAME", "Deneme Kullanıcı");
            }
            else if (query.Contains("/picture"))
            {
                var user = query.Split('/')[1];
                result.Texture = new Texture2D(128, 128) { name = "fb_" + (user == "me" ? AccessToken.CurrentAccessToken?.UserId : user) };
            }
            else
            {
                result.Error = "Unsupported query: " + query;
            }
            callback(result);
        }
    }
}
