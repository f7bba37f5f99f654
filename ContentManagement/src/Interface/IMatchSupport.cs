/*
 * Object with a settable Envelope flag.
 */
namespace ContentManagement.Interface
{
    public interface IMatchSupport
    {
        bool Envelope { get; set; }
    }
}
