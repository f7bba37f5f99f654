/*
 * Keeps one application-wide object that tracks the active MonetView and a list of view event
 * consumers. When the active view changes, every consumer is disconnected from the old view and
 * connected to the new one. ActiveViewChanged is then raised, and it waits until the new view's
 * raw view exists. Static MonetView events report destroyed views and raw view creation. A context
 * menu manager is one more consumer, and registering one first removes the first
 * ContextMenuManager already in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MonetEngine;
using Welridex;

namespace MonetFramework
{
    public interface IViewEventConsumer
    {
        void ConnectEvent(MonetView view);
        void DisconnectEvent(MonetView view);
    }

    public class MonetApplication
    {
        public delegate void OnActiveViewChangedDelegate(MonetView view);

        private static MonetApplication _theApp;
        private MonetView _activeView;
        private List<IViewEventConsumer> _eventConsumerCollection = new List<IViewEventConsumer>();

        /// <summary>
        /// The handlers on MonetView's static events are attached only here, so they exist only
        /// after Me has been read once.
        /// </summary>
        private MonetApplication()
        {
            MonetView.ViewDestorying += new MonetView.OnViewDestoryingDelegate(OnViewDestorying);
            MonetView.RawViewCreated += new MonetView.OnRawViewCreatedDelegate(OnRawViewCreated);
        }
        
        public static MonetApplication Me
        {
            get
            {
                if (_theApp == null)
                {
                    _theApp = new MonetApplication();
                }
                return _theApp;
            }
        }

        public Window MainWindow 
		{
			get; 
			set;
		}

        public MonetView ActiveView 
		{
			get
			{
				return _activeView;
			}
			set
			{
				MonetView newView = value as MonetView;

				// Example: switching from view A to view B disconnects all consumers from A and
				// then connects them to B. Setting the same view again does nothing, so no
				// consumer is connected twice.
				if (_activeView != newView) {
					if (_activeView == null && newView != null) {
						_activeView = newView;
						ConnectViewEvent(newView);
					}
					else if (_activeView != null && newView == null) {
						DisconnectViewEvent(_activeView);
						_activeView = null;
					}
					else if (_activeView != null && newView != null) {
						DisconnectViewEvent(_activeView);
						_activeView = newView;
						ConnectViewEvent(newView);
					}

					// When a view's raw view is not yet created, its ActiveViewChanged comes
					// later, from OnRawViewCreated.
					if (newView == null || newView.IsRawViewCreated)
					{
						OnActiveViewChanged(newView);
					}
					else
					{
						System.Diagnostics.Trace.WriteLine("ActiveView is changed, but ActiveViewChanged event will be raised after the raw view is loaded.");
					}
				}
			}
		}

		private void OnViewDestorying(MonetView view)
		{
			if (view == null)
			{
				string message = "cannot destory a null view";
				CSReportError.ReportError(message);
				throw new System.Exception("cannot destory a null view");
			}

			// Setting ActiveView to null also disconnects the consumers and raises
			// ActiveViewChanged with null. An inactive view only has its consumers disconnected.
			if (this.ActiveView == view)this.ActiveView = null;
			else DisconnectViewEvent(view);
		}

		public event OnActiveViewChangedDelegate ActiveViewChanged;

		protected virtual void OnActiveViewChanged(MonetView view)
		{
			if (ActiveViewChanged != null) {
				ActiveViewChanged(view);
			}
		}

		private void OnRawViewCreated(MonetView view)
		{
			// The check skips a view that was made active and then replaced before its raw view
			// was created.
			if (this.ActiveView == view) OnActiveViewChanged (view);
		}

        public void RegisterContextMenuManager(ContextMenuManager cmManager)
        {
            UnregisterContextMenuManager();
            // The new manager is hooked at once to a view that is already active, and follows
            // later active view changes.
            this.AddViewEventConsumer(cmManager);
            if (this.ActiveView != null)
            {
                cmManager.ConnectEvent(this.ActiveView);
            }
        }
        public void UnregisterContextMenuManager()
        {
            // The loop stops after the first removal because changing a List during foreach makes
            // the next step throw. Any further ContextMenuManager in the list stays.
            foreach (IViewEventConsumer consumer in _eventConsumerCollection)
            {
                if (consumer is ContextMenuManager)
                {
                    RemoveViewEventConsumer(consumer);
                    break;
                }
            }
        }

        public void AddViewEventConsumer(IViewEventConsumer consumer)
        {
            // Duplicates are ignored so that a consumer is not connected twice to the same view.
            // The consumer is not hooked to an already active view here;
            // RegisterContextMenuManager does that itself.
            if (false == _eventConsumerCollection.Contains(consumer))
            {
                _eventConsumerCollection.Add(consumer);
            }
        }

        public void RemoveViewEventConsumer(IViewEventConsumer consumer)
        {
            // After removal, DisconnectViewEvent no longer reaches this consumer, so it has to be
            // unhooked from the active view now.
            if (this.ActiveView != null)
            {
                consumer.DisconnectEvent(this.ActiveView);
            }
            _eventConsumerCollection.Remove(consumer);
        }

        private void ConnectViewEvent(MonetView view)
        {
            if (view == null)
            {
                string message = "Error: connect to a null view";
                CSReportError.ReportError(message);
                throw new System.Exception("Error: connect to a null view");
            }

            foreach (IViewEventConsumer consumer in _eventConsumerCollection)
            {
                consumer.ConnectEvent(view);
            }
        }

        private void DisconnectViewEvent(MonetView view)
        {
            if (view == null)
            {
                string message = "Error: not necessary to disconnect to a null view";
                CSReportError.ReportError(message);
                throw new System.Exception("Error: not necessary to disconnect to a null view");
            }

            foreach (IViewEventConsumer consumer in _eventConsumerCollection)
            {
                consumer.DisconnectEvent(view);
            }
        }

    }
}
