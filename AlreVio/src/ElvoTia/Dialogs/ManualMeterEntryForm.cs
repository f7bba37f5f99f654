namespace ElvoTia
{
    /// <summary>Asks the operator for the reading of a meter the program cannot read (shown modeless).</summary>
    public class ManualMeterEntryForm : NumberEntryForm
    {
        public ManualMeterEntryForm(string message) : base("Meter Reading", message, value => true)
        {
            TopMost = true;
        }
    }
}
