namespace Parameters
{
    /// <summary>A meter (load-cell indicator) as the parameter files name it: its model name and serial number.</summary>
    public class Meter
    {
        public string Name { get; set; }
        public string SerialNumber { get; set; }
    }
}
