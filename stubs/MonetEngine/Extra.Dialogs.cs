// Stand-in members for the design dialogs of the main program (DIALOGS), which no other caller
// uses: the spell check of the view, the day cell the calendar date dialog edits, the frame shape
// of text and shapes, and the multi-colour and shadow special effects. Like the rest of this
// stand-in they act on the document's elements (see EngineObject); the native engine's dictionary
// and renderer are not here.
using System;
using System.Collections.Generic;
using System.Linq;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.SpellCheck;
using MonetData.Struct;

namespace MonetEngine
{
    public partial class MonetView
    {
        private Controller.SpellCheckController _spellCheckController;

        public Controller.SpellCheckController SpellCheckController
        {
            get
            {
                if (_spellCheckController == null && Document != null)
                    _spellCheckController = new Controller.SpellCheckController(Document);
                return _spellCheckController;
            }
        }
    }
}

namespace MonetEngine.Controller
{
    public partial class SpellCheckController
    {
        private readonly MonetDocument _document;
        private List<TitleText> _texts;
        private int _current;
        private ISpellCheckUI _ui;

        internal SpellCheckController(MonetDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Goes through the texts of the document one by one in the dialog. Without the engine's
        /// dictionary no word is flagged, so each text is shown whole: Replace / Replace All
        /// take the text as the user corrected it, Ignore / Ignore All / Add to Dictionary go on
        /// to the next one. After the last text (or with none) the completion prompt is shown;
        /// closing the dialog stops the check.
        /// </summary>
        public void DoSpellCheck(ISpellCheckUI ui, ICompleteCheckPromptUI completePrompt, IContinueRunCheckPromptUI continuePrompt)
        {
            _texts = _document.Objects.Select(o => o.Property as TitleText)
                                      .Where(t => t != null && !string.IsNullOrEmpty(t.Text)).ToList();
            _current = 0;
            _ui = ui;
            if (_texts.Count == 0)
            {
                completePrompt.Prompt();
                return;
            }

            EventHandler next = delegate { ShowNext(); };
            ui.ClickIgnoreHandler = next;
            ui.ClickIgnoreAllHandler = next;
            ui.ClickAddToDictionaryHandler = next;
            ui.ClickReplaceHandler = delegate { ReplaceCurrent(); ShowNext(); };
            ui.ClickReplaceAllHandler = delegate { ReplaceCurrent(); ShowNext(); };
            ui.ClickIgnoreNumbersHandler = delegate { };
            ui.SelectAlternativeHandler = delegate { };
            ui.DoubleClickAlternativesListHandler = delegate { };
            ui.IsUserBreak = false;

            ShowText();
            ui.ShowUI();
            if (!ui.IsUserBreak && _current >= _texts.Count)
                completePrompt.Prompt();
        }

        private void ShowText()
        {
            string text = _texts[_current].Text;
            _ui.TextNotFound.SetText(string.Empty);
            _ui.TextContent.SetText(text);
            _ui.TextReplace.SetText(text);
            _ui.RichTextProxy.SetText(text);
            _ui.AlternativesList.ResetContent();
            _ui.AddToDictionaryButton.SetEnable(false);
        }

        private void ShowNext()
        {
            _current++;
            if (_current < _texts.Count)
                ShowText();
            else
                _ui.EndUI();
        }

        private void ReplaceCurrent()
        {
            string corrected = _ui.TextReplace.GetText();
            if (corrected != _texts[_current].Text)
            {
                _document.RecordUndo();
                _texts[_current].Text = corrected;
            }
        }
    }

    public partial class CalendarController
    {
        /// <summary>
        /// The day cell of the selected calendar that the date dialog edits: this stand-in has no
        /// pointer on the calendar, so it is the calendar's first day. Null without a calendar.
        /// </summary>
        public MonetCalendarCell GetCalendarCellProperties()
        {
            MonetCalendar calendar = GetCalendarProperties();
            if (calendar == null)
                return null;

            DateTime date = calendar.StartDate.Date;
            MonetCalendarCell cell = new MonetCalendarCell();
            cell.CalendarType = calendar.CalendarType;
            cell.CellDate = date;
            cell.CellText = string.Empty;

            CalendarCellContent content;
            if (_document.CalendarCells.TryGetValue(date, out content))
            {
                cell.CellText = content.Text ?? string.Empty;
                if (content.TextStyle != null)
                    cell.TextStyle = EngineObject.CopyOf(content.TextStyle);   // the dialog writes into it
                cell.GraphicStyle.IsGraphic = content.GraphicFile != null || content.LibraryGraphic != null;
                cell.GraphicStyle.Size = content.GraphicSize;
                cell.GraphicStyle.HoriAlign = content.GraphicHorizontalAlignment;
                cell.GraphicStyle.VertAlign = content.GraphicVerticalAlignment;
                cell.GraphicStyle.ImageAEXPath = content.LibraryGraphic;
            }
            return cell;
        }
    }

    public partial class ShapeEffectController
    {
        // The frame shape (0 rectangle, 1 curved up, 2 curved down) is for text and shapes.
        public bool CanSetFrameShape()
        {
            return _document.Selection.Count > 0
                && _document.Selection.All(o => o.Property is TitleText || o.Property is ShapeEffect);
        }

        public void DoSetFrameShape(int frameShape)
        {
            if (!CanSetFrameShape())
                return;
            _document.RecordUndo();
            foreach (EngineObject obj in _document.Selection)
                ChangeVariantion(obj.Property, v => v.FrameShape = frameShape);
        }
    }

    public partial class CustomizeSpecialEffectController
    {
        private static readonly string[] MultiColors = { "Rainbow", "Sunset", "Ocean", "Forest", "Candy" };
        private static readonly string[] Shadows = { "Drop", "Soft", "Cast" };

        public static void GetCustomSpecialEffectMultiColors(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(MultiColors); }
        public static void GetCustomSpecialEffectShadows(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Shadows); }
        public static void GetCustomSpecialEffectShadowDirections(ref List<CustomSpecialEffectVarDesc> list) { list = Choices(Directions); }

        public static void TransferToMultiColorDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc multiColor)
        {
            multiColor = Choice(MultiColors, effect == null ? 0 : effect.VariantZero);
        }

        public static void TransferToShadowDesc(CustomSpecialEffect effect, ref CustomSpecialEffectVarDesc shadow, ref CustomSpecialEffectVarDesc direction)
        {
            CustomSpecialEffectVarDesc unused = null;
            Transfer(effect, new[] { Shadows, Directions }, ref shadow, ref direction, ref unused, ref unused);
        }

        public void ApplyCustomSpecialEffectMultiColor(CustomSpecialEffectVarDesc multiColor)
        {
            Apply(CustomSpecialEffectVarType.PAVT_MULTICOLOR, multiColor);
        }

        public void ApplyCustomSpecialEffectShadow(CustomSpecialEffectVarDesc shadow, CustomSpecialEffectVarDesc direction)
        {
            Apply(CustomSpecialEffectVarType.PAVT_SHADOW, shadow, direction);
        }
    }
}
