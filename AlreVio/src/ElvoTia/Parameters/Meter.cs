namespace Parameters
{
    /// <summary>
    /// A meter as the parameter files know it. The form names this type in a using alias only
    /// (the meters it works with are Meters.IMeters), so it has no members yet.
    /// </summary>
    public class Meter
    {
    }
}
