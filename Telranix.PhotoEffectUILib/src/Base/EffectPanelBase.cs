/*
 * Provides the base class for the effect control panels. Each panel builds its effect in its
 * constructor, stores it in _effect, and applies it through the BmpSourceMgr that the main UI
 * assigns. Panels report when they finish through two bubbling routed events, Canceled and
 * Confirmed, which a host can catch on any ancestor element. Each panel fades in whenever it
 * loads.
 */
namespace Telranix.PhotoEffectUILib.Base
{
    using System.Windows;
    using System.Windows.Controls;

    using Telranix.PhotoEffectLibrary.Base;

    public class EffectPanelBase : UserControl
    {
        /// <summary>
        /// Current BitmapSourceMgr set by the main UI.
        /// </summary>
        public BmpSourceMgr BitmapSourceMgr { get; set; }

        /// <summary>
        /// Define a RoutedEvent for event oncanceled
        /// </summary>
        public static readonly RoutedEvent CanceledEvent = EventManager.RegisterRoutedEvent("Canceled", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (EffectPanelBase));

        /// <summary>
        /// Bubbles like CanceledEvent, so one handler on a container catches the event from every
        /// panel inside it.
        /// </summary>
        public static readonly RoutedEvent ConfirmedEvent = EventManager.RegisterRoutedEvent("Confirmed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EffectPanelBase));
        /// <summary>
        /// common event canceled
        /// </summary>
        public event RoutedEventHandler Canceled
        {
            add
            {
                AddHandler(CanceledEvent, value);
            }
            remove
            {
                RemoveHandler(CanceledEvent, value);
            }
        }

        public event RoutedEventHandler Confirmed
        {
            add
            {
                AddHandler(ConfirmedEvent, value);
            }
            remove
            {
                RemoveHandler(ConfirmedEvent, value);
            }
        }

        /// <summary>
        /// Stays null until a subclass constructor assigns it, so PhotoEffect returns null on a
        /// bare EffectPanelBase.
        /// </summary>
        protected IEffect _effect;

        // Gets PhotoEffect.
        public IEffect PhotoEffect
        {
            get { return _effect; }
        }

        public EffectPanelBase()
        {
            Loaded+=new RoutedEventHandler(EffectPanelBase_Loaded);
        }

        void EffectPanelBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Animates opacity from 0 to 1 over one second. Loaded can fire again when the panel
            // is re-attached to the tree, so the fade replays each time.
            var anim = new System.Windows.Media.Animation.DoubleAnimation(0.0, 1.0, new Duration(System.TimeSpan.FromSeconds(1.0)));
            BeginAnimation(UIElement.OpacityProperty, anim);
        }

        /// <summary>
        /// The signature matches RoutedEventHandler, so XAML can wire a button straight to it. It
        /// raises Canceled with this panel as the source, whoever the sender was.
        /// </summary>
        public virtual void OnCanceled(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CanceledEvent));
        }

        public virtual void OnConfirmed(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(ConfirmedEvent));
        }
    }
}
