/*
 * Keeps one lazily created, process-wide set of lower-case file extensions, holding only ".bmp",
 * and tells whether a name's extension is in it.
 */
using System;
using System.Collections.Generic;

namespace ContentManagement.Cloud
{
    public class AvailableExtension4Zip : HashSet<string>
    {
        private static AvailableExtension4Zip _instance;
        public static AvailableExtension4Zip Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AvailableExtension4Zip();
                    Init();
                }

                return _instance;
            }
        }

        static void Init()
        {
            _instance.Add(".bmp");
        }

        /// <summary>
        /// Takes the text from the last dot onward and lower-cases it, so "pic.BMP" gives true. No
        /// dot, or a dot only at the start as in ".bmp", gives false.
        /// </summary>
        public bool NeedZip(string pathOrName)
        {
            if (string.IsNullOrEmpty(pathOrName) == false)
            {
                string extension = "";
                int dotPos = pathOrName.LastIndexOf('.');
                if (dotPos > 0)
                {
                    extension = pathOrName.Substring(dotPos);
                    extension = extension.ToLower();

                    return Contains(extension);
                }
            }

            return false;
        }

        public bool IsZipped(string pathOrName)
        {
            return NeedZip(pathOrName);
        }
    }
}
