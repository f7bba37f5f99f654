/*
 * Object with a settable lock flag.
 */
namespace ContentManagement.Interface
{
    public interface ILockSupport
    {
        bool IsLocked { get; set; }
    }
}
