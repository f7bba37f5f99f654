/*
 * Builds the full path of each of four database files by joining the content tree path from
 * ConfigReader, a backslash and the configured file name. Each getter builds its path on first
 * read, keeps it in a static field and returns that same string on every later read. A tree path T
 * and a name N give "T\N".
 */
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    public class DbPathManager
    {
        /// <summary>
        /// Null means the path has not been built yet. String concatenation never yields null, so
        /// once a field is set its getter never rebuilds it, even if the config later returns other
        /// values.
        /// </summary>
        private static string _layoutDatabasePath;
        private static string _blankLayoutDatabasePath;
        private static string _graphicDatabasePath;
        private static string _quoteDatabasePath;

        public static string LayoutDatabasePath
        {
            get
            {
                if (_layoutDatabasePath == null)
                {
                    _layoutDatabasePath = ConfigReader.GetContentTreePath() + "\\" + ConfigReader.LayoutDatabaseName;
                }
                return _layoutDatabasePath;
            }
        }

        public static string BlankLayoutDatabasePath
        {
            get
            {
                if (_blankLayoutDatabasePath == null)
                {
                    _blankLayoutDatabasePath = ConfigReader.GetContentTreePath() + "\\" + ConfigReader.BlankLayoutDatabaseName;
                }
                return _blankLayoutDatabasePath;
            }
        }

        public static string GraphicDatabasePath
        {
            get
            {
                if (_graphicDatabasePath == null)
                {
                    _graphicDatabasePath = ConfigReader.GetContentTreePath() + "\\" + ConfigReader.GraphicDatabaseName;
                }
                return _graphicDatabasePath;
            }
        }

        public static string QuoteDatabasePath
        {
            get
            {
                if (_quoteDatabasePath == null)
                {
                    _quoteDatabasePath = ConfigReader.GetContentTreePath() + "\\" + ConfigReader.QuoteDatabaseName;
                }
                return _quoteDatabasePath;
            }
        }
    }
}
