/*
 * Gives the native-interop layer plain helpers over raw pointers, reading and writing fields at
 * fixed byte offsets: float and int points and rectangles, single-pointer owner slots, GCHandle
 * slots, iterators over linked lists and trees, GUID comparison, and thin wrappers over Win32
 * window, menu and device calls. The point and rect helpers build on SetPoint and AddPoint, and a
 * rect is treated as two points, with top-left at offset 0 and bottom-right at offset 8. Owner
 * slots follow one pattern: Set stores, Get or Peek reads, Detach or Release clears the slot and
 * hands the old pointer back, and Replace or Release destroys through DestroyEngine. The show and
 * snap state is kept in static fields shared by every view; each setter updates the field first
 * and then raises its notification. The list and iterator helpers check for a container and for
 * the end sentinel through _invalid_parameter_noinfo before they dereference a node.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MonetData;
using MonetData.Event;
using std;
using System.Diagnostics;

internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsShown(app_BasicView* b)
    {
        // Reads the static viewShowMode, so every view pointer gets the same answer; any nonzero
        // mode counts as shown.
        bool result = viewShowMode != 0;
        return result;
    }

    internal static unsafe void SetShown(app_BasicView* b, [MarshalAs(UnmanagedType.U1)] bool bShow)
    {
        // Shown is stored as mode 20 and hidden as 0, and the listener is passed the stored value,
        // so it sees 20 or 0 rather than the bool.
        int mode = (bShow) ? 20 : 0;
        viewShowMode = mode;
        NotifyShowModeChanged((uint)viewShowMode);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSnapped(app_BasicView* b)
    {
        bool result = snapEnabled;
        return result;
    }

    internal static unsafe void SetSnapped(app_BasicView* b, [MarshalAs(UnmanagedType.U1)] bool bSnap)
    {
        // The field is written before the notification, so a listener that calls IsSnapped during
        // the callback already sees the new value.
        snapEnabled = bSnap;
        NotifySnapChanged(snapEnabled);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLocked(app_BasicView* b)
    {
        // The lock state is a single byte at offset 344 of the view; any nonzero byte counts as
        // locked.
        bool result = *((byte*)b + 344L) != 0;
        return result;
    }

    internal static unsafe FloatPoint* AsPoint(FloatPoint* b)
    {
        return b;
    }

    /// <summary>
    /// A FloatPoint is laid out as x at offset 0 and y at offset 4, and the other point helpers
    /// here rely on that layout. The same pointer is returned so that calls can be chained.
    /// </summary>
    internal static unsafe FloatPoint* SetPoint(FloatPoint* b, float tx, float ty)
    {
        *(float*)b = tx;
        *(float*)((byte*)b + 4L) = ty;
        return b;
    }

    internal static unsafe FloatPoint* ScalePoint(FloatPoint* b, FloatPoint* c, float tScalar)
    {
        // Both products are computed before SetPoint writes anything, so c may be the same point
        // as b. For example, (2,3) scaled by 1.5 gives (3,4.5).
        SetPoint(c, *(float*)b * tScalar, *(float*)((byte*)b + 4L) * tScalar);
        FloatPoint* result = c;
        return result;
    }

    /// <summary>
    /// Changes b itself; DifferencePoint gives the same result in a separate output and leaves b
    /// unchanged.
    /// </summary>
    internal static unsafe FloatPoint* SubtractPointInPlace(FloatPoint* b, FloatPoint* refPt)
    {
        *(float*)b = *(float*)b - *(float*)refPt;
        *(float*)((byte*)b + 4L) = *(float*)((byte*)b + 4L) - *(float*)((byte*)refPt + 4L);
        FloatPoint* result = b;
        return result;
    }

    internal static unsafe FloatPoint* DifferencePoint(FloatPoint* b, FloatPoint* c, FloatPoint* refPt)
    {
        // Both coordinates are evaluated before c is written, so c can alias b or refPt. For
        // example, (7,5) minus (2,1) gives (5,4).
        SetPoint(c, *(float*)b - *(float*)refPt, *(float*)((byte*)b + 4L) - *(float*)((byte*)refPt + 4L));
        FloatPoint* result = c;
        return result;
    }

    internal static unsafe uint GetListCount(ListContainer* b)
    {
        // The element count is the 32-bit value at offset 24 of the container, whereas GetListSize
        // returns a fixed limit and not this count.
        uint result = (uint)(*(int*)((byte*)b + 24L));
        return result;
    }

    internal static unsafe void ClearList(ListContainer* b)
    {
        // The list is circular around a head sentinel whose pointer is at offset 20. The first
        // real node is saved before the head's links are pointed back at itself and the count is
        // set to zero, so the container is already empty while the detached chain is freed.
        StringListNodes._Node* ptr = *NodeLinkPtr(*(StringListNodes._Node**)((byte*)b + 20L));
        *NodeLinkPtr(*(StringListNodes._Node**)((byte*)b + 20L)) = *(StringListNodes._Node**)((byte*)b + 20L);
        *NodeNextPtr(*(StringListNodes._Node**)((byte*)b + 20L)) = *(StringListNodes._Node**)((byte*)b + 20L);
        *(int*)((byte*)b + 24L) = 0;
        // The walk ends when it wraps around to the sentinel. On an empty list the saved first
        // node is the sentinel itself, so nothing is freed.
        while (ptr != *(StringListNodes._Node**)((byte*)b + 20L))
        {
            // The next link has to be read before the node is released, because FreeNode deletes
            // the node's memory.
            StringListNodes._Node* ptr2 = *NodeLinkPtr(ptr);
            // ReleaseNode destroys the node's string and FreeNode then deletes the node's memory;
            // a node must not be used between these two calls.
            ReleaseNode((ListNodeAllocator*)((byte*)b + 8L), ptr);
            FreeNode((ListNodeAllocator*)((byte*)b + 8L), ptr, 1u);
            ptr = ptr2;
        }
    }

    internal static unsafe FloatRect* SetRect(FloatRect* b, float left, float top, float right, float bottom)
    {
        // Top-left is written at offset 0 and bottom-right at offset 8, matching GetRectTopLeft
        // and GetRectBottomRight.
        SetPoint((FloatPoint*)b, left, top);
        SetPoint((FloatPoint*)((byte*)b + 8L), right, bottom);
        return b;
    }

    internal static unsafe FloatPoint* GetRectSize(FloatRect* b, FloatPoint* c)
    {
        // Computes bottom-right minus top-left. The rect (1,2,5,8) gives (4,6), and a rect whose
        // corners are reversed gives negative sizes unless NormalizeRect runs first.
        DifferencePoint((FloatPoint*)((byte*)b + 8L), c, (FloatPoint*)b);
        FloatPoint* result = c;
        return result;
    }

    internal static unsafe void NormalizeRect(FloatRect* b)
    {
        // Each axis is swapped on its own, so that left is at most right and top is at most
        // bottom. For example, left 10 and right 4 become left 4 and right 10, while top and
        // bottom stay as they were if already ordered.
        if (*(float*)b > *(float*)((byte*)b + 8L))
        {
            float num = *(float*)b;
            *(float*)b = *(float*)((byte*)b + 8L);
            *(float*)((byte*)b + 8L) = num;
        }
        // The comparison is strict, so equal edges are left alone, and a NaN coordinate is never
        // swapped.
        if (*(float*)((byte*)b + 4L) > *(float*)((byte*)b + 12L))
        {
            float num2 = *(float*)((byte*)b + 4L);
            *(float*)((byte*)b + 4L) = *(float*)((byte*)b + 12L);
            *(float*)((byte*)b + 12L) = num2;
        }
    }

    internal static unsafe IntPoint* SetIntPoint(IntPoint* b, int tx, int ty)
    {
        *(int*)b = tx;
        *(int*)((byte*)b + 4L) = ty;
        return b;
    }

    internal static unsafe EngineHolder* SetEngine(EngineHolder* b, prm_PrintEngine* _Ptr)
    {
        *(prm_PrintEngine**)b = _Ptr;
        return b;
    }

    internal static unsafe void ReleaseEngine(EngineHolder* b)
    {
        // Only the engine is destroyed; the slot keeps its old pointer, so a holder that is later
        // read again or released a second time still sees that pointer.
        prm_PrintEngine* ptr = *(prm_PrintEngine**)b;
        if (ptr != null)
        {
            // The flag 1 makes DestroyEngine both run the destructor and delete the memory.
            DestroyEngine(ptr, 1u);
        }
    }

    internal static unsafe prm_PrintEngine* GetEngine(EngineHolder* b)
    {
        // Get and Peek return the same stored pointer, and neither one takes ownership away from
        // the holder.
        prm_PrintEngine* result = PeekEngine(b);
        return result;
    }

    internal static unsafe prm_PrintEngine* PeekEngine(EngineHolder* b)
    {
        prm_PrintEngine* result = *(prm_PrintEngine**)b;
        return result;
    }

    internal static unsafe prm_PrintEngine* DetachEngine(EngineHolder* b)
    {
        prm_PrintEngine* result;
        // The old pointer is saved before the slot is cleared with a 32-bit zero. From then on the
        // caller owns the engine, and a later ReleaseEngine on this holder does nothing.
        prm_PrintEngine* ptr = *(prm_PrintEngine**)b;
        *(int*)b = 0;
        result = ptr;
        return result;
    }

    internal static unsafe void ReplaceEngine(EngineHolder* b, prm_PrintEngine* _Ptr)
    {
        // When the same pointer is assigned again it is kept and not destroyed. A different
        // pointer makes the previous engine, if it isn't null, get destroyed before the slot is
        // overwritten.
        if (_Ptr != *(prm_PrintEngine**)b)
        {
            prm_PrintEngine* ptr = *(prm_PrintEngine**)b;
            if (ptr != null)
            {
                DestroyEngine(ptr, 1u);
            }
        }
        *(prm_PrintEngine**)b = _Ptr;
    }

    internal static unsafe ToolTipHolder* SetToolTip(ToolTipHolder* b, CToolTipCtrl* _Ptr)
    {
        *(CToolTipCtrl**)b = _Ptr;
        return b;
    }

    internal static unsafe CToolTipCtrl* GetToolTip(ToolTipHolder* b)
    {
        // Like the other holders in this file, the tool tip holder is a single pointer slot at
        // offset 0; Get reads it through Peek and leaves ownership in place.
        CToolTipCtrl* result = PeekToolTip(b);
        return result;
    }

    internal static unsafe CToolTipCtrl* PeekToolTip(ToolTipHolder* b)
    {
        CToolTipCtrl* result = *(CToolTipCtrl**)b;
        return result;
    }

    internal static unsafe PreviewHolder* SetPreview(PreviewHolder* b, app_PPreview* _Ptr)
    {
        *(app_PPreview**)b = _Ptr;
        return b;
    }

    internal static unsafe PreviewHolder* AssignPreview(PreviewHolder* b, PreviewHolder* _Right)
    {
        // ReleasePreview runs first, clearing _Right's slot and giving back its pointer, which
        // ResetPreview then receives for b. The preview therefore ends up referred to only by b.
        ResetPreview(b, ReleasePreview(_Right));
        PreviewHolder* result = b;
        return result;
    }

    internal static unsafe app_PPreview* GetPreview(PreviewHolder* b)
    {
        app_PPreview* result = PeekPreview(b);
        return result;
    }

    internal static unsafe app_PPreview* PeekPreview(PreviewHolder* b)
    {
        app_PPreview* result = *(app_PPreview**)b;
        return result;
    }

    [DebuggerStepThrough]
    internal static unsafe EventHandleHolder* AllocHandle(EventHandleHolder* b)
    {
        // The handle is allocated with a null target, and its value is kept as a 32-bit int in the
        // holder. Every Alloc or Copy needs a matching FreeHandle.
        IntPtr result = (IntPtr)GCHandle.Alloc(null);
        *(int*)b = (int)result;
        return b;
    }

    internal static unsafe EventHandleHolder* CopyHandle(EventHandleHolder* b, EventHandleHolder* r)
    {
        // The source slot value is turned back into a GCHandle, and a new, separate handle is
        // allocated to the same target. Each of the two holders then has to be freed on its own.
        IntPtr value = new IntPtr(*(int*)r);
        IntPtr value2;
        GCHandle gchandle = (GCHandle)value;
        value2 = (IntPtr)GCHandle.Alloc(gchandle.Target);
        *(int*)b = (int)value2;
        return b;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(EventHandleHolder* b)
    {
        // Converting a zero IntPtr to GCHandle throws InvalidOperationException, so calling this a
        // second time on the same holder, once the slot has been zeroed, fails.
        IntPtr value = new IntPtr(*(int*)b);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(int*)b = 0;
    }

    internal static unsafe IMonetEventDispatcher GetDispatcher(EventHandleHolder* b)
    {
        IMonetEventDispatcher result;
        IntPtr value = new IntPtr(*(int*)b);
        GCHandle gchandle = (GCHandle)value;
        // A null target gives null, and a target that does not implement IMonetEventDispatcher
        // throws InvalidCastException. Get and Peek behave the same way.
        result = (IMonetEventDispatcher)gchandle.Target;
        return result;
    }

    internal static unsafe IMonetEventDispatcher PeekDispatcher(EventHandleHolder* b)
    {
        IMonetEventDispatcher result;
        IntPtr value = new IntPtr(*(int*)b);
        GCHandle gchandle = (GCHandle)value;
        result = (IMonetEventDispatcher)gchandle.Target;
        return result;
    }

    internal static unsafe vcw_SelectionRecord* GetSelectionRecord(SelectionList.SelectionRange* b)
    {
        // Goes through PeekSelectionRecord to GetSelectionRecordFromIterator, which checks the
        // iterator before it hands back the record stored at offset 8 of the current node.
        vcw_SelectionRecord* result = PeekSelectionRecord(b);
        return result;
    }

    internal static unsafe SelectionList.SelectionRange* AdvanceRange(SelectionList.SelectionRange* b)
    {
        // The range is treated as a SelectionIterator and advanced in place; the same pointer is
        // returned so that calls can be chained.
        IncrementIterator((SelectionList.SelectionIterator*)b);
        SelectionList.SelectionRange* result = b;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualIterator(SelectionList.SelectionIterator* b, SelectionList.SelectionIterator* _Right)
    {
        // Both iterators must belong to the same container, because IteratorEquals checks this
        // before comparing nodes.
        int notEqual = (!IteratorEquals(b, _Right)) ? 1 : 0;
        bool result = notEqual != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualConstIterator(TreeList.const_iterator* b, TreeList.const_iterator* _Right)
    {
        // The container check happens in ConstIteratorEquals, so iterators over different tree
        // lists are reported and not compared quietly.
        int notEqual = (!ConstIteratorEquals(b, _Right)) ? 1 : 0;
        bool result = notEqual != 0;
        return result;
    }

    internal static unsafe DocumentHolder* SetDocument(DocumentHolder* b, doc_DocDocument* _Ptr)
    {
        *(doc_DocDocument**)b = _Ptr;
        return b;
    }

    internal static unsafe doc_DocDocument* GetDocument(DocumentHolder* b)
    {
        // Reads the stored document pointer through GetRawPointer, which does not change the
        // holder.
        doc_DocDocument* result = GetRawPointer(b);
        return result;
    }

    internal static unsafe FormatHolder* SetFormat(FormatHolder* b, clp_Format* _Ptr)
    {
        *(clp_Format**)b = _Ptr;
        return b;
    }

    internal static unsafe clp_Format* GetFormat(FormatHolder* b)
    {
        clp_Format* result = PeekFormat(b);
        return result;
    }

    internal static unsafe clp_Format* PeekFormat(FormatHolder* b)
    {
        clp_Format* result = *(clp_Format**)b;
        return result;
    }

    internal static unsafe clp_Format* DetachFormat(FormatHolder* b)
    {
        clp_Format* result;
        clp_Format* ptr = *(clp_Format**)b;
        *(int*)b = 0;
        result = ptr;
        return result;
    }

    internal static unsafe void* DestroyEngine(prm_PrintEngine* b, uint c)
    {
        // The destructor always runs. Bit 0 of c decides whether the memory is deleted as well,
        // and the pointer that is returned is the original one either way.
        DestructEngine(b);
        if ((c & 1u) != 0u)
        {
            void* value = b;
            delete(value);
        }
        void* result = b;
        return result;
    }

    internal static unsafe StringListNodes._Node** NodeLinkPtr(StringListNodes._Node* _Pnode)
    {
        // A list node keeps its forward link at offset 0 and its second link at offset 4.
        // ClearList points both back at the head to make the list empty.
        StringListNodes._Node** result = (StringListNodes._Node**)_Pnode;
        return result;
    }

    internal static unsafe StringListNodes._Node** NodeNextPtr(StringListNodes._Node* _Pnode)
    {
        StringListNodes._Node** result = (StringListNodes._Node**)((byte*)_Pnode + 4L);
        return result;
    }

    internal static unsafe ListContainer.ListIterator2* BeginListIterator(ListContainer* b, ListContainer.ListIterator2* c)
    {
        // The first element is the node that the head sentinel's offset-0 link points to. On an
        // empty list that is the head itself, so the begin iterator equals the end iterator.
        InitListIterator(c, *NodeLinkPtr(*(StringListNodes._Node**)((byte*)b + 20L)), b);
        ListContainer.ListIterator2* result = c;
        return result;
    }

    internal static unsafe void FreeNode(ListNodeAllocator* b, StringListNodes._Node* _Ptr, uint __unnamed001)
    {
        void* value;
        value = _Ptr;
        // The node memory is deleted directly; the node's string has to be destroyed beforehand by
        // ReleaseNode.
        delete(value);
    }

    internal static unsafe void ReleaseNode(ListNodeAllocator* b, StringListNodes._Node* _Ptr)
    {
        // DeleteNode calls DeleteNodeStorage with flag 0, so only the string is destroyed and the
        // memory is kept for FreeNode.
        DeleteNode(_Ptr);
    }

    internal static unsafe FloatPoint* GetRectTopLeft(FloatRect* b)
    {
        FloatPoint* result = (FloatPoint*)b;
        return result;
    }

    internal static unsafe FloatPoint* GetRectBottomRight(FloatRect* b)
    {
        FloatPoint* result = (FloatPoint*)((byte*)b + 8L);
        return result;
    }

    internal static unsafe FloatRect* OffsetRect(FloatRect* b, FloatPoint* rPoint)
    {
        // Both corners move by the same amount, so the rect's size stays the same. For example,
        // (0,0,4,3) offset by (2,1) becomes (2,1,6,4).
        AddPoint((FloatPoint*)b, rPoint);
        AddPoint((FloatPoint*)((byte*)b + 8L), rPoint);
        FloatRect* result = b;
        return result;
    }

    internal static unsafe app_PPreview* ReleasePreview(PreviewHolder* b)
    {
        app_PPreview* result;
        // Reads the pointer before clearing the 32-bit slot, so AssignPreview can hand it on
        // without two holders owning it.
        app_PPreview* ptr = *(app_PPreview**)b;
        *(int*)b = 0;
        result = ptr;
        return result;
    }

    internal static unsafe SelectionListNodes._Node** GetRecordNodeLink(SelectionListNodes._Node* _Pnode)
    {
        SelectionListNodes._Node** result = (SelectionListNodes._Node**)_Pnode;
        return result;
    }

    internal static unsafe vcw_SelectionRecord* PeekSelectionRecord(SelectionList.SelectionRange* b)
    {
        vcw_SelectionRecord* result = GetSelectionRecordFromIterator((SelectionList.SelectionIterator*)b);
        return result;
    }

    internal static unsafe SelectionList.SelectionIterator* IncrementIterator(SelectionList.SelectionIterator* b)
    {
        // The iterator has to be attached to a container, and its node at offset 4 must not be the
        // container's head sentinel at offset 20, so stepping past end is reported.
        if (!HasContainer((_Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)b + 4L) == *(int*)((byte*)GetContainer((_Iterator_base_aux*)b) + 20L))
        {
            _invalid_parameter_noinfo();
        }
        *(SelectionListNodes._Node**)((byte*)b + 4L) = *GetRecordNodeLink(*(SelectionListNodes._Node**)((byte*)b + 4L));
        SelectionList.SelectionIterator* result = b;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(SelectionList.SelectionIterator* b, SelectionList.SelectionIterator* _Right)
    {
        // Equality is defined only for an attached iterator and another one on the same container;
        // after that check only the node pointers at offset 4 are compared.
        if (!HasContainer((_Iterator_base_aux*)b) || !SameContainer((_Iterator_base_aux*)b, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int equal = (*(int*)((byte*)b + 4L) == *(int*)((byte*)_Right + 4L)) ? 1 : 0;
        bool result = equal != 0;
        return result;
    }

    internal static unsafe sbyte* GetTreeNodeIsNilFlag(TreeNodes._Node* _Pnode)
    {
        // A tree node holds left at offset 0, parent at 4, right at 8, its value at 16 and this
        // flag byte at 49.
        sbyte* result = (sbyte*)((byte*)_Pnode + 49);
        return result;
    }

    internal static unsafe TreeNodes._Node** GetTreeNodeLeftPtr(TreeNodes._Node* _Pnode)
    {
        TreeNodes._Node** result = (TreeNodes._Node**)_Pnode;
        return result;
    }

    internal static unsafe TreeNodes._Node** GetTreeNodeParentPtr(TreeNodes._Node* _Pnode)
    {
        TreeNodes._Node** result = (TreeNodes._Node**)((byte*)_Pnode + 4L);
        return result;
    }

    internal static unsafe TreeNodes._Node** GetTreeNodeRightPtr(TreeNodes._Node* _Pnode)
    {
        TreeNodes._Node** result = (TreeNodes._Node**)((byte*)_Pnode + 8L);
        return result;
    }

    internal static unsafe TreeNodes._Node** GetListHeadPtr(TreeList* b)
    {
        // Starts from the tree's head node, stored at offset 24 of the TreeList, and returns the
        // address of that head's parent slot.
        TreeNodes._Node** result = GetTreeNodeParentPtr(*(TreeNodes._Node**)((byte*)b + 24L));
        return result;
    }

    internal static unsafe TreeList.const_iterator* InitConstIterator(TreeList.const_iterator* b, TreeNodes._Node* _Pnode, TreeList* _Plist)
    {
        // The iterator base is reset and the node stored before the list is checked; a null list
        // is reported before AdoptContainer would use it.
        ResetConstIteratorBase((ConstIteratorBase*)b);
        *(TreeNodes._Node**)((byte*)b + 4L) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*)b, (_Container_base_aux*)_Plist);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(TreeList.const_iterator* b, TreeList.const_iterator* _Right)
    {
        if (!HasContainer((_Iterator_base_aux*)b) || !SameContainer((_Iterator_base_aux*)b, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // Only the node pointers at offset 4 are compared, after the same-container check above.
        int equal = (*(int*)((byte*)b + 4L) == *(int*)((byte*)_Right + 4L)) ? 1 : 0;
        bool result = equal != 0;
        return result;
    }

    internal static unsafe TreeNodes._Node* GetIteratorNode(TreeList.const_iterator* b)
    {
        TreeNodes._Node* result = *(TreeNodes._Node**)((byte*)b + 4L);
        return result;
    }

    internal static unsafe IntPoint* GetIntRectTopLeft(IntRect* b)
    {
        IntPoint* result = (IntPoint*)b;
        return result;
    }

    internal static unsafe IntPoint* GetIntRectBottomRight(IntRect* b)
    {
        // An IntRect is laid out like FloatRect, with top-left at offset 0 and bottom-right at
        // offset 8.
        IntPoint* result = (IntPoint*)((byte*)b + 8L);
        return result;
    }

    internal static unsafe ConstIteratorBase* ResetConstIteratorBase(ConstIteratorBase* b)
    {
        // Reaches InitIteratorBase through two wrapper layers, so the iterator starts with no
        // container attached until AdoptContainer runs.
        ResetIteratorBaseWrapper((IteratorBaseWrapper*)b);
        return b;
    }

    internal static unsafe IteratorBaseWrapper* ResetIteratorBaseWrapper(IteratorBaseWrapper* b)
    {
        InitIteratorBase((_Iterator_base_aux*)b);
        return b;
    }

    internal static unsafe FloatPoint* AddPoint(FloatPoint* b, FloatPoint* refPt)
    {
        *(float*)b = *(float*)b + *(float*)refPt;
        *(float*)((byte*)b + 4L) = *(float*)((byte*)b + 4L) + *(float*)((byte*)refPt + 4L);
        FloatPoint* result = b;
        return result;
    }

    internal static unsafe FloatPoint* SumPoint(FloatPoint* b, FloatPoint* c, FloatPoint* refPt)
    {
        // The sums are computed before c is written, so c can alias either input. For example,
        // (1,2) plus (3,4) gives (4,6).
        SetPoint(c, *(float*)b + *(float*)refPt, *(float*)((byte*)b + 4L) + *(float*)((byte*)refPt + 4L));
        FloatPoint* result = c;
        return result;
    }

    internal static unsafe FloatPoint* DividePoint(FloatPoint* b, FloatPoint* c, float tDivisor)
    {
        // A divisor of zero gives infinities or NaN under float rules rather than an exception.
        SetPoint(c, *(float*)b / tDivisor, *(float*)((byte*)b + 4L) / tDivisor);
        FloatPoint* result = c;
        return result;
    }

    internal static unsafe vcw_SelectionRecord* GetSelectionRecordFromIterator(SelectionList.SelectionIterator* b)
    {
        // These are the same checks as in IncrementIterator: an iterator that is detached, or that
        // sits at the head sentinel, has no record to return.
        if (!HasContainer((_Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)b + 4L) == *(int*)((byte*)GetContainer((_Iterator_base_aux*)b) + 20L))
        {
            _invalid_parameter_noinfo();
        }
        vcw_SelectionRecord* result = GetRecordNodeSelectionPtr(*(SelectionListNodes._Node**)((byte*)b + 4L));
        return result;
    }

    internal static unsafe TreeValue* GetTreeNodeValuePtr(TreeNodes._Node* _Pnode)
    {
        // The stored value sits at offset 16, after the three link pointers.
        TreeValue* result = (TreeValue*)((byte*)_Pnode + 16L);
        return result;
    }

    internal static unsafe ListContainer.ListIterator2* InitListIterator(ListContainer.ListIterator2* b, StringListNodes._Node* _Pnode, ListContainer* _Plist)
    {
        // All of the work happens in InitListIteratorBase; this layer only narrows the pointer
        // type.
        InitListIteratorBase((ListContainer.ListIteratorBase*)b, _Pnode, _Plist);
        return b;
    }

    internal static unsafe StringListNodes._Node* GetIterNode(ListContainer.ListIteratorBase* b)
    {
        StringListNodes._Node* result = *(StringListNodes._Node**)((byte*)b + 4L);
        return result;
    }

    internal static unsafe typ_String* GetNodeStringPtr(StringListNodes._Node* _Pnode)
    {
        // The node's string follows the two 4-byte links, at offset 8, which is also the address
        // that ClearNodeString destroys.
        typ_String* result = (typ_String*)((byte*)_Pnode + 8L);
        return result;
    }

    internal static unsafe uint GetListSize(ListContainer* b)
    {
        // Returns the fixed limit from GetMaxListSize, not the number of elements; for that, use
        // GetListCount.
        uint result = GetMaxListSize((ListSizeInfo*)((byte*)b + 16L));
        return result;
    }

    internal static unsafe void InsertString(ListSizeInfo* b, typ_String* _Ptr, typ_String* _Val)
    {
        // Constructs a copy of _Val in the storage at _Ptr. The size-info pointer b plays no part.
        ConstructString(_Ptr, _Val);
    }

    internal static unsafe StringListNodes._Node* AllocateNodes(ListNodeAllocator* b, uint _Count)
    {
        // Calls AllocateNodeStorage with the requested count; nothing here constructs the nodes.
        StringListNodes._Node* result = AllocateNodeStorage(_Count, 0);
        return result;
    }

    internal static unsafe void ConstructNodePtr(NodePtrAllocator* b, StringListNodes._Node** _Ptr, StringListNodes._Node** _Val)
    {
        // Stores the link value into the slot at _Ptr through ConstructNodePtrValue.
        ConstructNodePtrValue(_Ptr, _Val);
    }

    internal static unsafe void DestroyNodePtr(NodePtrAllocator* b, StringListNodes._Node** _Ptr)
    {
        DestroyNodePtrValue(_Ptr);
    }

    internal static unsafe vcw_SelectionRecord* GetRecordNodeSelectionPtr(SelectionListNodes._Node* _Pnode)
    {
        // In a selection-list node the record is stored at offset 8, after its links.
        vcw_SelectionRecord* result = (vcw_SelectionRecord*)((byte*)_Pnode + 8L);
        return result;
    }

    internal static unsafe ListContainer.ListIteratorBase* InitListIteratorBase(ListContainer.ListIteratorBase* b, StringListNodes._Node* _Pnode, ListContainer* _Plist)
    {
        // The base is reset, the node is stored at offset 4, and then the list is required to be
        // non-null before the iterator is attached to it.
        ResetListIterState((ListIterState*)b);
        *(StringListNodes._Node**)((byte*)b + 4L) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*)b, (_Container_base_aux*)_Plist);
        return b;
    }

    internal static unsafe ListIterState* ResetListIterState(ListIterState* b)
    {
        ResetListIterBase((ListIterBaseWrapper*)b);
        return b;
    }

    internal static unsafe ListIterBaseWrapper* ResetListIterBase(ListIterBaseWrapper* b)
    {
        InitIteratorBase((_Iterator_base_aux*)b);
        return b;
    }

    internal static unsafe uint GetMaxListSize(ListSizeInfo* b)
    {
        uint result = 153391689u;
        // The fallback to 1 applies only when the constant is zero, so the fixed value is what
        // gets returned.
        uint result2 = ((0u < result) ? result : 1u);
        return result2;
    }

    internal static unsafe BrokerGuid* AssignBrokerGuid(BrokerGuid* b, BrokerGuid* rhs)
    {
        // A self-assignment is skipped. Otherwise the GUID part is copied and then the 32-bit
        // value at offset 20, which GetBroker reads back as the broker pointer.
        if (rhs != b)
        {
            AssignGuid((typ_GUID*)b, (typ_GUID*)rhs);
            *(int*)((byte*)b + 20L) = *(int*)((byte*)rhs + 20L);
        }
        BrokerGuid* result = b;
        return result;
    }

    internal static unsafe prs_Broker* GetBroker(BrokerGuid* b)
    {
        prs_Broker* result = *(prs_Broker**)((byte*)b + 20L);
        return result;
    }

    internal static unsafe TemplateHolder* AssignTemplatesGuid(TemplateHolder* b, TemplateHolder* rhs)
    {
        // This works the same way as AssignBrokerGuid: the GUID is copied first, then the 32-bit
        // value at offset 20.
        if (rhs != b)
        {
            AssignGuid((typ_GUID*)b, (typ_GUID*)rhs);
            *(int*)((byte*)b + 20L) = *(int*)((byte*)rhs + 20L);
        }
        TemplateHolder* result = b;
        return result;
    }

    internal static unsafe tpl_Templates* GetTemplates2(TemplateHolder* b)
    {
        tpl_Templates* result;
        // Hands the call straight to GetTemplates.
        result = GetTemplates(b);
        return result;
    }

    internal static unsafe double* MinDoubleRef(double* _Left, double* _Right)
    {
        double* result;
        // _Right is chosen only when it is strictly smaller, so equal values return _Left. A NaN
        // in either operand makes the comparison false, which also returns _Left.
        if (*_Right < *_Left)
        {
            result = _Right;
        }
        else
        {
            result = _Left;
        }
        double* result2 = result;
        return result2;
    }

    internal static unsafe IntPoint* InitIntPoint(IntPoint* b, int tx, int ty)
    {
        *(int*)b = tx;
        *(int*)((byte*)b + 4L) = ty;
        return b;
    }

    internal static unsafe FloatPoint* ConvertIntPointToFloat(FloatPoint* b, IntPoint* refPt)
    {
        *(float*)b = *(int*)refPt;
        *(float*)((byte*)b + 4L) = *(int*)((byte*)refPt + 4L);
        return b;
    }

    internal static unsafe int* MinIntRef(int* _Left, int* _Right)
    {
        int* result;
        // Equal values return _Left, because only a strictly smaller _Right wins.
        if (*_Right < *_Left)
        {
            result = _Right;
        }
        else
        {
            result = _Left;
        }
        int* result2 = result;
        return result2;
    }

    internal static unsafe void UnlockDeviceMode(DeviceModeHolder* b)
    {
        // Passes the device-mode pointer held in the first slot of the holder, so a null slot
        // makes the unlock return false without any Win32 call.
        UnlockGlobalDeviceMode(b, *(_devicemodeW**)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasDeviceMode(DeviceModeHolder* b)
    {
        // The holder counts as having a device mode when its first 32-bit slot is nonzero.
        int hasMode = (0 != *(int*)b) ? 1 : 0;
        bool result = hasMode != 0;
        return result;
    }

    internal static unsafe FloatPoint* SetDoublePoint(FloatPoint* b, double tx, double ty)
    {
        *(float*)b = (float)tx;
        *(float*)((byte*)b + 4L) = (float)ty;
        return b;
    }

    internal static unsafe void DeleteNode(StringListNodes._Node* _Ptr)
    {
        DeleteNodeStorage(_Ptr, 0u);
    }

    internal static unsafe void ConstructNodePtrValue(StringListNodes._Node** _Ptr, StringListNodes._Node** _Val)
    {
        StringListNodes._Node** ptr;
        void* value = _Ptr;
        // Calls @new with a size of 4 at the address _Ptr, and only if the result is non-null
        // copies the link value from _Val into that slot.
        ptr = (StringListNodes._Node**)@new(4u, value);
        if (ptr != null)
        {
            *ptr = *_Val;
        }
    }

    internal static unsafe void DestroyNodePtrValue(StringListNodes._Node** _Ptr)
    {
    }

    internal static unsafe void* DeleteNodeStorage(StringListNodes._Node* b, uint c)
    {
        // The string is destroyed in every case; the node's memory is freed only when bit 0 of c
        // is set. DeleteNode passes 0 because FreeNode frees the memory separately.
        ClearNodeString(b);
        if ((c & 1u) != 0u)
        {
            void* value = b;
            delete(value);
        }
        void* result = b;
        return result;
    }

    internal static unsafe void ClearNodeString(StringListNodes._Node* b)
    {
        DestroyString((typ_String*)((byte*)b + 8L));
    }

    internal static unsafe EngineRefHolder* SetEngineRef(EngineRefHolder* b, prm_PrintEngine* _Right)
    {
        *(prm_PrintEngine**)b = _Right;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UnlockGlobalDeviceMode(DeviceModeHolder* b, _devicemodeW* pData)
    {
        bool flag = false;
        bool result;
        // GlobalHandle gets the global-memory handle back from the locked pointer. GlobalUnlock
        // returns nonzero while the block is still locked, so a true result here means the lock
        // count has not yet reached zero.
        if (pData != null)
        {
            void* hglb = GlobalHandle(pData);
            flag = GlobalUnlock(hglb) != 0;
        }
        result = flag;
        return result;
    }

    internal static unsafe void EnableWnd(CWnd* b)
    {
        // CWnd keeps its window handle at offset 32; all the window wrappers below read it from
        // there.
        EnableWindow(*(WindowHandle**)((byte*)b + 32L), 1);
    }

    internal static unsafe void DisableWnd(CWnd* b)
    {
        EnableWindow(*(WindowHandle**)((byte*)b + 32L), 0);
    }

    internal static unsafe void ExchangeData(CWnd* b, CDataExchange* pDX)
    {
    }

    internal static unsafe int PostWindowMessage(CWnd* b, uint message, uint wParam, int lParam)
    {
        // Returns PostMessageW's result, which is nonzero when the message was queued.
        int result = PostMessageW(*(WindowHandle**)((byte*)b + 32L), message, wParam, lParam);
        return result;
    }

    internal static unsafe char* AfxGetAppName()
    {
        // The application name is the string pointer at offset 16 of the module state.
        char* result = *(char**)((byte*)AfxGetModuleState() + 16L);
        return result;
    }

    internal static unsafe int ShowMessageBoxText(CWnd* b, char* lpszText, char* lpszCaption, uint nType)
    {
        // Hands the call to ShowMessageBox and returns the result it gives back.
        int result = ShowMessageBox(b, lpszText, lpszCaption, nType);
        return result;
    }

    internal static unsafe int OnMouseHoverCheck(CWnd* b, CPoint point)
    {
        // This and the mouse, keyboard, size and focus handlers below all hand the current message
        // to DefaultWindowProc, and only this one returns its result.
        int result = DefaultWindowProc(b);
        return result;
    }

    internal static unsafe void OnLButtonDown(CWnd* b, uint nHitTest, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnLButtonUp(CWnd* b, uint nHitTest, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnRButtonDown(CWnd* b, uint nHitTest, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnRButtonUp(CWnd* b, uint nHitTest, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnIdleCheck(CWnd* b)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnNcCalcSize(CWnd* b, int bCalcValidRects, tagNCCALCSIZE_PARAMS* lpncsp)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe HMENU__* GetMenuHandle(CMenu* b)
    {
        // A null menu object gives a null handle; otherwise the handle is read at offset 4.
        HMENU__* result = (b == null) ? null : *(HMENU__**)((byte*)b + 4L);
        return result;
    }

    internal static unsafe int LoadMenuResource(CMenu* b, uint nIDResource)
    {
        // Looks up which module holds the resource ID, loads the menu from that module and
        // attaches it to b; the result comes from AttachMenu.
        HINSTANCE__* hInst = AfxFindResourceHandle((ushort)nIDResource, 4);
        HMENU__* menu = LoadMenuW(hInst, (ushort)nIDResource);
        int result = AttachMenu(b, menu);
        return result;
    }

    internal static unsafe void OnLButtonDblClk(CWnd* b, uint nFlags, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnRButtonDblClk(CWnd* b, uint nFlags, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnMButtonDown(CWnd* b, uint nFlags, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnMButtonUp(CWnd* b, uint nFlags, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe CWnd* CaptureMouse(CWnd* b)
    {
        // SetCapture returns the window that held capture before, so the CWnd that comes back is
        // the previous capture owner and may be null.
        CWnd* result = WindowFromHandle(SetCapture(*(WindowHandle**)((byte*)b + 32L)));
        return result;
    }

    internal static unsafe void OnMouseMove(CWnd* b, uint nFlags, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void ConvertToClient(CWnd* b, tagPOINT* lpPoint)
    {
        ScreenToClient(*(WindowHandle**)((byte*)b + 32L), lpPoint);
    }

    internal static unsafe void OnMButtonDblClk(CWnd* b, uint nFlags, CPoint point)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnKeyDown(CWnd* b, uint nChar, uint nRepCnt, uint nFlags)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnKeyUp(CWnd* b, uint nChar, uint nRepCnt, uint nFlags)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe void OnCharInput(CWnd* b, uint nChar, uint nRepCnt, uint nFlags)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe CWnd* GetParentWindow(CWnd* b)
    {
        // Gets the parent handle through GetParent and wraps it as a CWnd; a window with no parent
        // gives whatever WindowFromHandle returns for a null handle.
        CWnd* result = WindowFromHandle(GetParent(*(WindowHandle**)((byte*)b + 32L)));
        return result;
    }

    internal static unsafe void SendMdiActivate(CMDIChildWnd* b)
    {
        // The message goes to the parent window's handle, with this child's own handle, read at
        // offset 32, as wParam.
        SendMessage(*(WindowHandle**)((byte*)GetParentWindow((CWnd*)b) + 32L), 546u, (uint)(*(int*)((byte*)b + 32L)), 0);
    }

    internal static unsafe void RelayToolTipEvent(CToolTipCtrl* b, tagMSG* lpMsg)
    {
        // Forwards the message record to the tool tip control, passing its pointer as lParam.
        SendMessage(*(WindowHandle**)((byte*)b + 32L), 1031u, 0u, (int)lpMsg);
    }

    internal static unsafe int SendMessage(WindowHandle* hWnd, uint Msg, uint wParam, int lParam)
    {
        int result = SendMessageW(hWnd, Msg, wParam, lParam);
        return result;
    }

    internal static unsafe void* GetGdiHandle(CGdiObject* b)
    {
        // A null GDI object gives a null handle, which lets RedrawWindowRegion be called without a
        // region.
        void* result = (b == null) ? null : *(void**)((byte*)b + 4L);
        return result;
    }

    internal static unsafe int RedrawWindowRegion(CWnd* b, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags)
    {
        int result;
        // The region is converted to its raw handle first, so a null CRgn becomes a null region
        // handle.
        result = RedrawWindow(*(WindowHandle**)((byte*)b + 32L), lpRectUpdate, (HRGN__*)GetGdiHandle((CGdiObject*)prgnUpdate), flags);
        return result;
    }

    internal static unsafe void InvalidateWindowRect(CWnd* b, tagRECT* lpRect, int bErase)
    {
        InvalidateRect(*(WindowHandle**)((byte*)b + 32L), lpRect, bErase);
    }

    internal static unsafe CPoint* GetRectBottomRightPt(CRect* b)
    {
        CPoint* result = (CPoint*)((byte*)b + 8L);
        return result;
    }

    internal static unsafe CPoint* GetRectTopLeftPt(CRect* b)
    {
        CPoint* result = (CPoint*)b;
        return result;
    }

    internal static unsafe int RectContainsPoint(CRect* b, tagPOINT point)
    {
        // PtInRect treats right and bottom as outside, so for rect (0,0,10,10) the point (10,5) is
        // not contained.
        int result = PtInRect((tagRECT*)b, point);
        return result;
    }

    internal static unsafe CSize* SetSize(CSize* b, int initCX, int initCY)
    {
        *(int*)b = initCX;
        *(int*)((byte*)b + 4L) = initCY;
        return b;
    }

    internal static unsafe CSize* GetRectSizeInto(CRect* b, CSize* c)
    {
        // Width is right minus left and height is bottom minus top. The rect (2,3,12,8) gives
        // (10,5), and reversed edges give negative sizes.
        SetSize(c, *(int*)((byte*)b + 8L) - *(int*)b, *(int*)((byte*)b + 12L) - *(int*)((byte*)b + 4L));
        CSize* result = c;
        return result;
    }

    internal static unsafe CSize* AsSize(CSize* b)
    {
        return b;
    }

    internal static unsafe void OnSizeChanged(CWnd* b, uint nType, int cx, int cy)
    {
        DefaultWindowProc(b);
    }

    /// <summary>
    /// Returns 1 when the GUIDs match. CompareGuidsCore already yields 1 for equal, so a nonzero
    /// result from it gives 1 from this method and a zero result gives 0.
    /// </summary>
    internal static unsafe int GuidEquals(_GUID* guidOne, _GUID* guidOther)
    {
        return (CompareGuidsCore(guidOne, guidOther) != 0) ? 1 : 0;
    }

    internal static unsafe void OnChildFocus(CWnd* b, CWnd* pNewWnd)
    {
        DefaultWindowProc(b);
    }

    internal static unsafe CPoint* AsPointRef(CPoint* b)
    {
        return b;
    }

    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        // Compares all 16 bytes in order, stopping at the first one that differs. The count is
        // fixed at 16, so the loop always runs.
        uint num = 16u;
        byte* ptr = (byte*)rguid2;
        byte* ptr2 = (byte*)rguid1;
        int result = 0;
        if (num != 0u)
        {
            for (; ; )
            {
                byte b = *ptr2;
                byte b2 = *ptr;
                // The bytes are compared as unsigned values, so for example 0x03 against 0x05
                // gives -1 and the method returns 0.
                if ((uint)b < (uint)b2)
                {
                    result = -1;
                    break;
                }
                if ((uint)b > (uint)b2)
                {
                    result = 1;
                    break;
                }
                if (num == 1u)
                {
                    break;
                }
                num -= 1u;
                ptr2++;
                ptr++;
            }
        }
        // Returns 1 only when no byte differed, which turns the ordering result into a yes-or-no
        // equality.
        return (result == 0) ? 1 : 0;
    }

    internal static unsafe int CompareGuidsCore(_GUID* guidOne, _GUID* guidOther)
    {
        int result;
        // Gives the 1-or-0 equality from IsEqualGUID, not an ordering.
        result = IsEqualGUID(guidOne, guidOther);
        return result;
    }

    internal static unsafe CPoint* GetRectTopLeftRef(CRect* b)
    {
        CPoint* result = (CPoint*)b;
        return result;
    }

    internal static unsafe CPoint* GetRectBottomRightRef(CRect* b)
    {
        CPoint* result = (CPoint*)((byte*)b + 8L);
        return result;
    }

    internal static unsafe void GetClientRectInto(CWnd* b, tagRECT* lpRect)
    {
        // Fills lpRect with the client area taken from the handle at offset 32.
        GetClientRect(*(WindowHandle**)((byte*)b + 32L), lpRect);
    }

    internal static unsafe int GetDeviceCapability(CDC* b, int nIndex)
    {
        // A CDC holds its device-context handle at offset 8, unlike CWnd, which keeps its handle
        // at 32.
        int result = GetDeviceCaps(*(HDC__**)((byte*)b + 8L), nIndex);
        return result;
    }

    internal static unsafe CDC* GetWindowDeviceContext(CWnd* b)
    {
        // GetDC's handle is wrapped as a CDC.
        CDC* result = DeviceContextFromHandle(GetDC(*(WindowHandle**)((byte*)b + 32L)));
        return result;
    }
}
