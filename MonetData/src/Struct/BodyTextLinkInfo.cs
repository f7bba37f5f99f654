/*
 * Describes body text links for an event: the event type, the current body text's ID and the
 * pages. Each page has a name, a size and its body texts. Each BodyTextLinkDesc records whether it
 * can be a destination, its owner ID, whether previous and next links exist, and its Rect
 * location. No list is created here, so Pages and BodyTextes start null.
 */
using MonetData.Enum;
using System.Collections.Generic;
using System.Windows;

namespace MonetData.Struct
{
    public class BodyTextLinkInfo
    {
        public BodyTextLinkEventType Type { get; set; }

        public string CurrentBodyTextID { get; set; }

        public List<BodyTextLinkInfoPage> Pages { get; set; }
    }

    public class BodyTextLinkInfoPage
    {
        public string Name { get; set; }

        public int Width { get; set; }

        public int Heigh { get; set; }

        public List<BodyTextLinkDesc> BodyTextes { get; set; }
    }

    public class BodyTextLinkDesc
    {
        public string Name { get; set; }

        public string ID { get; set; }

        public bool CanBeDestin { get; set; }

        public int OwnerID { get; set; }

        public bool HasPrevLink { get; set; }

        public bool HasNextLink { get; set; }

        public Rect Location { get; set; }
    }    
}
