// Stand-in members for the main window's editing commands (SHELL), which no other caller uses:
// zooming the view, showing the card logos, grouping, flipping and lining up the selected elements,
// ending a round of photo-frame editing, and the rulers and edit toolbar preferences. Like the rest of
// this stand-in they act on the document's elements (see EngineObject); nothing is drawn, so the zoom
// is the scale the view would draw at.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.ObjectProperty.PropertyStruct;

namespace MonetEngine
{
    public partial class MonetView
    {
        private Controller.ZoomController _zoomController;
        private Controller.ObjectGroupController _objectGroupController;

        public Controller.ZoomController ZoomController
        {
            get
            {
                if (_zoomController == null && Document != null)
                    _zoomController = new Controller.ZoomController(this, Document);
                return _zoomController;
            }
        }

        public Controller.ObjectGroupController ObjectGroupController
        {
            get
            {
                if (_objectGroupController == null && Document != null)
                    _objectGroupController = new Controller.ObjectGroupController(Document);
                return _objectGroupController;
            }
        }

        /// <summary>Whether the card logos are shown in the workspace.</summary>
        public bool DisplayCardLogos { get; set; } = true;
    }

    /// <summary>
    /// The property block of a group: the elements it holds, the area they took when grouped
    /// (the group's own bounds may be moved and sized afterwards), and its rotate/flip settings.
    /// </summary>
    internal class GroupProperty : ObjectPropertyBase
    {
        public List<EngineObject> Members;
        public Rect GroupedBounds;
        public ShapeVariantion ShapeVariantion { get; set; } = new ShapeVariantion();
    }
}

namespace MonetEngine.Controller
{
    /// <summary>
    /// The view's zoom in percent (100 is actual size), between 10 and 400 as in the engine.
    /// </summary>
    public partial class ZoomController
    {
        public const double MinZoom = 10;
        public const double MaxZoom = 400;
        private const double ScreenDpi = 96;
        private static readonly double[] _steps = { 10, 25, 50, 75, 100, 150, 200, 300, 400 };

        private readonly MonetView _view;
        private readonly MonetDocument _document;

        internal ZoomController(MonetView view, MonetDocument document)
        {
            _view = view;
            _document = document;
            Zoom = 100;
        }

        public double Zoom { get; private set; }

        public void DoZoom(double percent)
        {
            Zoom = Math.Max(MinZoom, Math.Min(MaxZoom, percent));
        }

        public void DoSetActualSize()
        {
            DoZoom(100);
        }

        /// <summary>The page fills the view.</summary>
        public void DoFitToWindow()
        {
            FitArea(_document.PageWidth, _document.PageHeight);
        }

        /// <summary>The selected elements fill the view; with nothing selected the zoom stays.</summary>
        public void DoZoomOnSelection()
        {
            if (_document.Selection.Count == 0)
                return;
            Rect area = _document.Selection[0].Bounds;
            foreach (EngineObject obj in _document.Selection)
                area.Union(obj.Bounds);
            FitArea(area.Width, area.Height);
        }

        public void DoZoomIn()
        {
            double next = _steps.FirstOrDefault(s => s > Zoom);
            DoZoom(next > 0 ? next : MaxZoom);
        }

        public void DoZoomOut()
        {
            double previous = _steps.LastOrDefault(s => s < Zoom);
            DoZoom(previous > 0 ? previous : MinZoom);
        }

        // An area of width x height inches fills the view; before the view is laid out the zoom stays.
        private void FitArea(double width, double height)
        {
            if (_view.ActualWidth <= 0 || _view.ActualHeight <= 0 || width <= 0 || height <= 0)
                return;
            DoZoom(Math.Min(_view.ActualWidth / (width * ScreenDpi), _view.ActualHeight / (height * ScreenDpi)) * 100);
        }
    }

    /// <summary>
    /// Makes several selected elements one group, and a selected group its elements again.
    /// </summary>
    public partial class ObjectGroupController
    {
        private readonly MonetDocument _document;

        internal ObjectGroupController(MonetDocument document)
        {
            _document = document;
        }

        public bool CanGroupObjects()
        {
            return _document.Selection.Count > 1;
        }

        public bool CanUngroupObjects()
        {
            return _document.Selection.Count > 0 && _document.Selection.All(o => o.Property is GroupProperty);
        }

        /// <summary>The group takes the place of its first element in the stacking order.</summary>
        public void DoGroupObjects()
        {
            if (!CanGroupObjects())
                return;
            _document.RecordUndo();
            List<EngineObject> members = _document.Objects.Where(o => _document.Selection.Contains(o)).ToList();
            Rect area = members[0].Bounds;
            foreach (EngineObject obj in members)
                area.Union(obj.Bounds);

            GroupProperty group = new GroupProperty { Members = members, GroupedBounds = area };
            EngineObject groupObject = new EngineObject(group, area, members[0].Layer, members[0].Page);
            _document.Objects.Insert(_document.Objects.IndexOf(members[0]), groupObject);
            foreach (EngineObject obj in members)
                _document.Objects.Remove(obj);
            _document.Select(new[] { groupObject });
        }

