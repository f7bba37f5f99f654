namespace MonetData.Enum.PrintingConfig
{
    /// <summary>
    /// Paper alignment choices; 0 marks an invalid value.
    /// </summary>
    public enum LineUpPaper
    {
        luInvalid = 0,
        luLeft = 1,
        luCenter = 2,
        luRight = 3
    }
}
