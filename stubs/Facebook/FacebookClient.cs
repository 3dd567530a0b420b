// Stand-in for the Facebook C# SDK: a Graph API client that sends GET requests to the address
// in the FacebookGraphUrl setting and answers with the JSON as dynamic objects.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace Facebook
{
    public class FacebookClient
    {
        public string AccessToken { get; set; }

        public FacebookClient()
        {
        }

        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public object Get(string path)
        {
            return Get(path, null);
        }

        public object Get(string path, object parameters)
        {
            string url = (ConfigurationManager.AppSettings["FacebookGraphUrl"] ?? "https://graph.facebook.com").TrimEnd('/') + "/" + path;
            var query = new List<string>();
            if (parameters != null)
                foreach (var p in parameters.GetType().GetProperties())
                    query.Add(p.Name + "=" + Uri.EscapeDataString(Convert.ToString(p.GetValue(parameters, null))));
            if (AccessToken != null)
                query.Add("access_token=" + Uri.EscapeDataString(AccessToken));
            if (query.Count > 0)
                url += (url.Contains("?") ? "&" : "?") + string.Join("&", query);

            string json;
            try
            {
                using (var web = new WebClient())
                    json = web.DownloadString(url);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream()))
                    json = reader.ReadToEnd();
            }
            object result = Wrap(new JavaScriptSerializer().DeserializeObject(json));
            var error = (result as JsonObject)?.Values.TryGetValue("error", out object e) == true ? e as JsonObject : null;
            // Any error object in the reply throws FacebookOAuthException. The Facebook SDK raises
            // that type only for OAuth errors and FacebookApiException for the others.
            if (error != null)
                throw new FacebookOAuthException(Convert.ToString(error.Values["message"]),
                    error.Values.ContainsKey("code") ? Convert.ToInt32(error.Values["code"]) : 0);
            return result;
        }

        private static object Wrap(object value)
        {
            if (value is Dictionary<string, object> dict)
                return new JsonObject(dict.ToDictionary(x => x.Key, x => Wrap(x.Value)));
            if (value is object[] array)
                return new JsonArray(array.Select(Wrap));
            return value;
        }
    }

    public class JsonArray : List<object>
    {
        public JsonArray(IEnumerable<object> items) : base(items)
        {
        }
    }

    public class JsonObject : DynamicObject
    {
        public Dictionary<string, object> Values { get; }

        public JsonObject(Dictionary<string, object> values)
        {
            Values = values;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            Values.TryGetValue(binder.Name, out result);
            return true;
        }
    }

    public class FacebookOAuthException : Exception
    {
        public int ErrorCode { get; }

        public FacebookOAuthException(string message, int errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
