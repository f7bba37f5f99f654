using MonetData.Enum;
using MonetData.Struct;

namespace MonetData.Event
{
    /// <summary>
    /// Base type for all editor events; it carries no data of its own, so handlers tell events
    /// apart by subclass.
    /// </summary>
    public class MonetEvent
    {
        public MonetEvent()
        {
        }
    }

    /// <summary>
    /// Raised for the duplex printing animation.
    /// </summary>
    public class MonetDuplexPrintingAnimationEvent : MonetEvent
    {
        public MonetDuplexPrintingAnimationEvent()
        {
        }
    }

    /// <summary>
    /// Raised for the envelope printing animation.
    /// </summary>
    public class MonetEnvelopePrintingAnimationEvent : MonetEvent
    {
        public MonetEnvelopePrintingAnimationEvent()
        {
        }
    }

    /// <summary>
    /// Raised on a right click in the editor.
    /// </summary>
    public class MonetRightClickEvent : MonetEvent
    {
        public MonetRightClickEvent()
        {
        }
    }

    /// <summary>
    /// Raised when a single object is selected.
    /// </summary>
    public class MonetObjectSelectedEvent : MonetEvent
    {
        public MonetObjectSelectedEvent()
        {
        }
    }

    /// <summary>
    /// Raised before the object selection changes, so handlers see the old selection.
    /// </summary>
    public class MonetPreObjectSelectionChangeEvent : MonetEvent
    {
        public MonetPreObjectSelectionChangeEvent()
        {
        }
    }

    /// <summary>
    /// Raised when several objects are selected at once.
    /// </summary>
    public class MonetMultiObjectSelectedEvent : MonetEvent
    {
        public MonetMultiObjectSelectedEvent()
        {
        }
    }

    /// <summary>
    /// Raised when the zoom level changes.
    /// </summary>
    public class MonetZoomChangedEvent : MonetEvent
    {
        public MonetZoomChangedEvent()
        {
        }
    }

    /// <summary>
    /// Raised when an object in the shape document is clicked.
    /// </summary>
    public class MonetObjectClickedEvent : MonetEvent
    {
        public MonetObjectClickedEvent()
        {
        }
    }

    /// <summary>
    /// Raised when an object in the shape document is double-clicked.
    /// </summary>
    public class MonetObjectDblClickedEvent : MonetEvent
    {
        public MonetObjectDblClickedEvent()
        {
        }
    }

    /// <summary>
    /// Raised when the document is dirty.
    /// </summary>
    public class MonetDocumentDirtyEvent : MonetEvent
    {
        public MonetDocumentDirtyEvent()
        {
        }
    }

    /// <summary>
    /// Raised when cursor need to be changed.
    /// </summary>
    public class MonetCurosrChangedEvent : MonetEvent
    {
        public MonetCurosrChangedEvent()
        {
        }
    }

    /// <summary>
    /// Raised when the cursor should be refreshed rather than changed.
    /// </summary>
    public class MonetCurosrRefreshEvent : MonetEvent
    {
        public MonetCurosrRefreshEvent()
        {
        }
    }

    /// <summary>
    /// Raised when the current layer is changed
    /// </summary>
    public class MonetCurrentLayerChangedEvent : MonetEvent
    {
        public MonetCurrentLayerChangedEvent()
        {
        }
    }

    /// <summary>
    /// Raised for body-text linking; the matching detail is in BodyTextLinkInfo.
    /// </summary>
    public class MonetBodyTextLinkEvent : MonetEvent
    {
        public MonetBodyTextLinkEvent()
        {
        }
    }

    /// <summary>
    /// Raised when the document is scrolled
    /// </summary>
    public class MonetViewportScrolledEvent : MonetEvent
    {
        public MonetViewportScrolledEvent()
        {
        }
    }

    /// <summary>
    /// Raised when a drop operation occurs
    /// </summary>
    public class MonetDropEvent : MonetEvent
    {
        public MonetDropEvent()
        {
        }
    }

    /// <summary>
    /// Raised when a preference changes.
    /// </summary>
    public class PreferenceChangeEvent : MonetEvent
    {
        public PreferenceChangeEvent()
        {
        }
    }

    /// <summary>
    /// AEX Size report
    /// </summary>
    public class MonetSizeReportEvent : MonetEvent
    {
        public MonetSizeReportEvent()
        {
        }
    }

    /// <summary>
    /// AEX skew angle report
    /// </summary>
    public class MonetSkewAngleReportEvent : MonetEvent
    {
        public MonetSkewAngleReportEvent()
        {
        }
    }

    /// <summary>
    /// AEX rotation angle report
    /// </summary>
    public class MonetRotationAngleReportEvent : MonetEvent
    {
        public MonetRotationAngleReportEvent()
        {
        }
    }

    /// <summary>
    /// Event occurs when selected object's position reported
    /// </summary>
    public class MonetSelectionPositionReportEvent : MonetEvent
    {
        public MonetSelectionPositionReportEvent()
        {
        }
    }

    /// <summary>
    /// Event occurs when there is a mouse movement on the display
    /// </summary>
    public class MonetPositionReportEvent : MonetEvent
    {
        public MonetPositionReportEvent()
        {
        }
    }

    /// <summary>
    /// Raised after the display buffer has been updated.
    /// </summary>
    public class MonetDisplayBufferUpdatedEvent : MonetEvent
    {
        public MonetDisplayBufferUpdatedEvent()
        {
        }
    }

    /// <summary>
    /// Raised when the left mouse button is pressed in the view.
    /// </summary>
    public class MonetViewLButtonDownEvent : MonetEvent
    {
        public MonetViewLButtonDownEvent()
        {
        }
    }

    /// <summary>
    /// The class name is spelled Chagned; subscribers must use that spelling.
    /// </summary>
    public class RawViewSizeChagnedEvent : MonetEvent
    {
        public RawViewSizeChagnedEvent()
        {
        }
    }
}
