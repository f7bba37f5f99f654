// Stand-in for MonetEngine.MonetView, the engine's editor view: a WPF element hosting the native
// document and rendering engine, which can't run here. This plain element draws nothing and selects
// nothing; it counts its raw view as created once WPF has loaded it, and passes right clicks on.
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MonetData.ObjectProperty.Base;

namespace MonetEngine
{
    public class MonetView : FrameworkElement
    {
        public delegate void OnViewDestoryingDelegate(MonetView view);
        public delegate void OnRawViewCreatedDelegate(MonetView view);
        public delegate void RightButtonClickedHandler(MonetView view, object arg);
        public delegate void ObjectSelectEventHandler(ObjectPropertyBase selectedElement);
        public delegate void ObjectSelectionClearedEventHandler();

        public static event OnViewDestoryingDelegate ViewDestorying;
        public static event OnRawViewCreatedDelegate RawViewCreated;

        public event RightButtonClickedHandler RightButtonClicked;
        public event ObjectSelectEventHandler ObjectSelected;
        public event ObjectSelectionClearedEventHandler ObjectSelectionCleared;

        public MonetView()
        {
            Loaded += OnLoaded;
        }

        public bool IsRawViewCreated { get; private set; }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsRawViewCreated)
                return;
            IsRawViewCreated = true;
            RawViewCreated?.Invoke(this);
        }

        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            RightButtonClicked?.Invoke(this, e.GetPosition(this));
        }

        // The whole area takes the mouse, as the engine's window does, though nothing is drawn.
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            return new PointHitTestResult(this, hitTestParameters.HitPoint);
        }
    }
}
