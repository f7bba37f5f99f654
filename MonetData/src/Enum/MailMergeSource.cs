/*
 * Places a mail merge can draw its records from.
 */
namespace MonetData.Enum
{
    public enum MailMergeSource
    {
        AddressBook,
        Clipboard,
        TextFile,
        Planner
    }
}
