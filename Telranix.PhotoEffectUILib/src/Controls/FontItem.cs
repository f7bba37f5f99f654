/*
 * Wraps a font family for display in a list, choosing a display name and a preview font. The name
 * is looked up first for the current culture, then for en-US. If neither is found, the text after
 * the last '#' in the family source is used. Names in the fixed symbol-font list mark the item
 * unreadable, and such items preview in the default preview font instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Media;

namespace Telranix.PhotoEffectUILib.Controls
{
	public class FontItem : INotifyPropertyChanged
	{
		#region Public Properties

		public string FamilyName { get; private set; }

		public FontFamily FontFamily { get; private set; }

		public FontFamily PreviewFontFamily { get; private set; }

		public bool IsReadable { get; private set; }

		#endregion

		#region Constructors

		public FontItem(FontFamily fontFamily)
		{
			FontFamily = fontFamily;

			bool hasName = fontFamily.FamilyNames
				.TryGetValue(
					XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag),
					out string name);

			if(!hasName)
			{
				hasName = fontFamily.FamilyNames.TryGetValue(
					XmlLanguage.GetLanguage("en-US"), out name);
			}

			if(!hasName)
			{
				string[] names = fontFamily.Source.Split('#');

				// A source such as "./Fonts/#Custom Sans" yields the name "Custom Sans".
				if(names.Length > 1)
					name = names[names.Length - 1];

				FamilyName = name;
			}
			else
				FamilyName = name;

			IsReadable = true;
			// The comparison is exact and case-sensitive against the chosen FamilyName.
			foreach(string fontName in UnreadableFonts)
			{
				if(fontName == FamilyName)
				{
					IsReadable = false;
					break;
				}
			}

			if(IsReadable)
				PreviewFontFamily = FontFamily;
			else
				PreviewFontFamily = FontManager.DefaultPreviewFontFamily;
		}

		#endregion

		#region Public Methods

		public override string ToString()
		{
			return FamilyName;
		}

		#endregion

		#region INotifyPropertyChanged implementation

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			if(PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		/// <summary>
		/// Family names checked against FamilyName to set IsReadable to false.
		/// </summary>
		private static string[] UnreadableFonts = new string[]
			{
				"Bookshelf Symbol 7",
				"Marlett",
				"MS Outlook",
				"MS Reference Specialty",
				"MT Extra",
				"Symbol",
				"VisualUI",
				"Webdings",
				"Wingdings",
				"Wingdings 2",
				"Wingdings 3"
			};
	}
}
