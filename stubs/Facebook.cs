/*
 * Stand-in for the Facebook SDK for Unity (namespace Facebook.Unity), a sign-in and sharing
 * service that is not rebuilt here. Only what FBscript calls: each call prints what it was asked
 * to do and answers at once, a login always succeeds, and a share or invite answers with a raw
 * result that holds what was sent.
 */
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST
    }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IGraphResult : IResult
    {
        object Texture { get; }
    }

    class Result : IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public object Texture { get; set; }
    }

    public static class FB
    {
        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            Console.WriteLine("facebook: init");
            onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<IResult> callback)
        {
            Console.WriteLine("facebook: login asking for " + string.Join(", ", permissions));
            IsLoggedIn = true;
            callback(new Result { RawResult = "logged in" });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            Console.WriteLine("facebook: " + method + " " + query);
            callback(new Result { RawResult = query });
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, FacebookDelegate<IResult> callback = null)
        {
            string sent = contentURL + " \"" + contentTitle + "\" \"" + contentDescription + "\"";
            Console.WriteLine("facebook: share " + sent);
            callback?.Invoke(new Result { RawResult = sent });
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IResult> callback)
            {
                string sent = appLinkUrl + " " + previewImageUrl;
                Console.WriteLine("facebook: invite " + sent);
                callback(new Result { RawResult = sent });
            }
        }
    }
}
