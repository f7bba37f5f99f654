/*
 * Loads a template XML file into an XmlDocument and answers ITemplateAnalyser queries about its
 * texts, fonts, graphic paths, page orientation and layout size. Open must have returned true
 * before any Get call, because each one reads the loaded document, and Close releases it. The
 * list-returning methods gather matches from several element shapes into a local list.
 * RemoveDuplicates then rewrites the caller's list with a copy that is unique ignoring case. Fonts
 * come from typed fontname elements, from RTF font tables inside content elements under
 * ID_PUBLISHING_OBJ, and from style streams decoded by TemplateAnalyserHelper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml;
using MonetEngine;

namespace AlreVio
{
  public class XMLTemplateAnalyser : ITemplateAnalyser
  {
    /// <summary>
    /// Set by Open and cleared by Close; the Get methods dereference it directly, so calling one
    /// before a successful Open throws NullReferenceException.
    /// </summary>
    private XmlDocument _doc;
    public XMLTemplateAnalyser()
    {
    }

    /// <summary>
    /// Clears listDst, then appends each source string unless an equal one, ignoring case, is
    /// already there, so the first spelling wins and order is kept: Arial, ARIAL, Verdana gives
    /// Arial, Verdana. Null or empty strings skip the comparison and are always appended. listDst
    /// must be a different list from listSrc, since clearing it first would otherwise empty the
    /// source.
    /// </summary>
    private void RemoveDuplicates(ref List<string> listDst, List<string> listSrc)
    {
      listDst.Clear();
      foreach (string srcString in listSrc)
      {
        bool exists = false;
        if (!string.IsNullOrEmpty(srcString))
        {
          foreach (string dstString in listDst)
          {
            if (string.Compare(srcString, dstString, true) == 0)
            {
                exists = true;
                break;
            }
          }
        }
        if (!exists)
        {
            listDst.Add(srcString);
        }
      }
    }

    /// <summary>
    /// Returns the font names from the first {\fonttbl group of an RTF string in table order, or an
    /// empty list when there is none. For {\rtf1{\fonttbl{\f0 Arial;}{\f1 Verdana;}}} the table is
    /// cut out with FindTerminate and its outer braces are dropped. Each {\f group then yields the
    /// text between its first space and its first semicolon, giving Arial then Verdana.
    /// </summary>
    private List<string> FontsFromRTF(string rtf)
    {
        List<string> fonts = new List<string>();

        int fonttblStart = rtf.IndexOf("{\\fonttbl");
        if (-1 != fonttblStart)
        {
            int fonttblEnd = FindTerminate(rtf, fonttblStart, '{', '}');
            if (-1 != fonttblEnd)
            {
                string fonttbl = rtf.Substring(fonttblStart, fonttblEnd - fonttblStart);
                // Dropping the table's own braces leaves \fonttbl{\f0 Arial;}..., so the next
                // search finds the first font group rather than the table's opening brace.
                fonttbl = fonttbl.Substring(1, fonttbl.Length - 2);

                int firstFstart = fonttbl.IndexOf('{');
                if (-1 != firstFstart)
                {
                    fonttbl = fonttbl.Substring(firstFstart);

                    int fStart = fonttbl.IndexOf("{\\f");
                    while (-1 != fStart)
                    {
                        int fEnd = FindTerminate(fonttbl, fStart, '{', '}');
                        string fontString = fonttbl.Substring(fStart, fEnd - fStart);

                        int spaceIndex = fontString.IndexOf(' ');
                        if (-1 != spaceIndex)
                        {
                            int semicolonIndex = fontString.IndexOf(';', spaceIndex);
                            if (-1 != semicolonIndex)
                            {
                                // The slice begins at the space itself, which Trim then removes;
                                // groups lacking a space or a later semicolon add nothing.
                                string fontName = fontString.Substring(spaceIndex, semicolonIndex - spaceIndex);
                                fonts.Add(fontName.Trim(new char[] { ' ', ';' }));
                            }
                        }

                        // Searching from fEnd, just past this group's closing brace, moves to the
                        // next sibling group, so any {\f text nested inside this group is not
                        // revisited.
                        fStart = fonttbl.IndexOf("{\\f", fEnd);
                    }
                }
            }
        }
        return fonts;
    }

    /// <summary>
    /// Returns the index just past the end character that balances the begin character assumed at
    /// start, counting nesting from start + 1. For s = "{a{b}c}" and start 0 the depth goes 1, 2,
    /// 1, 0 and the result is 7. Unbalanced input runs past the string and throws
    /// IndexOutOfRangeException, so the method never returns -1.
    /// </summary>
    private int FindTerminate(string s, int start, char begin, char end)
    {
        int last = start + 1;

        int count = 1;
        while (count > 0)
        {
            if (s[last] == begin)
            {
                count++;
            }
            else if (s[last] == end)
            {
                count--;
            }
            last++;
        }

        return last;
    }

    /// <summary>
    /// Callers treat a null or empty result as no font found in the stream.
    /// </summary>
    private string FontNameFromStream(string stream)
    {
        return TemplateAnalyserHelper.GetFontNameFromStylePropSetStream(stream);
    }

    #region ITemplateAnalyser Members

    /// <summary>
    /// Always succeeds; further Get calls need another Open.
    /// </summary>
    bool ITemplateAnalyser.Close()
    {
        _doc = null;
        return true;
    }

    /// <summary>
    /// Collects lowercase text elements whose Type attribute is exactly String, then every
    /// capitalised Text element whatever its attributes. XML names are case-sensitive, so these are
    /// two separate searches over the whole document.
    /// </summary>
    bool ITemplateAnalyser.GetTexts(ref List<string> texts)
    {
        List<string> localTexts = new List<string>();
        //search texts
        //   <text Type="String">Your receipt is enclosed.</text>
        XmlNodeList textList = _doc.GetElementsByTagName("text");
        foreach (XmlNode textNode in textList)
        {
            if (textNode.GetType() == typeof(XmlElement))
            {
                XmlElement textElement = textNode as XmlElement;
                XmlAttribute typeAttribute = textElement.Attributes["Type"];
                if (null != typeAttribute && string.Compare(typeAttribute.Value, "String") == 0)
                {
                    // InnerText joins all descendant text, CDATA included, so any markup inside
                    // the element is flattened.
                    localTexts.Add(textElement.InnerText);
                }
            }
        }

        //   <Text><![CDATA[...]]></Text>
        textList = _doc.GetElementsByTagName("Text");
        foreach (XmlNode textNode in textList)
        {
            if (textNode.GetType() == typeof(XmlElement))
            {
                XmlElement textElement = textNode as XmlElement;
                localTexts.Add(textElement.InnerText);
            }
        }

        // Any previous contents of the caller's list are replaced.
        RemoveDuplicates(ref texts, localTexts);
        return true;
    }

    bool ITemplateAnalyser.GetFonts(ref List<string> fonts)
    {
        List<string> localFonts = new List<string>();
        //search fonts
        //  <fontname Type="String">Arial Narrow</fontname>
        XmlNodeList fontList = _doc.GetElementsByTagName("fontname");
        foreach (XmlNode fontNode in fontList)
        {
            if (fontNode.GetType() == typeof(XmlElement))
            {
                XmlElement fontElement = fontNode as XmlElement;
                XmlAttribute typeAttribute = fontElement.Attributes["Type"];
                if (null != typeAttribute && string.Compare(typeAttribute.Value, "String") == 0)
                {
                    localFonts.Add(fontElement.InnerText);
                }
            }
        }

        //look for ID_PUBLISHING_OBJ/RTF_OBJ_STORED_STREAM/RTF_OBJ_STREAM/content
        //{\rtf1\ansi\ansicpg1252\deff0\deflang1033
        //{ \fonttbl { \f0 Arial Narrow; }{ \f1 Webdings; }{ \f2 Verdana; }{ \f3 Tahoma; }{ \f4 Zapf Dingbats; }{ \f5 Courier New; }{ \f6 Wingdings; }{ \f7 Times New Roman; }}
        //{ \stylesheet { \f7 \sbasedon222 \snext0 heading 3;}{ \f7 \sbasedon0 \snext0 heading 2;}{ \f7 \sbasedon222 \snext0 heading 1;}{ \sbasedon222 \snext645 heading 4;}{ \sbasedon11 \snext1 Quote;}{ \sbasedon0 \snext1 QuoteFooter;}{ \sbasedon0 \snext0 line1;}{ \sbasedon0 \snext0 line2;}{ \sbasedon0 \snext0 line3;}{ \sbasedon0 \snext0 line4;}{ \sbasedon0 \snext0 line5;}{ \sbasedon0 \snext0 line6;}{ \sbasedon0 \snext0 line7;}{ \sbasedon0 \snext0 line8;}{ \sbasedon0 \snext0 line9;}{ \sbasedon0 \snext0 line10;}{ \sbasedon0 \snext0 line11;}{ \sbasedon0 \snext0 line12;}{ \sbasedon0 \snext0 line13;}{ \sbasedon0 \snext0 sig1;}{ \sbasedon0 \snext0 sig2;}{ \sbasedon0 \snext0 sig3;}{ \sbasedon0 \snext0 sig4;}{ \sbasedon0 \snext0 formula;}{ \sbasedon0 \snext0 MailBox;}{ \sbasedon0 \snext0 TB-Standard;}{ \sbasedon0 \snext0 insert;}{ \sbasedon0 \snext0 simple;}{ \s11 \f7 \sbasedon222 \snext11 heading 5;}{ \sbasedon0 \snext0 Normal Indende;}{ \sbasedon0 \snext0 noindent;}{ \s21 \ql \li0\ri0\sb240\sa100 \f2 \fs24 \cf1 \sbasedon0 \snext21 Avfontsize24config;}{\*\cs10 \additive Default Paragraph Font;}{\* \ts11\tsrowd\trftsWidthB3\trpaddl108\trpaddr108\trpaddfl3\trpaddft3\trpaddfb3\trpaddfr3\tscellwidthfts0\tsvertalt\tsbrdrt\tsbrdrl\tsbrdrb\tsbrdrr\tsbrdrdgl\tsbrdrdgr\tsbrdrh\tsbrdrv \ql \li0\ri0\sa200\sl276\slmult1 \f7 \fs20\lang1024\langfe1024\loch\af7\hich\af7\dbch\af31505\langfenp1024 \snext11 \ssemihidden Normal Table;}}

        XmlNodeList contentList = _doc.GetElementsByTagName("ID_PUBLISHING_OBJ");
        foreach (XmlNode contentNode in contentList)
        {
            if (contentNode.GetType() == typeof(XmlElement))
            {
                XmlElement contentElement = contentNode as XmlElement;
                // Matches content elements at any depth below ID_PUBLISHING_OBJ, not only the path
                // noted above. Nested ID_PUBLISHING_OBJ elements rescan the same content, and the
                // final dedup absorbs the repeats.
                XmlNodeList rtfList = contentElement.GetElementsByTagName("content");
                foreach (XmlNode rtfNode in rtfList)
                {
                    string rtf = rtfNode.InnerText;
                    localFonts.AddRange(FontsFromRTF(rtf));
                }
            }
        }

        //  <Style><ObjectIdentity>
        //look for StyleTable
        //<Style><ObjectIdentity>
        //<StyleCount>5</StyleCount>
        //<StyleIndex_num>
        //eg. StyleIndex_0/Property/TblPtyValue/BinObj
        contentList = _doc.GetElementsByTagName("Style");
        foreach (XmlNode contentNode in contentList)
        {
            if (contentNode.GetType() == typeof(XmlElement))
            {
                XmlElement contentElement = contentNode as XmlElement;
                XmlNodeList styleCountList = contentElement.GetElementsByTagName("StyleCount");
                // A Style element with no StyleCount descendant is skipped.
                if (styleCountList.Count <= 0) continue;
                XmlNode styleCountNode = styleCountList[0];

                int styleCount = 0;
                // Uses the first StyleCount found at any depth. An unparseable count skips the
                // style, and a count of zero or less runs no iterations.
                if (int.TryParse(styleCountNode.InnerText, out styleCount))
                {
                    for (int i = 0; i < styleCount; ++i)
                    {
                        // The path is relative to the Style element, so StyleIndex_n must be its
                        // direct child; with i = 2 the path is
                        // StyleIndex_2/Property/TblPtyValue/BinObj.
                        string xpath = string.Format("StyleIndex_{0}/Property/TblPtyValue/BinObj", i);
                        XmlNodeList styleStreamList = contentElement.SelectNodes(xpath);
                        foreach(XmlNode styleStreamNode in styleStreamList)
                        {
                            string fontName = FontNameFromStream(styleStreamNode.InnerText);
                            if (!string.IsNullOrEmpty(fontName))
                            {
                                localFonts.Add(fontName);
                            }
                        }
                    }
                }
            }
        }

        RemoveDuplicates(ref fonts, localFonts);
        return true;
    }

    bool ITemplateAnalyser.GetGraphics(ref List<string> graphics)
    {
        List<string> localGraphics = new List<string>();
        //search pathlink
        // <pathlink Type="String">Offshoots.jpg</pathlink>
        XmlNodeList graphicList = _doc.GetElementsByTagName("pathlink");
        foreach (XmlNode graphicNode in graphicList)
        {
            if (graphicNode.GetType() == typeof(XmlElement))
            {
                XmlElement graphicElement = graphicNode as XmlElement;
                XmlAttribute typeAttribute = graphicElement.Attributes["Type"];
                if (null != typeAttribute && string.Compare(typeAttribute.Value, "String") == 0)
                {
                    localGraphics.Add(graphicElement.InnerText);
                }
            }
        }

        //<PhotoPathLink><![CDATA[]]></PhotoPathLink>
        graphicList = _doc.GetElementsByTagName("PhotoPathLink");
        foreach (XmlNode graphicNode in graphicList)
        {
            if (graphicNode.GetType() == typeof(XmlElement))
            {
                XmlElement graphicElement = graphicNode as XmlElement;
                localGraphics.Add(graphicElement.InnerText);
            }
        }

        RemoveDuplicates(ref graphics, localGraphics);
        return true;
    }

    /// <summary>
    /// Returns false only when the file is missing. XmlResolver is cleared before Load so that
    /// external DTDs and entities named in the file are not fetched. Malformed XML makes Load
    /// throw, and by then _doc has already been replaced by an empty document.
    /// </summary>
    bool ITemplateAnalyser.Open(string path)
    {
        if (!File.Exists(path))
        {
            return false;
        }

        _doc = new XmlDocument();
        _doc.XmlResolver = null;
        _doc.Load(path);
        return true;
    }

    /// <summary>
    /// The path is relative to the document node, so it matches only when ID_DOCUMENT is the root
    /// element. bool.TryParse accepts true or false in any letter case and rejects 1 or yes. When
    /// the method returns false, the caller's isPortrait is left unchanged.
    /// </summary>
    bool ITemplateAnalyser.GetIsPortraitLayout(ref bool isPortrait)
    {
        XmlNodeList orientationList = _doc.SelectNodes("ID_DOCUMENT/Property/printorientationisportrait");
        if (orientationList.Count > 0)
        {
            XmlNode orientationNote = orientationList[0];
            string text = orientationNote.InnerText;
            bool isP;
            if (bool.TryParse(text, out isP))
            {
                isPortrait = isP;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Divides the width and height of the first ID_CANVAS with Index 0 by the documentunits of the
    /// first ID_DOCUMENT with Index 0. With width 850, height 1100 and units 100 the size is 8.5 by
    /// 11. Size starts at 0 by 0 and stays so unless all three values parse. Units of 0 give
    /// infinite or NaN dimensions, not an exception.
    /// </summary>
    bool ITemplateAnalyser.GetLayoutSize(ref Size size)
    {
        size.Width = 0;
        size.Height = 0;

        bool bRet = false;

        int documentUnit = -1, layoutWidth = 0, layoutHeight = 0;
        bool isDocumentUnit = false, isLayoutWidth = false, isLayoutHeight = false;

        XmlNodeList documentList = _doc.GetElementsByTagName("ID_DOCUMENT");
        foreach (XmlNode documentNode in documentList)
        {
            XmlElement documentElement = documentNode as XmlElement;
            if (null != documentElement)
            {
                //check if index is 0
                string indexStr = documentElement.GetAttribute("Index");
                int index = 0;
                // A missing Index attribute gives an empty string, which fails to parse, so such
                // elements are skipped.
                if (int.TryParse(indexStr, out index))
                {
                    if (0 == index)
                    {
                        // Reassigning documentList does not disturb the running foreach. Every
                        // path from here breaks out of the loop, so only the first Index-0 element
                        // is read, even when its value is missing or invalid.
                        documentList = documentElement.SelectNodes("Property/documentunits");
                        if (documentList.Count <= 0) break;
                        XmlNode documentUnitNode = documentList[0];
                        string text = documentUnitNode.InnerText;
                        if (!int.TryParse(text, out documentUnit)) break;
                        isDocumentUnit = true;
                        break;
                    }
                }
            }
        }

        documentList = _doc.GetElementsByTagName("ID_CANVAS");
        foreach (XmlNode canvasCardNode in documentList)
        {
            XmlElement canvasCardElement = canvasCardNode as XmlElement;
            if (null != canvasCardElement)
            {
                //check if index is 0
                string indexStr = canvasCardElement.GetAttribute("Index");
                int index = 0;
                if (int.TryParse(indexStr, out index))
                {
                    if (0 == index)
                    {
                        // A missing or unparseable height does not stop the width read, but the
                        // final check still needs both.
                        documentList = canvasCardElement.SelectNodes("Property/height");
                        if (documentList.Count > 0)
                        {
                            XmlNode documentHeightNode = documentList[0];
                            string text = documentHeightNode.InnerText;
                            if (int.TryParse(text, out layoutHeight))
                            {
                                isLayoutHeight = true;
                            }
                        }

                        documentList = canvasCardElement.SelectNodes("Property/width");
                        if (documentList.Count <= 0) break;
                        XmlNode documentWidthNode = documentList[0];
                        string textWidth = documentWidthNode.InnerText;
                        if (!int.TryParse(textWidth, out layoutWidth)) break;
                        isLayoutWidth = true;
                        break;
                    }
                }
            }
        }

        if (isLayoutWidth && isLayoutHeight && isDocumentUnit)
        {
            size.Width = (double)layoutWidth/(double)documentUnit;
            size.Height = (double)layoutHeight/(double)documentUnit;
            bRet = true;
        }

        return bRet;
    }
    #endregion
  }
}
