// Stand-in for MonetEngine.MonetView, the engine's editor view: a WPF element hosting the native
// document and rendering engine, which can't run here. This plain element draws nothing (it keeps
// the workspace colour it is given); it counts its raw view as created once WPF has loaded it,
// passes right clicks on with the selected element, gives the document's controllers (see
// EngineObject for what they act on) and tells the program when the selection changes and when the
// program destroys it.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MonetData.Enum;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine.Controller;

namespace MonetEngine
{
    public partial class MonetView : FrameworkElement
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

        private MonetView(MonetDocument document) : this()
        {
            Document = document;
            document.SelectionChanged += OnDocumentSelectionChanged;

            CalendarController = new CalendarController(document);
            ClipboardController = new ClipboardController(document);
            CustomizeColorController = new CustomizeColorController(document);
            CustomizeSpecialEffectController = new CustomizeSpecialEffectController(document);
            DimensionsController = new DimensionsController(document);
            EcardController = new EcardController(document);
            FaceNavigationController = new FaceNavigationController(document);
            InsertController = new InsertController(document);
            LayerController = new LayerController(document);
            MailMergeController = new MailMergeController(document);
            ObjectAlignController = new ObjectAlignController(document);
            ObjectController = new ObjectController(document);
            ObjectZOrderController = new ObjectZOrderController(document);
            PhotoFrameController = new PhotoFrameController(document);
            PhotoGraphicController = new PhotoGraphicController(document);
            RedoUndoController = new RedoUndoController(document);
            ShapeEffectController = new ShapeEffectController(document);
            StickerController = new StickerController(document);
            TextController = new TextController(document);
        }

        /// <summary>Makes a view of the document; null for no document. (Nothing is drawn, so a read-only view is like any other.)</summary>
        public static MonetView CreateView(MonetDocument document, bool readOnly)
        {
            if (document == null)
                return null;
            return new MonetView(document);
        }

        public bool IsRawViewCreated { get; private set; }

        public MonetDocument Document { get; private set; }

        public CalendarController CalendarController { get; private set; }
        public ClipboardController ClipboardController { get; private set; }
        public CustomizeColorController CustomizeColorController { get; private set; }
        public CustomizeSpecialEffectController CustomizeSpecialEffectController { get; private set; }
        public DimensionsController DimensionsController { get; private set; }
        public EcardController EcardController { get; private set; }
        public FaceNavigationController FaceNavigationController { get; private set; }
        public InsertController InsertController { get; private set; }
        public LayerController LayerController { get; private set; }
        public MailMergeController MailMergeController { get; private set; }
        public ObjectAlignController ObjectAlignController { get; private set; }
        public ObjectController ObjectController { get; private set; }
        public ObjectZOrderController ObjectZOrderController { get; private set; }
        public PhotoFrameController PhotoFrameController { get; private set; }
        public PhotoGraphicController PhotoGraphicController { get; private set; }
        public RedoUndoController RedoUndoController { get; private set; }
        public ShapeEffectController ShapeEffectController { get; private set; }
        public StickerController StickerController { get; private set; }
        public TextController TextController { get; private set; }

        /// <summary>What kind of element is selected: none, several, or the kind of the one.</summary>
        public SelectionType SelectionType
        {
            get { return Document == null ? SelectionType.None : SelectionTypeOf(Document); }
        }

        internal static SelectionType SelectionTypeOf(MonetDocument document)
        {
            if (document.Selection.Count == 0)
                return SelectionType.None;
            if (document.Selection.Count > 1)
                return SelectionType.Multiple;
            EngineObject obj = document.Selection[0];
            ObjectPropertyBase property = obj.Property;
            if (property is TitleText) return SelectionType.TitleText;
            if (property is BodyText) return SelectionType.BodyText;
            if (property is MonetCalendar) return SelectionType.Calendar;
            if (property is VectorGraphic) return SelectionType.VectorGraphic;
            // Raster pictures here are all the user's photos (library graphics are vector ones).
            if (property is RasterGraphic) return SelectionType.Photo;
            if (property is ShapeEffect) return SelectionType.Shape;
            if (property is PhotoFrame) return SelectionType.PhotoFrame;
            return SelectionType.Group;
        }

        /// <summary>Shows or hides the self-mailer address layer while the mailer prints.</summary>
        public bool ShowPrintDocSelfMailerLayer { get; set; }

        internal Color WorkspaceColor { get; private set; }

        public void SetWorkspaceColor(Color color)
        {
            WorkspaceColor = color;
        }

        /// <summary>
        /// Checks the back of a card and puts it right; false when something had to be changed,
        /// with what in details. The back of a card is one of the engine's own pages, which this
        /// stand-in does not hold, so there is never anything to change.
        /// </summary>
        public bool CheckAndNormalizeBackOfCard(out string details)
        {
            details = string.Empty;
            return true;
        }

        /// <summary>
        /// Destroys the view: the program is told first (ViewDestorying), then the view lets go of
        /// its document, closing it when closeDocument is set.
        /// </summary>
        public void Destory(bool removeFromParent, bool closeDocument)
        {
            ViewDestorying?.Invoke(this);
            if (removeFromParent)
            {
                System.Windows.Controls.Decorator decorator = Parent as System.Windows.Controls.Decorator;
                if (decorator != null && decorator.Child == this)
                    decorator.Child = null;
                System.Windows.Controls.Panel panel = Parent as System.Windows.Controls.Panel;
                if (panel != null)
                    panel.Children.Remove(this);
                System.Windows.Controls.ContentControl content = Parent as System.Windows.Controls.ContentControl;
                if (content != null && content.Content == this)
                    content.Content = null;
            }
            if (Document != null)
            {
                Document.SelectionChanged -= OnDocumentSelectionChanged;
                if (closeDocument)
                    Document.Close();
            }
            IsRawViewCreated = false;
        }

        private void OnDocumentSelectionChanged(object sender, EventArgs e)
        {
            if (Document.Selection.Count == 0)
                ObjectSelectionCleared?.Invoke();
            else
                ObjectSelected?.Invoke(Document.Selection[0].Property);
        }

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
            // The context menu's commands take the element it was opened on: the selected one (the
            // first; null with nothing selected).
            RightButtonClicked?.Invoke(this, Document == null ? null : Document.Selection.Select(o => o.Property).FirstOrDefault());
        }

        // The whole area takes the mouse, as the engine's window does, though nothing is drawn.
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            return new PointHitTestResult(this, hitTestParameters.HitPoint);
        }
    }
}
