namespace MonetData.Enum
{
    /// <summary>
    /// Kinds of preference change reported to listeners.
    /// </summary>
    public enum PreferenceChangeType
    {
        Unknown,
        DisplayLogo
    }
}
