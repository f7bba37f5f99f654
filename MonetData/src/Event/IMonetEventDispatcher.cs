/*
 * Contract for dispatching a MonetEvent together with an untyped argument.
 */
namespace MonetData.Event
{
    public interface IMonetEventDispatcher
    {
        void Dispatch(MonetEvent evt, object arg);
    }
}
