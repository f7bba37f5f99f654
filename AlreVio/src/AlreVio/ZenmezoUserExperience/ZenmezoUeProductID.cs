namespace AlreVio.ZenmezoUserExperience
{
    /// <summary>
    /// The product a usage log belongs to.
    /// </summary>
    public enum ZenmezoUeProductID
    {
        ZENMEZO = 1,
        ZENMEZOSelect = 2,
    }
}
