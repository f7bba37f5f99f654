/*
 * Tracks progress of an analysis run as a status text with analysed and total counts; Reset
 * returns it to the idle state.
 */
namespace PAShell.Feature.Analyse
{
    public struct AnalyseStatus
    {
        public string Info { get; set; }
        public int Analysed { get; set; }
        public int Count { get; set; }
        public void Reset()
        {
            Info = "Stand by...";
            Count = 0;
            Analysed = 0;
        }
    }
}
