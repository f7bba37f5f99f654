namespace Telranix.AddressBook.DataLayer.BusinessObject
{
    class ValueConvertHelper
    {
        // sql argument should use "" to replace null, so do ado.net
        internal static string NullToEmptyString(string value)
        {
            // Non-null values, including "", are returned unchanged.
            if (value == null)
                return "";
            else
                return value;
        }
    }
}
