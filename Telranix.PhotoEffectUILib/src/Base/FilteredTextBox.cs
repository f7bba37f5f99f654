/*
 * A TextBox that blocks typed input unless every character of it falls in the one character
 * category chosen by the Type dependency property. The check runs in OnPreviewTextInput: any
 * character outside the category marks the event handled, so that input event adds no text to the
 * box. Type defaults to Digits, and the switch reads it afresh for each character.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls;

namespace Telranix.PhotoEffectUILib.Base
{
    public class FilteredTextBox : TextBox
    {
        public enum FilteredTextBoxType
        {
            Digits,         // Only integers accepted
            Letters,        // Only letters accepted
            Punctuation,    // Only punctuation marks accepted
            Symbol          // Only symbols accepted
        };

        /// <summary>
        /// Registered with Digits as its default, so a box with no Type set accepts only digit
        /// characters.
        /// </summary>
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(FilteredTextBox.FilteredTextBoxType), typeof(FilteredTextBox), new FrameworkPropertyMetadata(FilteredTextBox.FilteredTextBoxType.Digits));

        public FilteredTextBox()
        {
        }

        public FilteredTextBoxType Type
        {
            get
            {
                return (FilteredTextBoxType)GetValue(TypeProperty);
            }
            set
            {
                SetValue(TypeProperty, value);
            }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // The base handler runs first, and the category check then decides whether the input
            // is kept.
            base.OnPreviewTextInput(e);

            // e.Text may hold several characters (e.g. input-method composition); each one, a
            // surrogate pair counting as one, is checked and the whole input is dropped if any
            // character is outside the category.
            for (int i = 0; i < e.Text.Length; i += Char.IsSurrogatePair(e.Text, i) ? 2 : 1)
            switch (Type)
            {
                case FilteredTextBoxType.Digits:
                    // Char.IsDigit tests for any Unicode decimal digit, so non-ASCII digits pass
                    // as well as 0 to 9.
                    if (!Char.IsDigit(e.Text, i))
                    {
                        // Nothing resets Handled to false, so one rejected character rejects the
                        // whole input; "1a2" is dropped entirely under Digits.
                        e.Handled = true;
                    }
                    break;
                case FilteredTextBoxType.Letters:
                    if (!Char.IsLetter(e.Text, i))
                    {
                        e.Handled = true;
                    }
                    break;
                case FilteredTextBoxType.Punctuation:
                    if (!Char.IsPunctuation(e.Text, i))
                    {
                        e.Handled = true;
                    }
                    break;
                case FilteredTextBoxType.Symbol:
                    if (!Char.IsSymbol(e.Text, i))
                    {
                        e.Handled = true;
                    }
                    break;
                // A value outside the four named members leaves the input unfiltered.
                default:
                    break;
            }
        }
    }
}
