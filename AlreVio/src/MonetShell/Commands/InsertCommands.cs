/*
 * Creates one routed command in the static constructor, named InsertSpecialCharCommand, for UI
 * elements to bind.
 */
using System.Windows.Input;

namespace MonetShell.Commands
{
    public static class InsertCommands
	{
        static InsertCommands()
		{
            InsertSpecialCharCommand = new RoutedCommand("InsertSpecialCharCommand", typeof(InsertCommands));
		}

		public static RoutedCommand InsertSpecialCharCommand { get; private set; }

	}


}
