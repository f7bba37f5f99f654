using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using AlreVio.Windows;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// Opens the program's help through Windows HTML Help (hhctrl.ocx): the help file at a topic
    /// id, the note-writing guide and the tutorial. A missing file is reported to the user.
    /// </summary>
    public static class Win32Helpers
    {
        /// <summary>
        /// Topic ids of the dialogs that ask for their own help page.
        /// </summary>
        public static class HELP_CONTEXT
        {
            public const int DLG_SPELL = (int)MainController.HelpTopic.SPELLCHECK;
        }

        private const uint HH_DISPLAY_TOPIC = 0x0000;
        private const uint HH_HELP_CONTEXT = 0x000F;

        [DllImport("hhctrl.ocx", CharSet = CharSet.Unicode, EntryPoint = "HtmlHelpW")]
        private static extern IntPtr HtmlHelp(IntPtr hwndCaller, string pszFile, uint uCommand, IntPtr dwData);

        /// <summary>
        /// The help file at the topic; a topic the file does not map opens its start page.
        /// </summary>
        public static void ShowContextHelp(Window owner, int topicId)
        {
            string helpFile = ConfigReader.HelpFile;
            if (CheckHelpFile(owner, helpFile))
            {
                IntPtr hwnd = GetHandle(owner);
                if (HtmlHelp(hwnd, helpFile, HH_HELP_CONTEXT, new IntPtr(topicId)) == IntPtr.Zero)
                {
                    HtmlHelp(hwnd, helpFile, HH_DISPLAY_TOPIC, IntPtr.Zero);
                }
            }
        }

        public static void ShowNoteWritingHelp(Window owner)
        {
            ShowHelpFile(owner, ConfigReader.NotesHelpFile);
        }

        public static void ShowTutorialHelp(Window owner)
        {
            ShowHelpFile(owner, ConfigReader.TutorialHelpFile);
        }

        private static void ShowHelpFile(Window owner, string helpFile)
        {
            if (CheckHelpFile(owner, helpFile))
            {
                HtmlHelp(GetHandle(owner), helpFile, HH_DISPLAY_TOPIC, IntPtr.Zero);
            }
        }

        private static bool CheckHelpFile(Window owner, string helpFile)
        {
            if (File.Exists(helpFile))
            {
                return true;
            }
            StyleMessageBox.Show(owner, string.Format(App.StrDict["strHelpFileMissing"], helpFile));
            return false;
        }

        private static IntPtr GetHandle(Window owner)
        {
            return owner == null ? IntPtr.Zero : new WindowInteropHelper(owner).Handle;
        }
    }
}
