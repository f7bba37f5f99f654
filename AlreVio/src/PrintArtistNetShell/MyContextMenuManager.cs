/*
 * Builds the right-click menu for a MonetView, reusing one ContextMenu that is emptied and
 * refilled on every popup. The menu holds a separator and one blue Designer item, and every other
 * entry sits in submenus under it. Each entry is bound to a routed command from the Monet command
 * classes, with the clicked view as its command target. Some entries also pass the popup argument
 * as their parameter, and the dialog entries use it to open on the clicked content. Headers come
 * from the application's string dictionary, except the outline sizes, which are fixed text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MonetEngine;
using MonetFramework;
using MonetShell.Commands;
using MonetData.Enum;
using System.Windows.Media;

namespace PrintArtistNetShell
{
    class MyContextMenuManager: ContextMenuManager
    {        
        
        #region ContextMenu
        /// <summary>
        /// One menu object serves every view and every popup. Because it is a field, items from the
        /// last popup remain until OnPopupContextMenu clears them.
        /// </summary>
        ContextMenu _mainMain = new ContextMenu();                

        /// <summary>
        /// Shows the right-click menu of the view: the designer submenu, aimed at the view that
        /// was clicked. The menu is emptied first, so each right click has one submenu.
        /// </summary>
        protected override void OnPopupContextMenu(MonetView view, object arg)
        {
            // The menu is closed before it is cleared and rebuilt, so it is then opened fresh at
            // the new target and cursor position rather than left open over the old one.
            _mainMain.IsOpen = false;
            _mainMain.Items.Clear();

            AppendDesignerMenu(view, arg);

            _mainMain.PlacementTarget = view;
            // MousePoint places the menu at the cursor, relative to the view just set as the
            // placement target.
            _mainMain.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
            _mainMain.IsOpen = true;
        }

        /// <summary>
        /// Adds a separator and then the single Designer item; every other entry is nested inside
        /// that item. Because the menu was just cleared, the separator is always its first item.
        /// </summary>
        private void AppendDesignerMenu(MonetView view, Object arg)
        {
            _mainMain.Items.Add(new Separator());
            //Designer Menu
            MenuItem menuItem_Designer = new MenuItem();
            {
                menuItem_Designer.Header = AlreVio.App.StrDict["strMenuDesignerMenu"];
                // The Designer item has no command; it only opens its submenu, and the blue brush
                // sets it apart as the menu's heading.
                menuItem_Designer.Foreground = new SolidColorBrush(Colors.Blue);
                _mainMain.Items.Add(menuItem_Designer);
            }

            // Layers
            MenuItem menuItem_LayerDialog = new MenuItem();
            {
                menuItem_LayerDialog.Header = AlreVio.App.StrDict["strMenuLayers"];
                // Opens the layer dialog for the view with no parameter. The explicit cast to
                // IInputElement throws while the menu is being built if the view does not
                // implement that interface, and the same cast is repeated for every entry.
                menuItem_LayerDialog.Command = DialogCommands.StartLayerPropertyDialogCommand;
                menuItem_LayerDialog.CommandTarget = (IInputElement)view;
                menuItem_Designer.Items.Add(menuItem_LayerDialog);
                #region Align
                {
                    // All three alignment entries send the same command and differ only in the
                    // VertAlignment value passed as the parameter: Top, Middle or Bottom.
                    MenuItem menuItem_Align = new MenuItem();
                    menuItem_Align.Header = AlreVio.App.StrDict["strMenuAlign"];
                    menuItem_Designer.Items.Add(menuItem_Align);

                    MenuItem menuItem_AlignTop = new MenuItem();
                    {
                        menuItem_AlignTop.Header = AlreVio.App.StrDict["strMenuTop"];
                        menuItem_AlignTop.Command = EditCommands.SetTextVerticalAlignmentCommand;
                        menuItem_AlignTop.CommandParameter = VertAlignment.Top;
                        menuItem_AlignTop.CommandTarget = (IInputElement)view;
                        menuItem_Align.Items.Add(menuItem_AlignTop);
                    }

                    MenuItem menuItem_AlignCenter = new MenuItem();
                    {
                        menuItem_AlignCenter.Header = AlreVio.App.StrDict["strMenuMiddle"];
                        menuItem_AlignCenter.Command = EditCommands.SetTextVerticalAlignmentCommand;
                        menuItem_AlignCenter.CommandParameter = VertAlignment.Middle;
                        menuItem_AlignCenter.CommandTarget = (IInputElement)view;
                        menuItem_Align.Items.Add(menuItem_AlignCenter);
                    }

                    MenuItem menuItem_AlignBottom = new MenuItem();
                    {
                        menuItem_AlignBottom.Header = AlreVio.App.StrDict["strMenuBottom"];
                        menuItem_AlignBottom.Command = EditCommands.SetTextVerticalAlignmentCommand;
                        menuItem_AlignBottom.CommandParameter = VertAlignment.Bottom;
                        menuItem_AlignBottom.CommandTarget = (IInputElement)view;
                        menuItem_Align.Items.Add(menuItem_AlignBottom);
                    }

                }
                #endregion
                #region Text
                {
                    MenuItem menuItemText = new MenuItem();
                    menuItemText.Header = AlreVio.App.StrDict["strMenuText"];
                    menuItem_Designer.Items.Add(menuItemText);

                    MenuItem menuItem_Outline = new MenuItem();
                    menuItem_Outline.Header = AlreVio.App.StrDict["strMenuOutline"];
                    menuItemText.Items.Add(menuItem_Outline);

                    // Outline thickness is passed as a boxed int in hundredths of a point. The
                    // header "0.25 pt" sends 25, "1 pt" sends 100 and "4 pt" sends 400, and 0
                    // removes the outline.
                    MenuItem menuItem_0 = new MenuItem();
                    menuItem_0.Header = "0 pt";
                    menuItem_0.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_0.CommandTarget = (IInputElement)view;
                    menuItem_0.CommandParameter = 0;
                    menuItem_Outline.Items.Add(menuItem_0);

                    MenuItem menuItem_1 = new MenuItem();
                    menuItem_1.Header = "0.25 pt";
                    menuItem_1.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_1.CommandTarget = (IInputElement)view;
                    menuItem_1.CommandParameter = 25;
                    menuItem_Outline.Items.Add(menuItem_1);

                    MenuItem menuItem_1b = new MenuItem();
                    menuItem_1b.Header = "0,50 pt";
                    menuItem_1b.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_1b.CommandTarget = (IInputElement)view;
                    menuItem_1b.CommandParameter = 50;
                    menuItem_Outline.Items.Add(menuItem_1b);

                    MenuItem menuItem_1c = new MenuItem();
                    menuItem_1c.Header = "0.75 pt";
                    menuItem_1c.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_1c.CommandTarget = (IInputElement)view;
                    menuItem_1c.CommandParameter = 75;
                    menuItem_Outline.Items.Add(menuItem_1c);

                    MenuItem menuItem_2 = new MenuItem();
                    menuItem_2.Header = "1 pt";
                    menuItem_2.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_2.CommandTarget = (IInputElement)view;
                    menuItem_2.CommandParameter = 100;
                    menuItem_Outline.Items.Add(menuItem_2);

                    MenuItem menuItem_3 = new MenuItem();
                    menuItem_3.Header = "2 pt";
                    menuItem_3.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_3.CommandTarget = (IInputElement)view;
                    menuItem_3.CommandParameter = 200;
                    menuItem_Outline.Items.Add(menuItem_3);

                    MenuItem menuItem_4 = new MenuItem();
                    menuItem_4.Header = "3 pt";
                    menuItem_4.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_4.CommandTarget = (IInputElement)view;
                    menuItem_4.CommandParameter = 300;
                    menuItem_Outline.Items.Add(menuItem_4);

                    MenuItem menuItem_5 = new MenuItem();
                    menuItem_5.Header = "4 pt";
                    menuItem_5.Command = EditCommands.SetOutlineThicknessCommand;
                    menuItem_5.CommandTarget = (IInputElement)view;
                    menuItem_5.CommandParameter = 400;
                    menuItem_Outline.Items.Add(menuItem_5);

                    MenuItem menuItem_TextFont = new MenuItem();
                    menuItem_TextFont.Header = AlreVio.App.StrDict["strMenuFont"];
                    menuItem_TextFont.Command = DialogCommands.StartFontDialogCommand;
                    // The font dialog starts at the font of the text the menu was opened on.
                    menuItem_TextFont.CommandParameter = arg;
                    menuItem_TextFont.CommandTarget = (IInputElement)view;
                    menuItemText.Items.Add(menuItem_TextFont);

                    MenuItem menuItem_TextSpacing = new MenuItem();
                    menuItem_TextSpacing.Header = AlreVio.App.StrDict["strMenuSpacing"];
                    // Spacing opens the character-and-frame dialog with no parameter, unlike the
                    // font entry above it.
                    menuItem_TextSpacing.Command = DialogCommands.StartCharacterAndFrameDialogCommand;
                    menuItem_TextSpacing.CommandTarget = (IInputElement)view;
                    menuItemText.Items.Add(menuItem_TextSpacing);

                    MenuItem menuItem_TextStyle = new MenuItem();
                    menuItem_TextStyle.Header = AlreVio.App.StrDict["strMenuStyle"];
                    menuItem_TextStyle.Command = DialogCommands.StartTextStyleDialogCommand;
                    menuItem_TextStyle.CommandTarget = (IInputElement)view;
                    menuItemText.Items.Add(menuItem_TextStyle);
                }
                #endregion
                #region SpecialEffect
                {
                    MenuItem menuItem_SpecialEffect = new MenuItem();
                    menuItem_SpecialEffect.Header = AlreVio.App.StrDict["strMenuSpecialEffects"];
                    menuItem_Designer.Items.Add(menuItem_SpecialEffect);

                    MenuItem menuItem_SpecialEffectSub = new MenuItem();
                    menuItem_SpecialEffectSub.Header = AlreVio.App.StrDict["strMenuEffect"];
                    // The effect dialog gets a null parameter, while the rotation and skew dialog
                    // below it gets the popup argument.
                    menuItem_SpecialEffectSub.Command = DialogCommands.StartCustomSpecialEffectDialogCommand;
                    menuItem_SpecialEffectSub.CommandParameter = null;
                    menuItem_SpecialEffectSub.CommandTarget = (IInputElement)view;
                    menuItem_SpecialEffect.Items.Add(menuItem_SpecialEffectSub);

                    MenuItem menuItem_SpecialRotSke = new MenuItem();
                    menuItem_SpecialRotSke.Header = AlreVio.App.StrDict["strMenuRotationSkewAngles"];
                    menuItem_SpecialRotSke.Command = DialogCommands.StartRotateSkewDialogCommand;
                    menuItem_SpecialRotSke.CommandParameter = arg;
                    menuItem_SpecialRotSke.CommandTarget = (IInputElement)view;
                    menuItem_SpecialEffect.Items.Add(menuItem_SpecialRotSke);

                }
                #endregion
                #region Shape
                {
                    MenuItem menuItem_Shape = new MenuItem();
                    menuItem_Shape.Header = AlreVio.App.StrDict["strMenuShape"];
                    menuItem_Designer.Items.Add(menuItem_Shape);

                    MenuItem menuItem_Form = new MenuItem();
                    menuItem_Form.Header = AlreVio.App.StrDict["strMenuFrameShape"];
                    menuItem_Shape.Items.Add(menuItem_Form);

                    // Frame shapes are sent as int codes to one shared command: 0 for rectangle, 1
                    // for curve up and 2 for curve down.
                    MenuItem menuItem_Rectangle = new MenuItem();
                    menuItem_Rectangle.Header = AlreVio.App.StrDict["strMenuRectangle"];
                    menuItem_Rectangle.Command = EditCommands.SetFrameShapeCommand;
                    menuItem_Rectangle.CommandTarget = (IInputElement)view;
                    menuItem_Rectangle.CommandParameter = 0;
                    menuItem_Form.Items.Add(menuItem_Rectangle);

                    MenuItem menuItem_CurveUp = new MenuItem();
                    menuItem_CurveUp.Header = AlreVio.App.StrDict["strMenuCurveup"];
                    menuItem_CurveUp.Command = EditCommands.SetFrameShapeCommand;
                    menuItem_CurveUp.CommandTarget = (IInputElement)view;
                    menuItem_CurveUp.CommandParameter = 1;
                    menuItem_Form.Items.Add(menuItem_CurveUp);

                    MenuItem menuItem_CurveDown = new MenuItem();
                    menuItem_CurveDown.Header = AlreVio.App.StrDict["strMenuCurvedown"];
                    menuItem_CurveDown.Command = EditCommands.SetFrameShapeCommand;
                    menuItem_CurveDown.CommandTarget = (IInputElement)view;
                    menuItem_CurveDown.CommandParameter = 2;
                    menuItem_Form.Items.Add(menuItem_CurveDown);

                    MenuItem menuItem_Color = new MenuItem();
                    menuItem_Color.Header = AlreVio.App.StrDict["strMenuColor"];
                    // The plain color dialog gets null, while the advanced color dialog receives
                    // the popup argument.
                    menuItem_Color.Command = DialogCommands.StartCustomColorDialogCommand;
                    menuItem_Color.CommandParameter = null;
                    menuItem_Color.CommandTarget = (IInputElement)view;
                    menuItem_Shape.Items.Add(menuItem_Color);

                    MenuItem menuItem_AdVColor = new MenuItem();
                    menuItem_AdVColor.Header = AlreVio.App.StrDict["strMenuAdvancedColor"];
                    menuItem_AdVColor.Command = DialogCommands.StartAdvancedColorDialogCommand;
                    menuItem_AdVColor.CommandParameter = arg;
                    menuItem_AdVColor.CommandTarget = (IInputElement)view;
                    menuItem_Shape.Items.Add(menuItem_AdVColor);
                }
                #endregion
                #region Add Photo
                {
                    //Add Photo from Clipboard
                    MenuItem menuItem_AddPhoto = new MenuItem();
                    // Both photo entries sit directly under Designer rather than in a submenu, and
                    // both pass the popup argument so the command knows what was clicked.
                    menuItem_AddPhoto.Header = AlreVio.App.StrDict["strMenuAddPhotofromClipboard"];
                    menuItem_AddPhoto.Command = EditCommands.AddPhotoFromClipboardCommand;
                    menuItem_AddPhoto.CommandParameter = arg;
                    menuItem_AddPhoto.CommandTarget = (IInputElement)view;
                    menuItem_Designer.Items.Add(menuItem_AddPhoto);

                    //Add Photo from Scanner
                    menuItem_AddPhoto = new MenuItem();
                    menuItem_AddPhoto.Header = AlreVio.App.StrDict["strMenuAddPhotofromScanner"];
                    menuItem_AddPhoto.Command = EditCommands.AddPhotoFromScannerCommand;
                    menuItem_AddPhoto.CommandParameter = arg;
                    menuItem_AddPhoto.CommandTarget = (IInputElement)view;
                    menuItem_Designer.Items.Add(menuItem_AddPhoto);
                }
                #endregion
                #region Rulers
                {

                    //show/hide ruler              
                    MenuItem menuItem_RuleShow = new MenuItem();
                    menuItem_RuleShow.Header = AlreVio.App.StrDict["strMenuRulersandGuides"];
                    // Because the entry is checkable, WPF flips IsChecked on each click. The entry
                    // passes itself as the parameter, so the command receives the item and can
                    // read that state. A new item is built on every popup, so it starts unchecked
                    // each time unless the command sets it.
                    menuItem_RuleShow.IsCheckable = true;
                    menuItem_RuleShow.Command = PreferenceCommands.SetRulersVisibleCommand;
                    menuItem_RuleShow.CommandParameter = menuItem_RuleShow;
                    menuItem_RuleShow.CommandTarget = (IInputElement)view;
                    menuItem_Designer.Items.Add(menuItem_RuleShow);
                }
                #endregion
            }

        }
        #endregion
    }
}
