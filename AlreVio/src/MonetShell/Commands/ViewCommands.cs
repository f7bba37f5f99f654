/*
 * Defines the view, selection and zoom RoutedCommands as static read-only properties. Each is
 * created once in the static constructor with this class as owner, so every binding to one
 * property shares the same instance.
 */
using System.Windows.Input;

namespace MonetShell.Commands
{
  public static class ViewCommands
  {
    /// <summary>
    /// The runtime runs this once, before any property is first read, so none of the properties is
    /// ever observed null; their private setters leave only this class able to replace them.
    /// </summary>
    static ViewCommands()
    {
      SelectAllCommand = new RoutedCommand("SelectAllCommand", typeof(ViewCommands));
      SelectAllBodyTextCommand = new RoutedCommand("SelectAllBodyTextCommand", typeof(ViewCommands));
      SelectAllTitleTextCommand = new RoutedCommand("SelectAllTitleTextCommand", typeof(ViewCommands));
      SelectAllGraphicCommand = new RoutedCommand("SelectAllGraphicCommand", typeof(ViewCommands));
      SelectAllShapeCommand = new RoutedCommand("SelectAllShapeCommand", typeof(ViewCommands));
      SelectNextCommand = new RoutedCommand("SelectNextCommand", typeof(ViewCommands));
      FitToWindowCommand = new RoutedCommand("FitToWindowCommand", typeof(ViewCommands));
      SetActualSizeCommand = new RoutedCommand("SetActualSizeCommand", typeof(ViewCommands));
      ZoomOnSelectionCommand = new RoutedCommand("ZoomOnSelectionCommand", typeof(ViewCommands));
      DoZoomCommand = new RoutedCommand("DoZoomCommand", typeof(ViewCommands));
      // Registered as DisplayCardLogos, without the Command suffix that every other name here
      // carries; the order of creation has no effect.
      DisplayCardLogos = new RoutedCommand("DisplayCardLogos", typeof(ViewCommands));
      ZoomInCommand = new RoutedCommand("ZoomInCommand", typeof(ViewCommands));
      ZoomOutCommand = new RoutedCommand("ZoomOutCommand", typeof(ViewCommands));
    }

    public static RoutedCommand SelectAllCommand { get; private set; }
    public static RoutedCommand SelectAllBodyTextCommand { get; private set; }
    public static RoutedCommand SelectAllTitleTextCommand { get; private set; }
    public static RoutedCommand SelectAllGraphicCommand { get; private set; }
    public static RoutedCommand SelectAllShapeCommand { get; private set; }
    public static RoutedCommand SelectNextCommand { get; private set; }
    public static RoutedCommand FitToWindowCommand { get; private set; }
    public static RoutedCommand SetActualSizeCommand { get; private set; }
    public static RoutedCommand ZoomOnSelectionCommand { get; private set; }
    public static RoutedCommand DoZoomCommand { get; private set; }
    public static RoutedCommand ZoomInCommand { get; private set; }
    public static RoutedCommand ZoomOutCommand { get; private set; }
    public static RoutedCommand DisplayCardLogos { get; private set; }
  }
}
