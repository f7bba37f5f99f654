/*
 * Facebook app id, secret and requested permissions; StartWizard replaces the id and secret when
 * bIsPA is true.
 */
namespace ShareModule.Facebook
{
    public static class FacebookSettings
    {
        public static string AppId = "YOUR_APP_ID";        
        public static string AppSecret = "YOUR_APP_SECRET";
        public static string[] ExtendedPermissions = new[] { "publish_actions" };
    }
}
