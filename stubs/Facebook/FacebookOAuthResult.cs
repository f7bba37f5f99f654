// Stand-in for Facebook.FacebookOAuthResult of the Facebook C# SDK: what the sign-in dialog's redirect said.
namespace Facebook
{
    public class FacebookOAuthResult
    {
        internal FacebookOAuthResult(string accessToken, string error, string errorDescription)
        {
            AccessToken = accessToken;
            Error = error;
            ErrorDescription = errorDescription;
        }

        public string AccessToken { get; private set; }

        public string Error { get; private set; }

        public string ErrorDescription { get; private set; }

        public bool IsSuccess => Error == null && !string.IsNullOrEmpty(AccessToken);
    }
}
