/*
 * Defines a shared set of WPF routed UI commands for the photo-effect UI: one per image effect or
 * tool, plus undo and redo. Each command is a single static instance created when the class is
 * first used. Menus, buttons and key bindings refer to these instances, and command bindings up
 * the element tree handle them. WPF matches a command to its bindings by that instance, so a
 * binding on one of these fields responds only to that field's command object. No command here
 * does any work itself.
 */
namespace Telranix.PhotoEffectUILib.Base
{
    using System.Windows.Input;

    public static class EffectCommands
    {
        /// <summary>
        /// Each command passes the same string as both its display text and its name, with this
        /// class as owner, so the UI text shown for a command is its field name unless the XAML
        /// overrides it.
        /// </summary>
        public static RoutedCommand AutoLevelCmd = new RoutedUICommand("AutoLevelCmd", "AutoLevelCmd", typeof(EffectCommands));
        public static RoutedCommand TransparencyCmd = new RoutedUICommand("TransparencyCmd", "TransparencyCmd", typeof(EffectCommands));
        public static RoutedCommand BandedSwirlCmd = new RoutedUICommand("BandedSwirlCmd", "BandedSwirlCmd", typeof(EffectCommands));
        public static RoutedCommand BlurCmd = new RoutedUICommand("BlurCmd", "BlurCmd", typeof(EffectCommands));
        public static RoutedCommand BrightExtractCmd = new RoutedUICommand("BrightExtractCmd", "BrightExtractCmd", typeof(EffectCommands));
        public static RoutedCommand BrightnessContrastCmd = new RoutedUICommand("BrightnessContrastCmd", "BrightnessContrastCmd", typeof(EffectCommands));
        public static RoutedCommand CloneToolCmd = new RoutedUICommand("CloneToolCmd", "CloneToolCmd", typeof(EffectCommands));
        public static RoutedCommand ColorBalanceCmd = new RoutedUICommand("ColorBalanceCmd", "ColorBalanceCmd", typeof(EffectCommands));
        public static RoutedCommand ColorKeyAlphaCmd = new RoutedUICommand("ColorKeyAlphaCmd", "ColorKeyAlphaCmd", typeof(EffectCommands));
        public static RoutedCommand ColorToneCmd = new RoutedUICommand("ColorToneCmd", "ColorToneCmd", typeof(EffectCommands));
        public static RoutedCommand CropCmd = new RoutedUICommand("CropCmd", "CropCmd", typeof(EffectCommands));
        public static RoutedCommand DrawToolCmd = new RoutedUICommand("DrawToolCmd", "DrawToolCmd", typeof(EffectCommands));
        public static RoutedCommand EmbossCmd = new RoutedUICommand("EmbossCmd", "EmbossCmd", typeof(EffectCommands));
        public static RoutedCommand FlipVCmd = new RoutedUICommand("FlipVCmd", "FlipVCmd", typeof(EffectCommands));
        public static RoutedCommand FlipHCmd = new RoutedUICommand("FlipHCmd", "FlipHCmd", typeof(EffectCommands));
        public static RoutedCommand FixRedEyeCmd = new RoutedUICommand("FixRedEyeCmd", "FixRedEyeCmd", typeof(EffectCommands));
        public static RoutedCommand GreyscaleCmd = new RoutedUICommand("GreyscaleCmd", "GreyscaleCmd", typeof(EffectCommands));
        public static RoutedCommand SepiaCmd = new RoutedUICommand("SepiaCmd", "SepiaCmd", typeof(EffectCommands));
        public static RoutedCommand SoftEdgeCmd = new RoutedUICommand("SoftEdgeCmd", "SoftEdgeCmd", typeof(EffectCommands));
        public static RoutedCommand InvertCmd = new RoutedUICommand("InvertCmd", "InvertCmd", typeof(EffectCommands));
        public static RoutedCommand OilPaintingCmd = new RoutedUICommand("OilPaintingCmd", "OilPaintingCmd", typeof(EffectCommands));
        public static RoutedCommand PinchCmd = new RoutedUICommand("PinchCmd", "PinchCmd", typeof(EffectCommands));
        public static RoutedCommand PixelateCmd = new RoutedUICommand("PixelateCmd", "PixelateCmd", typeof(EffectCommands));
        /// <summary>
        /// RotateCCmd and RotateCCCmd differ by a single letter, so copy the exact field name when
        /// binding either one in XAML.
        /// </summary>
        public static RoutedCommand RotateCCmd = new RoutedUICommand("RotateCCmd", "RotateCCmd", typeof(EffectCommands));
        public static RoutedCommand RotateCCCmd = new RoutedUICommand("RotateCCCmd", "RotateCCCmd", typeof(EffectCommands));
        public static RoutedCommand RippleCmd = new RoutedUICommand("RippleCmd", "RippleCmd", typeof(EffectCommands));
        public static RoutedCommand ResizeCmd = new RoutedUICommand("ResizeCmd", "ResizeCmd", typeof(EffectCommands));
        public static RoutedCommand SharpenCmd = new RoutedUICommand("SharpenCmd", "SharpenCmd", typeof(EffectCommands));
        public static RoutedCommand TextToolCmd = new RoutedUICommand("TextToolCmd", "TextToolCmd", typeof(EffectCommands));
        public static RoutedCommand ToonCmd = new RoutedUICommand("ToonCmd", "ToonCmd", typeof(EffectCommands));
        public static RoutedCommand ZoomBlurCmd = new RoutedUICommand("ZoomBlurCmd", "ZoomBlurCmd", typeof(EffectCommands));
        /// <summary>
        /// Undo and redo share this class with the effect commands, so a single command sink in the
        /// element tree can handle all of them.
        /// </summary>
        public static RoutedCommand UndoCmd = new RoutedUICommand("UndoCmd", "UndoCmd", typeof(EffectCommands));
        public static RoutedCommand RedoCmd = new RoutedUICommand("RedoCmd", "RedoCmd", typeof(EffectCommands));
    }
}
