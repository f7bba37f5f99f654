/*
 * Builds a designer submenu on the shared context menu. AppendDesignerMenu appends a separator and
 * a blue-labelled header item under which it nests Layers, Align, Text (Outline, Spacing, Style),
 * Special effects, Shape, two photo items and a rulers toggle. Every leaf item has the given view
 * as its CommandTarget, so command routing starts from that view. Some leaves carry fixed
 * parameters, such as an alignment, a thickness or a shape number. Others forward arg or pass
 * nothing. Nothing here clears the menu, so each call appends another full copy after a new
 * separator.
 */
using System.Windows.Controls;
using System.Windows.Media;
using AlreVio;
using MonetData.Enum;
using MonetEngine;
using MonetFramework;
using MonetShell.Commands;

namespace PrintArtistNetShell
{
    class MyContextMenuManager : ContextMenuManager
    {
        /// <summary>
        /// One ContextMenu instance kept for the life of the manager, and AppendDesignerMenu adds
        /// to it.
        /// </summary>
        ContextMenu _mainMain = new ContextMenu();

        /// <summary>
        /// view becomes the command target of every leaf item. arg is forwarded as the parameter
        /// only to the rotate/skew, advanced colour and both photo items.
        /// </summary>
        private void AppendDesignerMenu(MonetView view, object arg)
        {
            _mainMain.Items.Add(new Separator());
            // Header texts come from the application's string dictionary. This parent item carries
            // no command.
            var designer = new MenuItem {Header = App.StrDict["strMenuDesignerMenu"], Foreground = new SolidColorBrush(Colors.Blue)};
            _mainMain.Items.Add(designer);

            // Layer
            var layer = new MenuItem {Header = App.StrDict["strMenuLayers"]};
            // No CommandParameter is set, so the layer dialog command runs with a null parameter.
            layer.Command = DialogCommands.StartLayerPropertyDialogCommand;
            layer.CommandTarget = view;
            designer.Items.Add(layer);

            // Align
            var align = new MenuItem { Header = App.StrDict["strMenuAlign"] };
            designer.Items.Add(align);
            var subAlign = new MenuItem { Header = App.StrDict["strMenuTop"] };
            subAlign.Command = EditCommands.SetTextVerticalAlignmentCommand;
            // The three Align items share one command and differ only in the VertAlignment value
            // passed.
            subAlign.CommandParameter = VertAlignment.ALIGN_TOP;
            subAlign.CommandTarget = view;
            align.Items.Add(subAlign);
            subAlign = new MenuItem { Header = App.StrDict["strMenuMiddle"] };
            subAlign.Command = EditCommands.SetTextVerticalAlignmentCommand;
            subAlign.CommandParameter = VertAlignment.ALIGN_MIDDLE;
            subAlign.CommandTarget = view;
            align.Items.Add(subAlign);
            subAlign = new MenuItem { Header = App.StrDict["strMenuBottom"] };
            subAlign.Command = EditCommands.SetTextVerticalAlignmentCommand;
            subAlign.CommandParameter = VertAlignment.ALIGN_BOTTOM;
            subAlign.CommandTarget = view;
            align.Items.Add(subAlign);

            // Text
            var text = new MenuItem { Header = App.StrDict["strMenuText"] };
            designer.Items.Add(text);

            // Outline
            var outline = new MenuItem { Header = App.StrDict["strMenuOutline"] };
            text.Items.Add(outline);

            // 0 pt
            var menuItem = new MenuItem { Header = "0 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            menuItem.CommandParameter = 0;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // 0.25 pt
            menuItem = new MenuItem { Header = "0.25 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            menuItem.CommandParameter = 25;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // 0,50 pt
            menuItem = new MenuItem { Header = "0,50 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            // 50 stands for half a point on the same hundredths scale.
            menuItem.CommandParameter = 50;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // 0.75 pt
            menuItem = new MenuItem { Header = "0.75 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            menuItem.CommandParameter = 75;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // 1 pt
            menuItem = new MenuItem { Header = "1 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            menuItem.CommandParameter = 100;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // 2 pt
            menuItem = new MenuItem { Header = "2 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            menuItem.CommandParameter = 200;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // 3 pt
            menuItem = new MenuItem { Header = "3 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            menuItem.CommandParameter = 300;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // 4 pt
            menuItem = new MenuItem { Header = "4 pt" };
            menuItem.Command = EditCommands.SetOutlineThicknessCommand;
            menuItem.CommandParameter = 400;
            menuItem.CommandTarget = view;
            outline.Items.Add(menuItem);

            // Spacing
            var spacing = new MenuItem { Header = App.StrDict["strMenuSpacing"] };
            // Spacing opens the character and frame dialog instead of applying a value directly.
            spacing.Command = DialogCommands.StartCharacterAndFrameDialogCommand;
            spacing.CommandTarget = view;
            text.Items.Add(spacing);

            // Style
            var style = new MenuItem { Header = App.StrDict["strMenuStyle"] };
            style.Command = DialogCommands.StartTextStyleDialogCommand;
            style.CommandTarget = view;
            text.Items.Add(style);

            // Effects
            var effect = new MenuItem { Header = App.StrDict["strMenuSpecialEffects"] };
            designer.Items.Add(effect);

            // My effect...
            var customEffect = new MenuItem { Header = App.StrDict["strMenuEffect"] };
            customEffect.Command = DialogCommands.StartCustomSpecialEffectDialogCommand;
            // The explicit null matches the default for CommandParameter.
            customEffect.CommandParameter = null;
            customEffect.CommandTarget = view;
            effect.Items.Add(customEffect);

            // Distorstion... 
            var distortion = new MenuItem { Header = App.StrDict["strMenuRotationSkewAngles"] };
            distortion.Command = DialogCommands.StartRotateSkewDialogCommand;
            // The rotate/skew dialog receives the caller's arg unchanged.
            distortion.CommandParameter = arg;
            distortion.CommandTarget = view;
            effect.Items.Add(distortion);

            // Shape
            var shape = new MenuItem { Header = App.StrDict["strMenuShape"] };
            designer.Items.Add(shape);

            var frameShape = new MenuItem { Header = App.StrDict["strMenuFrameShape"] };
            shape.Items.Add(frameShape);

            var rectShape = new MenuItem { Header = App.StrDict["strMenuRectangle"] };
            // Frame shapes are passed as plain integers: 0 for the rectangle item, 1 for curve up
            // and 2 for curve down, matching the header keys.
            rectShape.Command = EditCommands.SetFrameShapeCommand;
            rectShape.CommandParameter = 0;
            rectShape.CommandTarget = view;
            frameShape.Items.Add(rectShape);

            var curveUp = new MenuItem { Header = App.StrDict["strMenuCurveup"] };
            curveUp.Command = EditCommands.SetFrameShapeCommand;
            curveUp.CommandParameter = 1;
            curveUp.CommandTarget = view;
            frameShape.Items.Add(curveUp);

            var downShape = new MenuItem { Header = App.StrDict["strMenuCurvedown"] };
            downShape.Command = EditCommands.SetFrameShapeCommand;
            downShape.CommandParameter = 2;
            downShape.CommandTarget = view;
            frameShape.Items.Add(downShape);

            var fileDlg = new MenuItem { Header = App.StrDict["strMenuColor"] };
            // This item opens the custom colour dialog with a null parameter. The next item opens
            // the advanced colour dialog and forwards arg.
            fileDlg.Command = DialogCommands.StartCustomColorDialogCommand;
            fileDlg.CommandParameter = null;
            fileDlg.CommandTarget = view;
            shape.Items.Add(fileDlg);

            var advance = new MenuItem {Header = App.StrDict["strMenuAdvancedColor"]};
            advance.Command = DialogCommands.StartAdvancedColorDialogCommand;
            advance.CommandParameter = arg;
            advance.CommandTarget = view;
            shape.Items.Add(advance);

            //Photo
            var clipboard = new MenuItem { Header = App.StrDict["strMenuAddPhotofromClipboard"] };
            // Both photo items share the view and arg, and differ only in the source command
            // (clipboard or scanner).
            clipboard.Command = EditCommands.AddPhotoFromClipboardCommand;
            clipboard.CommandParameter = arg;
            clipboard.CommandTarget = view;
            designer.Items.Add(clipboard);

            var scanner = new MenuItem { Header = App.StrDict["strMenuAddPhotofromScanner"] };
            scanner.Command = EditCommands.AddPhotoFromScannerCommand;
            scanner.CommandParameter = arg;
            scanner.CommandTarget = view;
            designer.Items.Add(scanner);

            //rulersVisible
            var rulersVisible = new MenuItem { Header = App.StrDict["strMenuRulersandGuides"] };
            // The item is checkable but its starting IsChecked is not set here.
            rulersVisible.IsCheckable = true;
            rulersVisible.Command = PreferenceCommands.SetRulersVisibleCommand;
            // The MenuItem itself is the parameter, so the command can read its IsChecked state.
            rulersVisible.CommandParameter = rulersVisible;
            rulersVisible.CommandTarget = view;
            designer.Items.Add(rulersVisible);
        }

    }

}
