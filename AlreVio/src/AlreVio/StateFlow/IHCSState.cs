/*
 * Defines a navigation state that records the state it came from and offers a transition to each
 * app area, plus going back, each returning a bool.
 */
namespace AlreVio.StateFlow
{
    public interface IHCSState
    {
        IHCSState From
        {
            get;
            set;
        }

        bool GotoHome();
        bool GotoBrowser(object data);
        bool GotoSearch(object data);
        bool GotoSavedProjects(object data);
        bool GotoArtStudio(object data);
        bool GoBack();
        bool GotoEmail(object data);
        bool GotoShare(object data);
        bool GotoPrint(object data);
    }
}
