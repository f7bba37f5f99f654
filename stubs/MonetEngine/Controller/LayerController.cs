// Stand-in for MonetEngine.Controller.LayerController: the document's layers (name, shown,
// printed, locked), which one new elements go on, and whether every layer can be edited at once.
using System.Collections.Generic;
using System.Linq;
using MonetData.Struct;

namespace MonetEngine.Controller
{
    public partial class LayerController
    {
        private readonly MonetDocument _document;

        internal LayerController(MonetDocument document)
        {
            _document = document;
        }

        private List<LayerDesc> Layers
        {
            get { return _document.Layers; }
        }

        private LayerDesc Find(int layerIndex)
        {
            return Layers.FirstOrDefault(l => l.LayerIndex == layerIndex);
        }

        // The layer about to be changed, after an undo step is recorded; null when there is none.
        private LayerDesc Change(int layerIndex)
        {
            LayerDesc layer = Find(layerIndex);
            if (layer != null)
                _document.RecordUndo();
            return layer;
        }

        /// <summary>Copies of the layers, front layer last.</summary>
        public bool DoGetLayers(ref List<LayerDesc> layerDescs)
        {
            layerDescs = Layers.Select(l => new LayerDesc
            {
                LayerIndex = l.LayerIndex,
                LayerName = l.LayerName,
                IsCurrentLayer = l.LayerIndex == _document.CurrentLayer,
                Visible = l.Visible,
                Printable = l.Printable,
                Locked = l.Locked
            }).ToList();
            return true;
        }

        public bool DoGetEditAllLayers(ref bool editAllLayers)
        {
            editAllLayers = _document.EditAllLayers;
            return true;
        }

        public void DoToggleEditAllLayers()
        {
            _document.EditAllLayers = !_document.EditAllLayers;
        }

        /// <summary>Adds a layer in front of the others and makes it the current one.</summary>
        public void DoAddLayer(string layerName)
        {
            _document.RecordUndo();
            int index = Layers.Count == 0 ? 0 : Layers.Max(l => l.LayerIndex) + 1;
            Layers.Add(new LayerDesc { LayerIndex = index, LayerName = layerName, Visible = true, Printable = true });
            DoChangeToLayer(index);
        }

        /// <summary>Removes a layer and what is on it; the last layer stays.</summary>
        public void DoRemoveLayer(int layerIndex)
        {
            LayerDesc layer = Find(layerIndex);
            if (layer == null || Layers.Count < 2)
                return;
            _document.RecordUndo();
            _document.Objects.RemoveAll(o => o.Layer == layerIndex);
            _document.Select(_document.Selection.Where(o => o.Layer != layerIndex).ToList());
            Layers.Remove(layer);
            if (_document.CurrentLayer == layerIndex)
                DoChangeToLayer(Layers[Layers.Count - 1].LayerIndex);
        }

        public void DoRenameLayer(int layerIndex, string layerName)
        {
            LayerDesc layer = Change(layerIndex);
            if (layer != null)
                layer.LayerName = layerName;
        }

        public void DoMoveForwardOneLayer(int layerIndex)
        {
            int position = Layers.FindIndex(l => l.LayerIndex == layerIndex);
            if (position >= 0 && position < Layers.Count - 1)
                Swap(position, position + 1);
        }

        public void DoMoveBackwardOneLayer(int layerIndex)
        {
            int position = Layers.FindIndex(l => l.LayerIndex == layerIndex);
            if (position > 0)
                Swap(position, position - 1);
        }

        private void Swap(int a, int b)
        {
            _document.RecordUndo();
            LayerDesc keep = Layers[a];
            Layers[a] = Layers[b];
            Layers[b] = keep;
        }

        /// <summary>Moves the selected elements onto the layer.</summary>
        public void DoMoveToLayer(int layerIndex)
        {
            if (Find(layerIndex) == null || _document.Selection.Count == 0)
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
                obj.Layer = layerIndex;
        }

        public void DoChangeToLayer(int layerIndex)
        {
            if (Find(layerIndex) == null)
                return;
            _document.CurrentLayer = layerIndex;
            foreach (LayerDesc layer in Layers)
                layer.IsCurrentLayer = layer.LayerIndex == layerIndex;
            if (!_document.EditAllLayers)
                _document.Select(_document.Selection.Where(o => o.Layer == layerIndex).ToList());
        }

        public void DoToggleLayerVisible(int layerIndex)
        {
            LayerDesc layer = Change(layerIndex);
            if (layer != null)
                layer.Visible = !layer.Visible;
        }

        public void DoToggleLayerPrintable(int layerIndex)
        {
            LayerDesc layer = Change(layerIndex);
            if (layer != null)
                layer.Printable = !layer.Printable;
        }

        public void DoToggleLayerLocked(int layerIndex)
        {
            LayerDesc layer = Change(layerIndex);
            if (layer != null)
                layer.Locked = !layer.Locked;
        }
    }
}
