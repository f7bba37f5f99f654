namespace MonetData.Enum
{
    /// <summary>
    /// Values start at 1, not 0, so default(MeasurementUnitType) is not a member.
    /// </summary>
    public enum MeasurementUnitType
    {
        inch = 0x0001,
        centimeter = 0x0002,
        millimeter = 0x0003,
        // Names the dimensions windows use (013).
        INCH = inch,
        Centimeter = centimeter
    }
}
