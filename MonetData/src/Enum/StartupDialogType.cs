/*
 * Startup dialog choices: two welcome screens and a blank project.
 */
namespace MonetData.Enum
{
    public enum StartupDialogType
    {
        WelcomScreen1,
        WelcomScreen2,
        BlankProject
    }
}
