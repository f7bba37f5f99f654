// Stand-in for Facebook.FacebookClient of the Facebook C# SDK (Facebook.dll), the client of the social network's
// sign-in dialog and Graph API. Neither the SDK nor the service can be had here: this client builds the dialog
// addresses and reads the dialog's redirect as the SDK does, but signs nobody in. Every Graph request gets the
// answer the service gives a client without a valid session (an OAuth error), so the wizard's paths run through it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Facebook
{
    public class FacebookClient
    {
        public FacebookClient()
        {
        }

        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; set; }

        /// <summary>Raised when an asynchronous post completes; this stand-in posts nothing.</summary>
        public event EventHandler<FacebookApiEventArgs> PostCompleted;

        public Uri GetLoginUrl(object parameters)
        {
            return BuildUrl("https://www.facebook.com/dialog/oauth", parameters);
        }

        public Uri GetLogoutUrl(object parameters)
        {
            return BuildUrl("https://www.facebook.com/logout.php", parameters);
        }

        /// <summary>
        /// Reads the redirect of the sign-in dialog: its query and fragment carry either access_token or
        /// error/error_description. Any other address is not a callback.
        /// </summary>
        public bool TryParseOAuthCallbackUrl(Uri url, out FacebookOAuthResult facebookOAuthResult)
        {
            facebookOAuthResult = null;
            if (url == null)
            {
                return false;
            }
            Dictionary<string, string> values = new Dictionary<string, string>();
            ReadPairs(url.Query, values);
            ReadPairs(url.Fragment, values);
            string accessToken, error, errorDescription;
            values.TryGetValue("access_token", out accessToken);
            values.TryGetValue("error", out error);
            values.TryGetValue("error_description", out errorDescription);
            if (accessToken == null && error == null)
            {
                return false;
            }
            facebookOAuthResult = new FacebookOAuthResult(error == null ? accessToken : null, error, errorDescription);
            return true;
        }

        /// <summary>
        /// A Graph GET. Nobody is signed in through this stand-in, so the service's answer is its OAuth error.
        /// </summary>
        public object Get(string path)
        {
            throw new InvalidOperationException("(OAuthException - #2500) An active access token must be used to query information about the current user.");
        }

        private static Uri BuildUrl(string baseUrl, object parameters)
        {
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in ToPairs(parameters))
            {
                if (pair.Value == null)
                {
                    continue;
                }
                string value = pair.Value is string[] ? string.Join(",", (string[])pair.Value) : pair.Value.ToString();
                query.Append(query.Length == 0 ? "?" : "&");
                query.Append(Uri.EscapeDataString(pair.Key)).Append('=').Append(Uri.EscapeDataString(value));
            }
            return new Uri(baseUrl + query);
        }

        private static IEnumerable<KeyValuePair<string, object>> ToPairs(object parameters)
        {
            if (parameters is IDictionary<string, object> dictionary)
            {
                return dictionary;
            }
            List<KeyValuePair<string, object>> pairs = new List<KeyValuePair<string, object>>();
            if (parameters != null)
            {
                foreach (PropertyInfo property in parameters.GetType().GetProperties())
                {
                    pairs.Add(new KeyValuePair<string, object>(property.Name, property.GetValue(parameters, null)));
                }
            }
            return pairs;
        }

        private static void ReadPairs(string part, Dictionary<string, string> values)
        {
            foreach (string pair in part.TrimStart('?', '#').Split('&'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0)
                {
                    values[Uri.UnescapeDataString(pair.Substring(0, equals))] = Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' '));
                }
            }
        }
    }
}
