// Stand-in for MonetEngine.MonetPreviewView, the engine's preview inside dialogs (colour, special
// effect, dimensions, calendar cell): a WPF element that draws nothing. It works on a copy of the
// selected elements of the document it previews, so what the dialog tries out in it never reaches
// the document; the dialog applies its choice to the document's own view afterwards.
using System.Windows;
using System.Windows.Media;
using MonetData.Enum;
using MonetEngine.Controller;

namespace MonetEngine
{
    public partial class MonetPreviewView : FrameworkElement
    {
        private MonetPreviewView(MonetDocument document, PreviewType previewType)
        {
            PreviewDocument = document;
            PreviewType = previewType;
            CalendarController = new CalendarController(document);
            CustomizeColorController = new CustomizeColorController(document);
            CustomizeSpecialEffectController = new CustomizeSpecialEffectController(document);
            DimensionsController = new DimensionsController(document);
            ShapeEffectController = new ShapeEffectController(document);
        }

        /// <summary>Makes a preview of the document's selection; null for no document.</summary>
        public static MonetPreviewView CreatePreview(MonetDocument document, PreviewType previewType)
        {
            if (document == null)
                return null;
            return new MonetPreviewView(document.PreviewCopy(), previewType);
        }

        internal MonetDocument PreviewDocument { get; private set; }

        internal PreviewType PreviewType { get; private set; }

        public CalendarController CalendarController { get; private set; }
        public CustomizeColorController CustomizeColorController { get; private set; }
        public CustomizeSpecialEffectController CustomizeSpecialEffectController { get; private set; }
        public DimensionsController DimensionsController { get; private set; }
        public ShapeEffectController ShapeEffectController { get; private set; }

        internal Color WorkspaceColor { get; private set; }

        public void SetWorkspaceColor(Color color)
        {
            WorkspaceColor = color;
        }
    }
}
