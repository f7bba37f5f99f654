/*
 * Tracks which page state the application is in and forwards every navigation request to that
 * state, which returns whether the move happened. The constructor builds one instance of each
 * state, passing each the machine, and starts in HomeState. Setting CurrentState raises
 * StateChanged with the old and new state, but only when the value actually differs. GotoSearch
 * and GotoArtStudio return false before consulting the current state unless
 * ContentWaitSync.CheckContentReady passes, and GotoArtStudio also lets the studio page refuse to
 * give up its current document.
 */
using System;
using AlreVio.StateFlow.States;
using Telranix.PrintArtist.InterOp;
using MonetShell;
using AlreVio.Windows;

namespace AlreVio.StateFlow
{
    public class ZENMEZOStateMachine : IHCSState
    {
        #region c'tors
        public ZENMEZOStateMachine()
        {
            HomeState = new HomeState(this);
            BrowserState = new BrowserState(this);
            ArtStudioState = new ArtStudioState(this);
            SearchState = new SearchState(this);
            PrintState = new PrintState(this);
            EmailState = new EmailState(this);
            StickerState = new StickerState(this);
            ProjectsState = new ProjectsState(this);

            // Going from null to HomeState raises StateChanged here, but no handler can have
            // subscribed yet inside the constructor, so nothing is notified.
            CurrentState = HomeState;
        }

        #endregion

        #region States
        internal HomeState HomeState { get; private set; }
        internal BrowserState BrowserState { get; private set; }
        internal ArtStudioState ArtStudioState { get; private set; }
        internal SearchState SearchState { get; private set; }
        internal PrintState PrintState { get; private set; }
        internal EmailState EmailState { get; private set; }
        internal StickerState StickerState { get; private set; }
        internal ProjectsState ProjectsState { get; private set; }
        #endregion

        #region Members

        protected ZENMEZOStateBase _currentState = null;

        #endregion

        #region Interfaces

        #region State

        /// <summary>
        /// IsInArtStudioPage and the Goto methods all read this property, so whatever state it
        /// holds decides how each navigation call is handled.
        /// </summary>
        internal ZENMEZOStateBase CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                // Assigning the state that is already current raises no event, so handlers see
                // only real transitions.
                if (_currentState != value)
                {
                    // The previous state is kept before overwriting so both reach handlers, e.g.
                    // moving from HomeState to BrowserState gives OldState HomeState and NewState
                    // BrowserState; handlers reading CurrentState already see the new one.
                    ZENMEZOStateBase old = _currentState;
                    _currentState = value;
                    RasieStateChanged(old, _currentState);
                }
            }
		}

		/// <summary>
		/// True only when the current state is the single ArtStudioState instance created in the
		/// constructor.
		/// </summary>
		internal bool IsInArtStudioPage
		{
			get
            {
				return (CurrentState == ArtStudioState);
            }
        }
		#endregion

        #region Events

        public delegate void StateChangedEventHandler(StateChangeEventArgs args);

        protected event StateChangedEventHandler _stateChangedEvent;
        public event StateChangedEventHandler StateChanged
        {
            add
            {
                _stateChangedEvent += value;
            }
            remove
            {
                _stateChangedEvent -= value;
            }
        }

        protected void RasieStateChanged(ZENMEZOStateBase oldState, ZENMEZOStateBase newState)
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from leaving a null to invoke.
            var de = _stateChangedEvent;
            if (de != null)
                de(new StateChangeEventArgs(oldState, newState));
        }

        #endregion

        #region IHCSState

        public IHCSState From
        {
            get;
            set;
        }

        public bool GotoHome()
        {
            return CurrentState.GotoHome();
        }

        public bool GotoBrowser(object data)
        {
            return CurrentState.GotoBrowser(data);
        }

        public bool GotoSearch(object data)
        {
            // Leaves CurrentState untouched; the current state is not asked at all.
            if (!ContentWaitSync.CheckContentReady())
            {
                return false;
            }

            return CurrentState.GotoSearch(data);
        }

        public bool GotoArtStudio(object data)
        {
            if (!ContentWaitSync.CheckContentReady())
            {
                return false;
            }

            // Another document replaces the studio's view (kept behind every page): it is asked first,
            // as on each way out of the studio, and Cancel keeps it, with nothing opened or moved.
            if (data != null && data != App.Shell.pageArtStudio.ActiveView && !App.Shell.pageArtStudio.CanLeave())
            {
                return false;
            }

            // Reached only once content is ready and the studio has not refused; the current state
            // still decides the move.
            return CurrentState.GotoArtStudio(data);
        }

        public bool GotoSavedProjects(object data)
        {
            return CurrentState.GotoSavedProjects(data);
        }

        public bool GoBack()
        {
            return CurrentState.GoBack();
        }

        public bool GotoEmail(object data)
        {
            return CurrentState.GotoEmail(data);
        }

        public bool GotoShare(object data)
        {
            return CurrentState.GotoShare(data);
        }

        public bool GotoPrint(object data)
        {
            return CurrentState.GotoPrint(data);
        }

        public bool GotoSticker(object data)
        {
            return CurrentState.GotoSticker(data);
        }
        #endregion
        #endregion
    }


    public class StateChangeEventArgs : EventArgs
    {
        public StateChangeEventArgs(ZENMEZOStateBase oldState, ZENMEZOStateBase newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ZENMEZOStateBase OldState { get; protected set; }

        public ZENMEZOStateBase NewState { get; protected set; }
    }
}
