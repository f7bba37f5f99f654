/*
 * Implements the shared navigation of a state machine whose states are screens. Each public Goto
 * method first asks its protected virtual Override hook whether the move is allowed, and only on
 * true does it record this state as the target's From and make the target the machine's
 * CurrentState. Every hook returns false here, so a bare subclass refuses every move until it
 * overrides the hooks it supports. GoBack differs: its hook chooses the destination itself.
 */
using ContentManagement;
using BrowserUtil;

namespace AlreVio.StateFlow.States
{
    public class ZENMEZOStateBase : IHCSState
    {
        /// <summary>
        /// Set once in the constructor and read by every navigation method to reach the target
        /// states and to switch CurrentState.
        /// </summary>
        protected ZENMEZOStateMachine StateMachine
        {
            get;
            private set;
        }

        protected ZENMEZOStateBase(ZENMEZOStateMachine sm)
        {
            StateMachine = sm;
        }

        #region | interface IState |

        /// <summary>
        /// Back-link to the state that moved here, set by the source state just before the switch
        /// and available to a GoBackOverride that needs it.
        /// </summary>
        public IHCSState From { get; set; }

        /// <summary>
        /// On true the order matters: From is written before CurrentState changes, so the home
        /// state already knows its origin when it becomes current.
        /// </summary>
        public bool GotoHome()
        {
            bool result = GotoHomeOverride();

            if (result)
            {
                StateMachine.HomeState.From = this;
                StateMachine.CurrentState = StateMachine.HomeState;
            }

            return result;
        }
        /// <summary>
        /// The data argument goes only to the hook; the base never passes it to the target state,
        /// so a subclass that wants to hand it over must do so inside its override.
        /// </summary>
        public bool GotoBrowser(object data)
        {
            bool result = GotoBrowserOverride(data);

            if (result)
            {
                StateMachine.BrowserState.From = this;
                StateMachine.CurrentState = StateMachine.BrowserState;
            }

            return result;
        }

        public bool GotoSearch(object data)
        {
            bool result = GotoSearchOverride(data);

            if (result)
            {
                StateMachine.SearchState.From = this;
                StateMachine.CurrentState = StateMachine.SearchState;
            }

            return result;
        }

        public bool GotoSavedProjects(object data)
        {
            bool result = GotoSavedProjectsOverride(data);

            if (result)
            {
                StateMachine.ProjectsState.From = this;
                StateMachine.CurrentState = StateMachine.ProjectsState;
            }

            return result;
        }        

        public bool GotoArtStudio(object data)
        {
            bool result = GotoArtStudioOverride(data);

            if (result)
            {
                StateMachine.ArtStudioState.From = this;
                StateMachine.CurrentState = StateMachine.ArtStudioState;
            }

            return result;
        }

        /// <summary>
        /// Unlike the Goto methods, this sets no From on the destination, so that state keeps
        /// whatever back-link it already had.
        /// </summary>
        public bool GoBack()
        {
            ZENMEZOStateBase prevState = null;
            // The hook supplies the destination through the out parameter; on false that value is
            // ignored and CurrentState stays as it was.
            bool result = GoBackOverride(out prevState);

            if (result)
            {
                StateMachine.CurrentState = prevState;
            }

            return result;
        }

        public bool GotoEmail(object data)
        {
            bool result = GotoEmailOverride(data);

            if (result)
            {
                StateMachine.EmailState.From = this;
                StateMachine.CurrentState = StateMachine.EmailState;
            }

            return result;
        }

        public bool GotoShare(object data)
        {
            bool result = GotoShareOverride(data);

            if (result)
            {
                StateMachine.EmailState.From = this;
                StateMachine.CurrentState = StateMachine.EmailState;
            }

            return result;
        }


        public bool GotoPrint(object data)
        {
            bool result = GotoPrintOverride(data);

            if (result)
            {
                StateMachine.PrintState.From = this;
                StateMachine.CurrentState = StateMachine.PrintState;
            }

            return result;

        }


        public bool GotoSticker(object data)
        {
            bool result = GotoStickerOverride(data);

            if (result)
            {
                StateMachine.StickerState.From = this;
                StateMachine.CurrentState = StateMachine.StickerState;
            }

            return result;
        }
        #endregion


        #region | overridable methods |

        /// <summary>
        /// Returning false means "not allowed from this state"; a subclass returns true to permit
        /// the move and may do its own work first.
        /// </summary>
        protected virtual bool GotoHomeOverride()
        {
            return false;
        }

        protected virtual bool GotoBrowserOverride(object data)
        {
            return false;
        }

        protected virtual bool GotoSearchOverride(object data)
        {
            return false;
        }

        protected virtual bool GotoSavedProjectsOverride(object data)
        {
            return false;
        }

        protected virtual bool GotoArtStudioOverride(object data)
        {
            return false;
        }

        /// <summary>
        /// The default yields a null state together with false, so GoBack never assigns null to
        /// CurrentState through this default.
        /// </summary>
        protected virtual bool GoBackOverride(out ZENMEZOStateBase state)
        {
            state = null;
            return false;
        }

        protected virtual bool GotoEmailOverride(object data)
        {
            return false;
        }

        protected virtual bool GotoShareOverride(object data)
        {
            return false;
        }

        protected virtual bool GotoPrintOverride(object data)
        {
            return false;
        }

        protected virtual bool GotoStickerOverride(object data)
        {
            return false;
        }
        #endregion
    }
}
