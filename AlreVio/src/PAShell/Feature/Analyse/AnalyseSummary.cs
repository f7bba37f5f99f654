/*
 * Aggregates results across many analysed templates: counts, plus name lists of problem templates
 * and of fonts and graphics used or missing. Each list is created on the first read of its
 * property. Reset drops them all so the next run starts empty. RemoveDuplicates folds the four
 * font and graphic lists case-insensitively once collection is done.
 */
using System.Collections.Generic;

namespace PAShell.Feature.Analyse
{
    public struct AnalyseSummary
    {
        /// <summary>
        /// These backing fields stay null until the matching property is read. Because they belong
        /// to a struct, a list created through a copy of the struct stays with that copy.
        /// </summary>
        private List<string> _allCorruptedTemplates;
        private List<string> _allGraphicEmbeddedTemplates;
        private List<string> _allMissingFontTemplates;
        private List<string> _allMissingGraphicTemplates;
        private List<string> _allUsedFonts;
        private List<string> _allUsedGraphics;
        private List<string> _allMissingGraphics;
        private List<string> _allMissingFonts;

        public int TemplateCount { get; set; }
        public int TemplateAnalysed { get; set; }
        public int IncorrectTemplateCount { get; set; }

        /// <summary>
        /// Each getter lazily creates its list, so reading a property never returns null; callers
        /// add items by reading the property and calling Add on the result.
        /// </summary>
        public List<string> AllCorruptedTemplates
        {
            get
            {
                if (_allCorruptedTemplates == null)
                {
                    _allCorruptedTemplates = new List<string>();
                }
                return _allCorruptedTemplates;
            }
        }

        public List<string> AllGraphicEmbeddedTemplates
        {
            get
            {
                if (_allGraphicEmbeddedTemplates == null)
                {
                    _allGraphicEmbeddedTemplates = new List<string>();
                }
                return _allGraphicEmbeddedTemplates;
            }
        }

        public List<string> AllMissingFontTemplates
        {
            get
            {
                if (_allMissingFontTemplates == null)
                {
                    _allMissingFontTemplates = new List<string>();
                }
                return _allMissingFontTemplates;
            }
        }

        public List<string> AllMissingGraphicTemplates
        {
            get
            {
                if (_allMissingGraphicTemplates == null)
                {
                    _allMissingGraphicTemplates = new List<string>();
                }
                return _allMissingGraphicTemplates;
            }
        }

        public List<string> AllUsedFonts
        {
            get
            {
                if (_allUsedFonts == null)
                {
                    _allUsedFonts = new List<string>();
                }
                return _allUsedFonts;
            }
        }

        public List<string> AllUsedGraphics
        {
            get
            {
                if (_allUsedGraphics == null)
                {
                    _allUsedGraphics = new List<string>();
                }
                return _allUsedGraphics;
            }
        }

        public List<string> AllMissingGraphics
        {
            get
            {
                if (_allMissingGraphics == null)
                {
                    _allMissingGraphics = new List<string>();
                }
                return _allMissingGraphics;
            }
        }

        public List<string> AllMissingFonts
        {
            get
            {
                if (_allMissingFonts == null)
                {
                    _allMissingFonts = new List<string>();
                }
                return _allMissingFonts;
            }
        }

        /// <summary>
        /// Nulling the lists rather than clearing them means any list handed out earlier keeps its
        /// old contents while the summary starts fresh.
        /// </summary>
        public void Reset()
        {
            _allCorruptedTemplates = null;
            _allMissingFonts = null;
            _allMissingGraphics = null;
            _allUsedFonts = null;
            _allUsedGraphics = null;
            _allGraphicEmbeddedTemplates = null;
            _allMissingFontTemplates = null;
            _allMissingGraphicTemplates = null;

            IncorrectTemplateCount = 0;
            TemplateAnalysed = 0;
            TemplateCount = 0;
        }

        /// <summary>
        /// Only the font and graphic name lists are deduplicated. The per-template lists are left
        /// as collected, and lists never created stay null.
        /// </summary>
        public void RemoveDuplicates()
        {
            if (_allMissingFonts != null)
            {
                RemoveDuplicate(ref _allMissingFonts);
            }
            if (_allMissingGraphics != null)
            {
                RemoveDuplicate(ref _allMissingGraphics);
            }
            if (_allUsedFonts != null)
            {
                RemoveDuplicate(ref _allUsedFonts);
            }
            if (_allUsedGraphics != null)
            {
                RemoveDuplicate(ref _allUsedGraphics);
            }
        }

        /// <summary>
        /// Keeps the first spelling of each name in its original order, comparing
        /// case-insensitively under the current culture. Each item is checked against all the kept
        /// ones, so cost grows with the square of the count. Example: Arial, arial, Times, ARIAL
        /// becomes Arial, Times.
        /// </summary>
        private void RemoveDuplicate(ref List<string> collection)
        {
            List<string> all = new List<string>();
            bool exist;
            foreach (string item in collection)
            {
                exist = false;
                foreach (string s in all)
                {
                    if (string.Compare(item, s, true) == 0)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)
                {
                    all.Add(item);
                }
            }
            // Refills the same list object in place, so references already taken from the
            // properties see the deduplicated result.
            collection.Clear();
            collection.AddRange(all);
        }
    }
}
