/*
 * Dialog for listing and editing the layers of a MonetView. Every action goes through the view's
 * LayerController. UpdateData then rebuilds the list and checkbox from the controller, so the
 * window keeps no layer state of its own. Routed-command CanExecute handlers enable actions from
 * the selected LayerDesc or the command parameter, and Executed handlers call the matching
 * controller method. The _updating flag is raised while UI values are being reset, and the
 * Executed handlers check it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MonetEngine;
using MonetData.Struct;
using MonetFramework;

namespace AlreVio.Feature.Layer
{
    public partial class LayerWindow : Window
    {
        private MonetView _view;
        /// <summary>
        /// True only while UpdateData is writing to the list and checkbox; Executed handlers return
        /// early while it is set, so that commands fired by that reset don't call back into the
        /// controller.
        /// </summary>
        private bool _updating = false;

        public LayerWindow(MonetView view)
        {
            InitializeComponent();

            _view = view;

            // Loading is skipped in design mode so the designer doesn't query the layer
            // controller.
            if (false == DesignerProperties.GetIsInDesignMode(this))
            {
                UpdateData(false);
            }
        }

        /// <summary>
        /// Only the controller-to-UI direction is implemented: with bUItoData true it returns
        /// without touching anything.
        /// </summary>
        private void UpdateData(bool bUItoData)
        {
            if (bUItoData)
            {
                return;
            }

            _updating = true;

            List<LayerDesc> layerDescs = new List<LayerDesc>();

            // If DoGetLayers reports failure, the list keeps whatever it showed before, but the
            // checkbox is still refreshed below.
            if (_view.LayerController.DoGetLayers(ref layerDescs))
            {
                // The default view belongs to the collection, so when the list is bound to that
                // same list it shows the sort added here: the highest LayerIndex comes first, e.g.
                // indices 0,1,2 appear as 2,1,0.
                ICollectionView view = CollectionViewSource.GetDefaultView(layerDescs);
                view.SortDescriptions.Add(new SortDescription("LayerIndex", ListSortDirection.Descending));
                view.Refresh();

                // Clearing ItemsSource first forces the ListBox to rebind even if it somehow held
                // the same reference.
                lstLayers.ItemsSource = null;
                lstLayers.ItemsSource = layerDescs;
            }

            bool bEditAllLayers = false;
            if (_view.LayerController.DoGetEditAllLayers(ref bEditAllLayers))
            {
                chkEditAllLayers.IsChecked = bEditAllLayers;
            }

            _updating = false;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window when it was opened with ShowDialog.
            DialogResult = true;
        }

        private void AddLayerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void AddLayerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            List<LayerDesc> layerDescs = new List<LayerDesc>();
            if (_view.LayerController.DoGetLayers(ref layerDescs))
            {
                // Picks the lowest unused "Layer N" name, compared case-insensitively. With "Layer
                // 1" and "layer 2" present, i=1 and i=2 match and "Layer 3" is added. Exactly one
                // layer is added, and nothing happens if DoGetLayers fails.
                for (int i = 1; i < int.MaxValue; i++)
                {
                    String strNewLayerName = String.Format("Layer {0}", i);
                    bool bNameExist = false;

                    foreach (LayerDesc layerDesc in layerDescs)
                    {
                        if (String.Compare(strNewLayerName, layerDesc.LayerName, true) == 0)
                        {
                            bNameExist = true;
                            break;
                        }
                    }

                    if (false == bNameExist)
                    {
                        _view.LayerController.DoAddLayer(strNewLayerName);
                        UpdateData(false);
                        break;
                    }
                }
            }

            e.Handled = true;
        }

        private void RemoveLayerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool bCanExecute = false;

            // IsInitialized guards against CanExecute queries arriving before the list exists.
            if (this.IsInitialized)
            {
                if (null != lstLayers.SelectedItem)
                {
                    LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;
                    // The current layer can never be removed.
                    bCanExecute = !layerDesc.IsCurrentLayer;
                }
            }

            e.CanExecute = bCanExecute;
            e.Handled = true;
        }

        private void RemoveLayerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            // Uses the selection rather than e.Parameter; CanExecute has already required a
            // non-current selected layer.
            LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;
            _view.LayerController.DoRemoveLayer(layerDesc.LayerIndex);

            UpdateData(false);

            e.Handled = true;
        }

        private void RenameLayerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool bCanExecute = false;

            if (this.IsInitialized)
            {
                bCanExecute = (null != lstLayers.SelectedItem);
            }

            e.CanExecute = bCanExecute;
            e.Handled = true;
        }

        private void RenameLayerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;

            // The prompt is prefilled with the existing name; the rename happens only when the
            // dialog returns true, so cancelling or closing changes nothing.
            PromptWindow pw = new PromptWindow();
            pw.Owner = MonetApplication.Me.MainWindow;
            pw.Title = App.StrDict["strNewLayerName"];
            pw.Input = layerDesc.LayerName;

            bool? bResult = pw.ShowDialog();
            if (bResult.HasValue && bResult.Value)
            {
                _view.LayerController.DoRenameLayer(layerDesc.LayerIndex, pw.Input);
                UpdateData(false);
            }

            e.Handled = true;
        }

        private void MoveLayerUpCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool bCanExecute = false;

            if (this.IsInitialized)
            {
                if (null != lstLayers.SelectedItem)
                {
                    LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;
                    // Count - 1 is treated as the topmost index. With 3 layers, index 1 gives 2 >
                    // 1, so it can move up, while index 2 gives 2 > 2, which is false.
                    bCanExecute = ((lstLayers.Items.Count - 1) > layerDesc.LayerIndex);
                }
            }

            e.CanExecute = bCanExecute;
            e.Handled = true;
        }

        private void MoveLayerUpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            if (null != lstLayers.SelectedItem)
            {
                LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;
                _view.LayerController.DoMoveForwardOneLayer(layerDesc.LayerIndex);

                UpdateData(false);
            }

            e.Handled = true;
        }

        private void MoveLayerDownCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool bCanExecute = false;

            if (this.IsInitialized)
            {
                if (null != lstLayers.SelectedItem)
                {
                    LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;
                    // Index 0 is the bottom layer and can't move further down.
                    bCanExecute = (0 < layerDesc.LayerIndex);
                }
            }

            e.CanExecute = bCanExecute;
            e.Handled = true;
        }

        private void MoveLayerDownCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            if (null != lstLayers.SelectedItem)
            {
                LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;
                _view.LayerController.DoMoveBackwardOneLayer(layerDesc.LayerIndex);

                UpdateData(false);
            }

            e.Handled = true;
        }

        private void MoveAllToLayerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void MoveAllToLayerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Searches the list items, in their displayed order, for the layer flagged as current
            // and passes its index to DoMoveToLayer. If none is flagged, nothing is sent to the
            // controller.
            LayerDesc layerDesc = null;
            for (int i = 0; i < lstLayers.Items.Count; i++)
            {
                LayerDesc temp = lstLayers.Items[i] as LayerDesc;
                if (temp.IsCurrentLayer)
                {
                    layerDesc = temp;
                    break;
                }
            }

            if (null != layerDesc)
            {
                _view.LayerController.DoMoveToLayer(layerDesc.LayerIndex);

                UpdateData(false);
            }

            e.Handled = true;
        }

        private void SetCurrentLayerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void SetCurrentLayerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            e.Handled = true;
        }

        private void SetLayerVisibleCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void SetLayerVisibleCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            // The toggle commands take the row's LayerDesc from e.Parameter, not from the
            // selection. They don't call UpdateData afterwards, so the list isn't rebuilt.
            LayerDesc layerDesc = e.Parameter as LayerDesc;
            _view.LayerController.DoToggleLayerVisible(layerDesc.LayerIndex);

            e.Handled = true;
        }

        private void SetLayerPrintableCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void SetLayerPrintableCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            LayerDesc layerDesc = e.Parameter as LayerDesc;
            _view.LayerController.DoToggleLayerPrintable(layerDesc.LayerIndex);

            e.Handled = true;
        }

        private void SetLayerLockedCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The current layer can't be locked. With a null parameter CanExecute is left unset,
            // which keeps the command disabled.
            LayerDesc layerDesc = e.Parameter as LayerDesc;

            if (null != layerDesc)
            {
                e.CanExecute = !layerDesc.IsCurrentLayer;
            }

            e.Handled = true;
        }

        private void SetLayerLockedCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            LayerDesc layerDesc = e.Parameter as LayerDesc;
            _view.LayerController.DoToggleLayerLocked(layerDesc.LayerIndex);

            e.Handled = true;
        }

        private void SetEditAllLayersCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void SetEditAllLayersCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_updating)
            {
                return;
            }

            // Toggles the controller's edit-all flag; the checkbox is not re-read from the
            // controller here.
            _view.LayerController.DoToggleEditAllLayers();

            e.Handled = true;
        }

        private void lstLayers_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (null != lstLayers.SelectedItem)
            {
                LayerDesc layerDesc = lstLayers.SelectedItem as LayerDesc;

                // A layer becomes current only if it isn't already current, is visible and is
                // unlocked; otherwise the double-click does nothing except mark the event handled.
                if ((false == layerDesc.IsCurrentLayer) && (layerDesc.Visible) && (false == layerDesc.Locked))
                {
                    _view.LayerController.DoChangeToLayer(layerDesc.LayerIndex);
                    UpdateData(false);
                }
            }

            e.Handled = true;
        }
    }
}
