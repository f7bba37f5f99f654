using System.Windows;

/// <summary>
/// Looks user text up by key in the application's resources (the language dictionary the host
/// merges in); an empty string when there is no such text. In the global namespace because both
/// this library and WpfPhotoEditor read it.
/// </summary>
public class StrExtractor
{
    public string this[string key]
    {
        get
        {
            Application application = Application.Current;
            if (application == null || string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            return application.TryFindResource(key) as string ?? string.Empty;
        }
    }
}
