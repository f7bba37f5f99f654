namespace MonetData.Enum
{
    /// <summary>
    /// Kinds of preference change reported to listeners.
    /// </summary>
    public enum PreferenceChangeType
    {
        Unknown,
        DisplayLogo,
        // Object snapping while moving was switched on or off (EngineInterop, 011).
        MOVING_OBJECT_SNAP
    }
}
