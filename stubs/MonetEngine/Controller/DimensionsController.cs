// Stand-in for MonetEngine.Controller.DimensionsController: the size of the document's sheet and of
// the faces laid out on it. Changing them can scale the elements with the page.
using System;
using System.Windows;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class DimensionsController
    {
        // The largest sheet side the engine takes, in inches.
        private const double MaximumDimension = 60.0;

        private readonly MonetDocument _document;

        internal DimensionsController(MonetDocument document)
        {
            _document = document;
        }

        public static bool GetMaximumDimension(ref double maximum)
        {
            maximum = MaximumDimension;
            return true;
        }

        /// <summary>A copy of the document's dimensions.</summary>
        public bool GetFaceDimensions(ref FaceDimensions dimensions, bool wholeSheet)
        {
            dimensions = _document.FaceDimensions.Clone();
            return true;
        }

        /// <summary>Sets the dimensions; with resizeObjects the elements are scaled with the page.</summary>
        public bool SetFaceDimensions(FaceDimensions dimensions, bool resizeObjects, bool wholeSheet)
        {
            if (dimensions == null || dimensions.canvasProps == null)
                return false;
            double width = Math.Min(dimensions.canvasProps.Width, MaximumDimension);
            double height = Math.Min(dimensions.canvasProps.Height, MaximumDimension);
            if (width <= 0 || height <= 0)
                return false;
            if (resizeObjects)
            {
                double xScale = width / _document.FaceDimensions.canvasProps.Width;
                double yScale = height / _document.FaceDimensions.canvasProps.Height;
                foreach (EngineObject obj in _document.Objects)
                    obj.Bounds = new Rect(obj.Bounds.X * xScale, obj.Bounds.Y * yScale, obj.Bounds.Width * xScale, obj.Bounds.Height * yScale);
            }
            _document.FaceDimensions = dimensions.Clone();
            _document.FaceDimensions.canvasProps.Width = width;
            _document.FaceDimensions.canvasProps.Height = height;
            return true;
        }

        /// <summary>Changes the document's dimensions, and its paper when one is given; undo gives the elements their old sizes back.</summary>
        public bool DoEditDocDimensions(FaceDimensions dimensions, DimensionSettings paper, bool resizeObjects)
        {
            if (dimensions == null)
                return false;
            FaceDimensions newDimensions = dimensions.Clone();
            if (paper != null && paper.PaperSheetWidth > 0 && paper.PaperSheetHeight > 0)
            {
                newDimensions.canvasProps.Width = paper.PaperSheetWidth;
                newDimensions.canvasProps.Height = paper.PaperSheetHeight;
            }
            _document.RecordUndo();
            return SetFaceDimensions(newDimensions, resizeObjects, true);
        }
    }
}
