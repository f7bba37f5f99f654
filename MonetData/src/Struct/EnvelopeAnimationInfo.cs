/*
 * Pairs a printer name with a bReturnContinue flag.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class EnvelopeAnimationInfo
    {
        public bool bReturnContinue { get; set; }
        public string PrinterName { get; set; }
    }
}
