/*
 * Object kinds that select-all can be limited to, numbered from 0; ALL_OBJECTS aliases
 * SelectAllObjects, value 0.
 */
namespace MonetData.Enum
{
    public enum SelectAllType
    {
        SelectAllObjects,
        SelectAllGraphics,
        SelectAllText,
        SelectAllTitles,
        SelectAllLines,
        SelectAllShapes,
        SelectAllSymbols,
        SelectAllItems,
        // Name the main program uses (013).
        ALL_OBJECTS = SelectAllObjects
    }
}
