/*
 * Supplies font data for a font picker: the system font families and the typefaces of the selected
 * family. The families are loaded by a background worker into an observable collection. Setting
 * SelectedFontItem fires a property-change callback that rebuilds TypeFaceList. Static members
 * hold a shared list of point sizes, the default preview family, and a flag that decides whether
 * unreadable families are kept. Dispose asks the worker to stop and detaches its handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace Telranix.PhotoEffectUILib.Controls
{
    public class FontManager : DependencyObject, IDisposable
    {
        /// <summary>
        /// Its change callback rebuilds TypeFaceList whenever a different font item is set.
        /// </summary>
        public static readonly DependencyProperty SelectedFontItemProperty = DependencyProperty.Register(
              "SelectedFontItem",
              typeof(FontItem),
              typeof(FontManager),
              new PropertyMetadata(OnSelectedFontItemChanged));

        public static readonly DependencyProperty SelectedTypefaceProperty =
        DependencyProperty.Register(
          "SelectedTypeface",
          typeof(TypefaceItem),
          typeof(FontManager));

        private string _systemFontDir;
        /// <summary>
        /// These static caches are shared by every FontManager instance and filled on first read.
        /// </summary>
        private static FontFamily _defaultPreviewFontFamily = null;
        private static List<double> _fontSizeList;

        private class FontFamilyComparer : IComparer<FontItem>
        {
            #region IComparer<FontItem> Members

            /// <summary>
            /// Orders items by FamilyName using string.CompareTo, which is culture-sensitive; a
            /// null left-hand item or name throws.
            /// </summary>
            public int Compare(FontItem lhs, FontItem rhs)
            {
                return lhs.FamilyName.CompareTo(rhs.FamilyName);
            }

            #endregion
        }

        private ObservableCollection<FontItem> _systemfontFamilies;
        private ObservableCollection<TypefaceItem> _TypeFaceList;

        /// <summary>
        /// True by default, so families are kept whether or not FontItem reports them readable.
        /// Because the field is static, a change affects later scans in every instance.
        /// </summary>
        private static bool _isInlcudeUnreadableFonts = true;

        private BackgroundWorker _bkWorker4SysFonts;

        public FontItem SelectedFontItem
        {
            get { return (FontItem)GetValue(SelectedFontItemProperty); }
            set { SetValue(SelectedFontItemProperty, value); }
        }

        private static void OnSelectedFontItemChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            FontManager fmgr = obj as FontManager;

            if (fmgr != null)
                fmgr.UpdateTypeFaceList();
        }

        public TypefaceItem SelectedTypeface
        {
            get { return (TypefaceItem)GetValue(SelectedTypefaceProperty); }
            set { SetValue(SelectedTypefaceProperty, value); }
        }

        public string SystemFontDir
        {
            get
            {
                // The value is recomputed on each read until a glyph typeface is found, and the
                // getter returns null until then. Application.Current must be set, and
                // FindResource throws if the message font key is missing.
                if (string.IsNullOrEmpty(_systemFontDir))
                {
                    Typeface defaultTypeface = new Typeface((FontFamily)(Application.Current.FindResource(SystemFonts.MessageFontFamilyKey)),
                                                              FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);


                    GlyphTypeface glyphTypeface;
                    if (defaultTypeface.TryGetGlyphTypeface(out glyphTypeface))
                    {
                        // LocalPath gives a plain file-system path, without URI escaping.
                        _systemFontDir = glyphTypeface.FontUri.LocalPath;
                        // The font file's URI gives a local file path, and GetDirectoryName trims
                        // it to the folder that holds that file.
                        _systemFontDir = Path.GetDirectoryName(_systemFontDir);
                    }
                }

                return _systemFontDir;
            }
        }
        public static FontFamily DefaultPreviewFontFamily
        {
            get
            {
                if (_defaultPreviewFontFamily == null)
                    _defaultPreviewFontFamily = (FontFamily)(Application.Current.FindResource(SystemFonts.MessageFontFamilyKey));
               
                return _defaultPreviewFontFamily;
            }
        }
        public static IList FontSizeList
        {
            get
            {
                // Built once with 18 sizes from 7 to 72. Callers receive the shared list itself,
                // so a change made through the IList is seen by every later reader.
                if (_fontSizeList == null)
                {
                    _fontSizeList = new List<double>();
                    _fontSizeList.Add(7);
                    _fontSizeList.Add(8);
                    _fontSizeList.Add(9);
                    _fontSizeList.Add(10);
                    _fontSizeList.Add(11);
                    _fontSizeList.Add(12);
                    _fontSizeList.Add(13);
                    _fontSizeList.Add(14);
                    _fontSizeList.Add(15);
                    _fontSizeList.Add(16);
                    _fontSizeList.Add(18);
                    _fontSizeList.Add(20);
                    _fontSizeList.Add(24);
                    _fontSizeList.Add(28);
                    _fontSizeList.Add(32);
                    _fontSizeList.Add(36);
                    _fontSizeList.Add(48);
                    _fontSizeList.Add(72);

                }

                return _fontSizeList;
            }
        }

        public static bool IsInlcudeUnreadableFonts
        {
            get { return _isInlcudeUnreadableFonts; }
            set { _isInlcudeUnreadableFonts = value; }
        } 

        public ObservableCollection<FontItem> SystemFontFamilies
        {
            get
            {
                // The first read returns an empty collection and starts the background scan.
                // Families are added as the worker reports them, so early readers see a partial
                // list.
                if (_systemfontFamilies == null)
                {
                    BuildSystemFontFamilies(true);
                }
               
                return _systemfontFamilies;
            }
        }
        public ObservableCollection<TypefaceItem> TypeFaceList
        {
            get
            {
                if (_TypeFaceList == null)
                {
                    _TypeFaceList = new ObservableCollection<TypefaceItem>();
                }

                return _TypeFaceList;
            }
        }

        public FontManager()
        {
            // ProgressChanged carries each family found back to the thread that started the
            // worker, where it is added; Dispose relies on the cancellation support.
            _bkWorker4SysFonts = new BackgroundWorker();
            _bkWorker4SysFonts.WorkerReportsProgress = true;
            _bkWorker4SysFonts.WorkerSupportsCancellation = true;

            _bkWorker4SysFonts.ProgressChanged += BkWorkerProgressChanged;
            _bkWorker4SysFonts.DoWork +=ScanSysFonts;
        }
        public void Dispose()
        {
            if (_bkWorker4SysFonts != null)
            {
                // CancelAsync only sets a flag, which ScanSysFonts checks before each family. With
                // ProgressChanged unhooked, later reports are no longer added to the collection.
                _bkWorker4SysFonts.CancelAsync();
                _bkWorker4SysFonts.ProgressChanged -= BkWorkerProgressChanged;
                _bkWorker4SysFonts.DoWork -= ScanSysFonts;
            }

            GC.SuppressFinalize(this);
        }

        private void BuildSystemFontFamilies(bool isAsync)
        {
            _systemfontFamilies = new ObservableCollection<FontItem>();

            // The synchronous branch fills the collection in one pass on the calling thread; this
            // class's own call passes true.
            if (!isAsync)
            {    
                FontItem fitem;
                foreach (var family in Fonts.SystemFontFamilies)
                {
                    fitem = new FontItem(family);
                    if (fitem.IsReadable || IsInlcudeUnreadableFonts)
                    {
                        _systemfontFamilies.Add(fitem);
                    }
                }
            }
            else
            {
                _bkWorker4SysFonts.RunWorkerAsync();
            }  
        }

        private void ScanSysFonts(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            FontItem fitem;
            foreach (var family in Fonts.SystemFontFamilies)
            {
                // Cancellation is checked once per family, so a stop request takes effect before
                // the next family is read.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                else
                {
                    fitem = new FontItem(family);
                    if (fitem.IsReadable || IsInlcudeUnreadableFonts)
                    {
                        // The percentage 1 is a constant, not real progress; the FontItem itself
                        // is carried in UserState.
                        worker.ReportProgress(1, fitem);
                    }
                }
            }            
        }

        private void BkWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (sender != null)
            {
                FontItem fitem = e.UserState as FontItem;
                if (fitem != null)
                {
                    // When the starting thread has a synchronization context, BackgroundWorker
                    // raises this event there, so the collection is changed on that thread rather
                    // than the worker's.
                    _systemfontFamilies.Add(fitem);
                }
            }
        }

        private void UpdateTypeFaceList()
        {
            // The list is cleared first, so a null selection leaves an empty typeface list.
            TypeFaceList.Clear();

            if (SelectedFontItem == null)
                return;

            FontFamily fm = SelectedFontItem.FontFamily;
            if (fm != null)
            {
                ICollection<Typeface> typefaces = fm.GetTypefaces();

                // Adds one TypefaceItem per typeface of the family, in the order GetTypefaces
                // returns them.
                foreach (var typeface in typefaces)
                {
                    TypeFaceList.Add(new TypefaceItem(typeface));
                }
            }        
        }
    }
}
