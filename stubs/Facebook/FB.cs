// Stand-in for the Facebook SDK for Unity (Facebook.Unity) and its Facebook.MiniJSON. Facebook is
// a sign-in service that can't be had here: this logs in the user of facebook.json (beside it) and
// answers the Graph paths the game asks for from that file. The session and the kept score live in
// a file in Application.persistentDataPath. Callbacks run on a later frame, as the SDK's do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>Objects as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;,
        /// whole numbers as long.</summary>
        public static object Deserialize(string json)
        {
            using (var doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
        }

        static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Read(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Read).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult { }
    public interface IGraphResult : IResult { }
    public interface IAppRequestResult : IResult { }

    class Result : ILoginResult, IGraphResult, IAppRequestResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        static string Session { get { return Path.Combine(Application.persistentDataPath, "facebook-session.txt"); } }

        public static bool IsLoggedIn { get { return File.Exists(Session); } }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            // onHideUnity and authResponse are ignored.
            IsInitialized = true;
            if (onInitComplete != null) Engine.Post(() => onInitComplete());
        }

        /// <summary>
        /// Permissions are ignored and no sign-in dialog appears: the call always succeeds and
        /// writes the session file, whereas the Facebook SDK asks the user and can report an error
        /// or a cancel.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            if (!IsLoggedIn) File.WriteAllText(Session, "0");
            Engine.Post(() => callback(new Result()));
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            // No network call is made: the answer comes from facebook.json, and a POST to
            // me/scores writes the score into the session file.
            var result = Answer(query, method, formData);
            Engine.Post(() => callback(result));
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            // Nothing is sent and no dialog opens; the result is empty, with no request id, unlike
            // the SDK, which shows the request dialog.
            var ids = to.ToList();
            Engine.Print("AppRequest \"" + message + "\" to " + ids.Count + ": " + string.Join(", ", ids));
            Engine.Post(() => callback(new Result()));
        }

        static Result Answer(string query, HttpMethod method, IDictionary<string, string> form)
        {
            if (!IsLoggedIn) return new Result { Error = "No active session" };
            var file = Path.Combine(AppContext.BaseDirectory, "facebook.json");
            var people = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize(File.ReadAllText(file));
            var user = (Dictionary<string, object>)people["user"];
            var parts = query.TrimStart('/').Split('?');
            var path = parts[0].TrimEnd('/');
            var answer = new Dictionary<string, object>();
            if (path == "me")
            {
                var fields = parts.Length > 1 ? parts[1].Replace("fields=", "").Split(',') : new[] { "id" };
                foreach (var f in fields.Where(user.ContainsKey)) answer[f] = user[f];
            }
            else if (path == "me/picture") answer["data"] = new Dictionary<string, object> { { "url", Picture() } };
            else if (path == "me/scores" && method == HttpMethod.POST) File.WriteAllText(Session, form["Score"]);
            else if (path == "me/scores") answer["scores"] = File.ReadAllText(Session);
            else if (path == "me/invitable_friends") answer["data"] = Entries(people["invitable_friends"]);
            else if (path == "me/friends")
            {
                answer["data"] = Entries(people["friends"]);
                var total = ((List<object>)people["friends"]).Count + ((List<object>)people["invitable_friends"]).Count;
                answer["summary"] = new Dictionary<string, object> { { "total_count", (long)total } };
            }
            else return new Result { Error = "Unknown path " + path };
            return new Result { ResultDictionary = answer };
        }

        static string Picture() { return new Uri(Path.Combine(AppContext.BaseDirectory, "blank50.png")).AbsoluteUri; }

        static List<object> Entries(object people)
        {
            return ((List<object>)people).Select(p => (object)new Dictionary<string, object>((Dictionary<string, object>)p)
            {
                { "picture", new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "url", Picture() } } } } }
            }).ToList();
        }
    }
}