        /// <summary>
        /// The elements come back where the group now is: moved and sized as the group was since
        /// it was made.
        /// </summary>
        public void DoUngroupObjects()
        {
            if (!CanUngroupObjects())
                return;
            _document.RecordUndo();
            List<EngineObject> released = new List<EngineObject>();
            foreach (EngineObject groupObject in _document.Selection.ToList())
            {
                GroupProperty group = (GroupProperty)groupObject.Property;
                double xScale = group.GroupedBounds.Width > 0 ? groupObject.Bounds.Width / group.GroupedBounds.Width : 1;
                double yScale = group.GroupedBounds.Height > 0 ? groupObject.Bounds.Height / group.GroupedBounds.Height : 1;
                int index = _document.Objects.IndexOf(groupObject);
                _document.Objects.Remove(groupObject);
                foreach (EngineObject member in group.Members)
                {
                    EngineObject obj = member.Clone();
                    obj.Bounds = new Rect(groupObject.Bounds.X + (member.Bounds.X - group.GroupedBounds.X) * xScale,
                                          groupObject.Bounds.Y + (member.Bounds.Y - group.GroupedBounds.Y) * yScale,
                                          member.Bounds.Width * xScale, member.Bounds.Height * yScale);
                    obj.Layer = groupObject.Layer;
                    obj.Page = groupObject.Page;
                    _document.Objects.Insert(index++, obj);
                    released.Add(obj);
                }
            }
            _document.Select(released);
        }
    }

    public partial class ObjectAlignController
    {
        public bool CanAlignVertically() { return _document.Selection.Count > 1; }

        /// <summary>Puts the centres of the selected elements under the first one's.</summary>
        public void DoAlignVertically()
        {
            if (!CanAlignVertically())
                return;
            _document.RecordUndo();
            double middle = _document.Selection[0].Bounds.X + _document.Selection[0].Bounds.Width / 2;
            foreach (EngineObject obj in _document.Selection)
            {
                Rect bounds = obj.Bounds;
                bounds.X = middle - bounds.Width / 2;
                obj.Bounds = bounds;
            }
        }
    }

    public partial class ShapeEffectController
    {
        /// <summary>Text, shapes, graphics and groups can be flipped (they carry a ShapeVariantion).</summary>
        public bool CanSetFlip()
        {
            return _document.Selection.Count > 0 && _document.Selection.All(o => VariantionOf(o.Property) != null);
        }

        public void DoSetFlipVertical()
        {
            Flip(v => v.IsVerticalFlipped = !v.IsVerticalFlipped);
        }

        public void DoSetFlipHorizontal()
        {
            Flip(v => v.IsHorizontalFlipped = !v.IsHorizontalFlipped);
        }

        private void Flip(Action<ShapeVariantion> change)
        {
            if (!CanSetFlip())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
                ChangeVariantion(obj.Property, change);
        }

        // The block is shared with the undo copy, so the changed settings are a new block.
        internal static void ChangeVariantion(ObjectPropertyBase property, Action<ShapeVariantion> change)
        {
            ShapeVariantion v = VariantionOf(property);
            if (v == null)
                return;
            ShapeVariantion changed = new ShapeVariantion
            {
                FrameShape = v.FrameShape,
                IsCutout = v.IsCutout,
                IsKeepInFrame = v.IsKeepInFrame,
                OutlineThickness = v.OutlineThickness,
                IsVerticalFlipped = v.IsVerticalFlipped,
                IsHorizontalFlipped = v.IsHorizontalFlipped,
                RotateAngle = v.RotateAngle,
                SkewAngle = v.SkewAngle
            };
            change(changed);
            SetVariantion(property, changed);
        }

        private static ShapeVariantion VariantionOf(ObjectPropertyBase property)
        {
            if (property is TitleText) return ((TitleText)property).ShapeVariantion;
            if (property is ShapeEffect) return ((ShapeEffect)property).ShapeVariantion;
            if (property is RasterGraphic) return ((RasterGraphic)property).ShapeVariantion;
            if (property is VectorGraphic) return ((VectorGraphic)property).ShapeVariantion;
            if (property is GroupProperty) return ((GroupProperty)property).ShapeVariantion;
            return null;
        }

        private static void SetVariantion(ObjectPropertyBase property, ShapeVariantion variantion)
        {
            if (property is TitleText) ((TitleText)property).ShapeVariantion = variantion;
            else if (property is ShapeEffect) ((ShapeEffect)property).ShapeVariantion = variantion;
            else if (property is RasterGraphic) ((RasterGraphic)property).ShapeVariantion = variantion;
            else if (property is VectorGraphic) ((VectorGraphic)property).ShapeVariantion = variantion;
            else if (property is GroupProperty) ((GroupProperty)property).ShapeVariantion = variantion;
        }
    }

    public partial class PhotoFrameController
    {
        /// <summary>Ends the current round of photo changes; the next change starts a new one.</summary>
        public void EndPhotoFrameEditing()
        {
            if (_editing)
                EndEditing(this, EventArgs.Empty);
        }
    }

    public partial class UserPreferenceController
    {
        public static bool RulersVisible { get; set; }

        public static bool EditToolbarVisible { get; set; } = true;
    }
}
