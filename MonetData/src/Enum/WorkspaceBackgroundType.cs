namespace MonetData.Enum
{
    /// <summary>
    /// Ways the workspace background can be drawn.
    /// </summary>
    public enum WorkspaceBackgroundType
    {
        Solid,
        Pattern,
        Image,
        LinearGradient,
        RadialGradient,
        // The name EngineInterop (011) uses for a plain one-colour background.
        SingleColor = Solid
    }
}
