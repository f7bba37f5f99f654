using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void delete(void* p0);

    [DllImport(NativeLibrary.Engine, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern char* GetStringBuffer(typ_String* p0);

    [DllImport(NativeLibrary.Engine, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern typ_GUID* AssignGuid(typ_GUID* p0, typ_GUID* p1);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();

    [DllImport(NativeLibrary.Engine, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern typ_GUID* GetObjectGuid(prs_PersistentObject* p0);

    [DllImport(NativeLibrary.Engine, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern prs_Broker* GetObjectBroker(prs_PersistentObject* p0);

    [DllImport(NativeLibrary.Engine, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void MapProxy(doc_DocDocument* p0, BrokerGuid* p1, BrokerGuid* p2);

    [DllImport(NativeLibrary.Engine, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int AttachGdiObject(CGdiObject* p0, void* p1);

    [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HBRUSH__* CreateSolidBrush(uint p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int iswdigit(ushort p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int wcstol(char* p0, char** p1, int p2);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int _wcsnicmp(char* p0, char* p1, uint p2);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int wcsncmp(char* p0, char* p1, uint p2);

    /// <summary>
    /// The editor pointer is the first field of the holder.
    /// </summary>
    internal unsafe static pf_Editor* GetEditor(std.EditorHolder* b)
    {
        pf_Editor* result = (pf_Editor*)(void*)(*(IntPtr*)((nint)b));
        return result;
    }

    internal unsafe static IntRect* SetIntRect(IntRect* b, int left, int top, int right, int bottom)
    {
        SetIntPoint((IntPoint*)b, left, top);
        SetIntPoint((IntPoint*)((nint)b + (nint)0x8), right, bottom);
        return b;
    }

    /// <summary>
    /// Size is the second corner minus the first. Example: (10,20)-(30,50) gives (20,30). No +1 is
    /// added, unlike SpanLength.
    /// </summary>
    internal unsafe static IntPoint* GetRectSize(IntRect* b, IntPoint* c)
    {
        PointDifference((IntPoint*)((nint)b + (nint)0x8), c, (IntPoint*)b);
        IntPoint* result = c;
        return result;
    }

    /// <summary>
    /// Containment includes the right and bottom edges. A point exactly on the corner (right,
    /// bottom) is inside.
    /// </summary>
    internal unsafe static bool RectContains(IntRect* b, IntPoint* rPoint)
    {
        bool result = *(int*)rPoint >= *(int*)b && *(int*)rPoint <= *(int*)((nint)b + (nint)0x8) && *(int*)((nint)rPoint + (nint)0x4) >= *(int*)((nint)b + (nint)0x4) && *(int*)((nint)rPoint + (nint)0x4) <= *(int*)((nint)b + (nint)0x8 + (nint)0x4);
        return result;
    }

    internal unsafe static IntPoint* PointDifference(IntPoint* b, IntPoint* c, IntPoint* refPt)
    {
        SetIntPoint(c, *(int*)b - (*(int*)refPt), *(int*)((nint)b + (nint)0x4) - (*(int*)((nint)refPt + (nint)0x4)));
        IntPoint* result = c;
        return result;
    }

    internal unsafe static IntRect* OffsetRect(IntRect* b, IntPoint* rPoint)
    {
        AddPoint((IntPoint*)b, rPoint);
        AddPoint((IntPoint*)((nint)b + (nint)0x8), rPoint);
        IntRect* result = b;
        return result;
    }

    internal unsafe static IntPoint* PointSum(IntPoint* b, IntPoint* c, IntPoint* refPt)
    {
        SetIntPoint(c, *(int*)b + (*(int*)refPt), *(int*)((nint)b + (nint)0x4) + (*(int*)((nint)refPt + (nint)0x4)));
        IntPoint* result = c;
        return result;
    }

    /// <summary>
    /// Integer division truncates toward zero on each axis. Example: (7,-7)/2 gives (3,-3). A
    /// divisor of 0 throws DivideByZeroException.
    /// </summary>
    internal unsafe static IntPoint* PointQuotient(IntPoint* b, IntPoint* c, int tDivisor)
    {
        SetIntPoint(c, *(int*)b / tDivisor, *(int*)((nint)b + (nint)0x4) / tDivisor);
        IntPoint* result = c;
        return result;
    }

    /// <summary>
    /// On a tie, or when either value is NaN, the comparison is false and _Left is returned.
    /// </summary>
    internal unsafe static float* MinFloat(float* _Left, float* _Right)
    {
        float* result = (double)(*_Right) < (double)(*_Left) ? _Right : _Left;
        return result;
    }

    internal unsafe static IntRect* InitIntRect(IntRect* b, int left, int top, int right, int bottom)
    {
        InitIntPoint((IntPoint*)b, left, top);
        InitIntPoint((IntPoint*)((nint)b + (nint)0x8), right, bottom);
        return b;
    }

    /// <summary>
    /// A null brush gives a null handle instead of a read through null. The handle sits at offset
    /// 4.
    /// </summary>
    internal unsafe static HBRUSH__* GetBrushHandle(CBrush* b)
    {
        HBRUSH__* result = b == null ? null : (HBRUSH__*)(*(int*)((nint)b + (nint)0x4));
        return result;
    }

    /// <summary>
    /// The result of AttachGdiObject is returned unchanged, including when CreateSolidBrush fails
    /// and passes a null handle.
    /// </summary>
    internal unsafe static int AttachSolidBrush(CBrush* b, uint crColor)
    {
        int result = AttachGdiObject((CGdiObject*)b, (void*)CreateSolidBrush(crColor));
        return result;
    }

    internal unsafe static boost.detail.shared_count* InitSharedCount(boost.detail.shared_count* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// A zero pointer means an empty count, so there is nothing to release.
    /// </summary>
    internal unsafe static void ReleaseSharedCount(boost.detail.shared_count* b)
    {
        if (*(int*)b != 0)
        {
            xkk(*(int*)b);
        }
    }

    /// <summary>
    /// Adds a reference to r's count before releasing b's old one. That order keeps a count that is
    /// shared by both sides alive during the swap. Assigning a count to itself changes nothing.
    /// </summary>
    internal unsafe static boost.detail.shared_count* AssignSharedCount(boost.detail.shared_count* b, boost.detail.shared_count* r)
    {
        boost.detail.sp_counted_base* ptr = (boost.detail.sp_counted_base*)(*(int*)r);
        if ((nint)ptr != *(int*)b)
        {
            if (ptr != null)
            {
                ngc(ptr);
            }
            if (*(int*)b != 0)
            {
                xkk(*(int*)b);
            }
            *(int*)b = (int)ptr;
        }
        boost.detail.shared_count* result = b;
        return result;
    }

    /// <summary>
    /// -1 in both fields marks an unset index. See IsValidCellIndex.
    /// </summary>
    internal unsafe static tbl_CellIndex* InitCellIndex(tbl_CellIndex* b)
    {
        *(int*)b = -1;
        *(int*)((nint)b + (nint)0x4) = -1;
        return b;
    }

    internal unsafe static bool IsValidCellIndex(tbl_CellIndex* b)
    {
        bool result = *(int*)b != -1 && *(int*)((nint)b + (nint)0x4) != -1;
        return result;
    }

    /// <summary>
    /// An unset index (-1) reads as 4294967295.
    /// </summary>
    internal unsafe static uint GetRow(tbl_CellIndex* b)
    {
        uint result = (uint)(*(int*)b);
        return result;
    }

    internal unsafe static uint GetColumn(tbl_CellIndex* b)
    {
        uint result = (uint)(*(int*)((nint)b + (nint)0x4));
        return result;
    }

    internal unsafe static void SetRow(tbl_CellIndex* b, uint row)
    {
        *(int*)b = (int)row;
    }

    internal unsafe static void SetColumn(tbl_CellIndex* b, uint col)
    {
        *(int*)((nint)b + (nint)0x4) = (int)col;
    }

    /// <summary>
    /// Inclusive count. Example: start 3 and last 5 give 3. If iLast is below iStart the unsigned
    /// subtraction wraps around, for example start 5 and last 4 give 0.
    /// </summary>
    internal static uint SpanLength(uint iStart, uint iLast)
    {
        uint result = iLast - iStart + 1;
        return result;
    }

    internal unsafe static tbl_Span* InitSpan(tbl_Span* b, uint* iStart, uint* iLast)
    {
        *(int*)b = (int)SpanLength((uint)(*(int*)iStart), (uint)(*(int*)iLast));
        return b;
    }

    internal unsafe static uint GetSpanCount(tbl_Span* b)
    {
        uint result = (uint)(*(int*)b);
        return result;
    }

    internal unsafe static tbl_Range* InitRange(tbl_Range* b)
    {
        InitCellIndex((tbl_CellIndex*)b);
        InitCellIndex((tbl_CellIndex*)((nint)b + (nint)0x8));
        return b;
    }

    /// <summary>
    /// Both corners must be set (not -1) and the first corner must not lie below or right of the
    /// second.
    /// </summary>
    internal unsafe static bool IsValidRange(tbl_Range* b)
    {
        bool result = IsValidCellIndex((tbl_CellIndex*)b) && IsValidCellIndex((tbl_CellIndex*)((nint)b + (nint)0x8)) && GetRow((tbl_CellIndex*)b) <= GetRow((tbl_CellIndex*)((nint)b + (nint)0x8)) && GetColumn((tbl_CellIndex*)b) <= GetColumn((tbl_CellIndex*)((nint)b + (nint)0x8));
        return result;
    }

    /// <summary>
    /// Bounds are inclusive on all sides. Validity is not checked here. Row and column are compared
    /// unsigned, so an index of -1 reads as 4294967295.
    /// </summary>
    internal unsafe static bool RangeContains(tbl_Range* b, tbl_CellIndex* index)
    {
        bool result = GetRow((tbl_CellIndex*)b) <= GetRow(index) && GetRow((tbl_CellIndex*)((nint)b + (nint)0x8)) >= GetRow(index) && GetColumn((tbl_CellIndex*)b) <= GetColumn(index) && GetColumn((tbl_CellIndex*)((nint)b + (nint)0x8)) >= GetColumn(index);
        return result;
    }

    internal unsafe static tbl_CellIndex* GetCurrentIndex(tbl_RangeIterator* b)
    {
        tbl_CellIndex* result = (tbl_CellIndex*)((nint)b + (nint)0x10);
        return result;
    }

    /// <summary>
    /// The iterator starts with the range at offset 0 and the current cell at 0x10. End is detected
    /// only by containment, so an invalid range is at end from the start.
    /// </summary>
    internal unsafe static bool IsAtEnd(tbl_RangeIterator* b)
    {
        bool result = !RangeContains((tbl_Range*)b, (tbl_CellIndex*)((nint)b + (nint)0x10));
        return result;
    }

    /// <summary>
    /// Walks the range row by row. The column advances first. Past the last column it wraps to the
    /// range's first column on the next row. After the last cell the index falls outside the range
    /// and IsAtEnd becomes true. Example: range rows 0-1, columns 0-1 gives (0,0), (0,1), (1,0),
    /// (1,1), then (2,0) = end.
    /// </summary>
    internal unsafe static tbl_RangeIterator* AdvanceRangeIterator(tbl_RangeIterator* b)
    {
        if (!IsAtEnd(b))
        {
            SetColumn((tbl_CellIndex*)((nint)b + (nint)0x10), GetColumn((tbl_CellIndex*)((nint)b + (nint)0x10)) + 1);
            if (!RangeContains((tbl_Range*)b, (tbl_CellIndex*)((nint)b + (nint)0x10)))
            {
                SetColumn((tbl_CellIndex*)((nint)b + (nint)0x10), GetColumn(RangeAsCellIndex((tbl_Range*)b)));
                SetRow((tbl_CellIndex*)((nint)b + (nint)0x10), GetRow((tbl_CellIndex*)((nint)b + (nint)0x10)) + 1);
                RangeContains((tbl_Range*)b, (tbl_CellIndex*)((nint)b + (nint)0x10));
            }
        }
        tbl_RangeIterator* result = b;
        return result;
    }

    internal unsafe static typ_GUID* GetElementGuid(tbl_TableElement* b)
    {
        typ_GUID* result = (typ_GUID*)((nint)b + (nint)0x4);
        return result;
    }

    internal unsafe static void DestroyTableNode(std.TableNodeBase* b)
    {
        xlt((std.TreeContainer2*)b);
    }

    /// <summary>
    /// The element at the iterator is returned as a GUID. The same end-of-range check as the
    /// increment applies.
    /// </summary>
    internal unsafe static typ_GUID* ContainerIteratorValue(std.ContainerIterator* b)
    {
        if (!ngl((std._Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)b + (nint)0x4)) >= (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)b) + (nint)0x10)))
        {
            _invalid_parameter_noinfo();
        }
        typ_GUID* result = (typ_GUID*)(*(int*)((nint)b + (nint)0x4));
        return result;
    }

    internal unsafe static bool ContainerIteratorNotEqual(std.ContainerIterator* b, std.ContainerIterator* _Right)
    {
        bool result = !ContainerIteratorEqual(b, _Right);
        return result;
    }

    /// <summary>
    /// begin() is the head's left link, which equals the head when the tree is empty.
    /// </summary>
    internal unsafe static std.TreeContainer2.iterator* TreeBegin(std.TreeContainer2* b, std.TreeContainer2.iterator* c)
    {
        InitTreeIterator(c, *(std.TreeNodeBase._Node**)Leftmost(b), b);
        std.TreeContainer2.iterator* result = c;
        return result;
    }

    /// <summary>
    /// Dereferencing end() (the head at container offset 0x18) is reported as an invalid parameter.
    /// </summary>
    internal unsafe static tbl_TableElement** TreeIteratorValue(std.TreeContainer2.const_iterator* b)
    {
        if (!ngl((std._Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)b + (nint)0x4) == *(int*)((nint)ngj((std._Iterator_base_aux*)b) + (nint)0x18))
        {
            _invalid_parameter_noinfo();
        }
        tbl_TableElement** result = ValueOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x4));
        return result;
    }

    internal unsafe static void DestroyMapBase(std.MapBase* b)
    {
        DestroyMapLevel((std.MapLevel*)b);
    }

    internal unsafe static void DestroyMapLevel(std.MapLevel* b)
    {
        DestroyTreeNodeBase((std.TreeNodeBase*)b);
    }

    internal unsafe static void DestroyTreeNodeBase(std.TreeNodeBase* b)
    {
        DestroyMapTail((std.MapTail*)b);
    }

    internal unsafe static void DestroyMapTail(std.MapTail* b)
    {
        xmf((std.NodeHandle*)b);
    }

    /// <summary>
    /// Elements are 0x14 (20) bytes apart. Stepping at or past the container's end pointer (its
    /// offset 0x10) is reported as an invalid parameter before the pointer moves.
    /// </summary>
    internal unsafe static std.ContainerIterator* ContainerIteratorIncrement(std.ContainerIterator* b)
    {
        if (!ngl((std._Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)b + (nint)0x4)) >= (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)b) + (nint)0x10)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)b + (nint)0x4) = *(int*)((nint)b + (nint)0x4) + 0x14;
        std.ContainerIterator* result = b;
        return result;
    }

    /// <summary>
    /// Both iterators must belong to the same container, checked through ngk, before their
    /// positions are compared.
    /// </summary>
    internal unsafe static bool ContainerIteratorEqual(std.ContainerIterator* b, std.ContainerIterator* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)b) || !ngk((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        bool result = *(int*)((nint)b + (nint)0x4) == *(int*)((nint)_Right + (nint)0x4);
        return result;
    }

    internal unsafe static tbl_TableElement** ValueOf(std.TreeNodeBase._Node* _Pnode)
    {
        tbl_TableElement** result = (tbl_TableElement**)((nint)_Pnode + (nint)0xc);
        return result;
    }

    /// <summary>
    /// Leftmost, Rightmost and Root all read links of the head node, not of a real node. See
    /// InitTree.
    /// </summary>
    internal unsafe static std.TreeNodeBase._Node** Leftmost(std.TreeContainer2* b)
    {
        std.TreeNodeBase._Node** result = LeftOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x18));
        return result;
    }

    internal unsafe static std.CopyableRefXj* InitCopyableRef(std.CopyableRefXj* b)
    {
        return b;
    }

    internal unsafe static std.TreeContainer2.iterator* InitTreeIterator(std.TreeContainer2.iterator* b, std.TreeNodeBase._Node* _Pnode, std.TreeContainer2* _Plist)
    {
        InitConstTreeIterator((std.TreeContainer2.const_iterator*)b, _Pnode, _Plist);
        return b;
    }

    internal unsafe static std.TreeNodeBase._Node** LeftOf(std.TreeNodeBase._Node* _Pnode)
    {
        std.TreeNodeBase._Node** result = (std.TreeNodeBase._Node**)_Pnode;
        return result;
    }

    internal unsafe static std.TreeNodeBase._Node** ParentOf(std.TreeNodeBase._Node* _Pnode)
    {
        std.TreeNodeBase._Node** result = (std.TreeNodeBase._Node**)((nint)_Pnode + (nint)0x4);
        return result;
    }

    internal unsafe static std.TreeNodeBase._Node** RightOf(std.TreeNodeBase._Node* _Pnode)
    {
        std.TreeNodeBase._Node** result = (std.TreeNodeBase._Node**)((nint)_Pnode + (nint)0x8);
        return result;
    }

    /// <summary>
    /// end() is the head sentinel itself.
    /// </summary>
    internal unsafe static std.TreeContainer2.iterator* TreeEnd(std.TreeContainer2* b, std.TreeContainer2.iterator* c)
    {
        InitTreeIterator(c, *(std.TreeNodeBase._Node**)((nint)b + (nint)0x18), b);
        std.TreeContainer2.iterator* result = c;
        return result;
    }

    /// <summary>
    /// The head node at offset 0x18 is a sentinel marked nil. Its parent link holds the root, its
    /// left link the leftmost node and its right link the rightmost node. The count at 0x1c starts
    /// at 0. In an empty tree all three links point back at the head itself, which is what begin()
    /// == end() relies on.
    /// </summary>
    internal unsafe static void InitTree(std.TreeContainer2* b)
    {
        *(int*)((nint)b + (nint)0x18) = (int)xmz(b);
        *(sbyte*)IsNilOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x18)) = 1;
        *(std.TreeNodeBase._Node**)Root(b) = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x18);
        *(std.TreeNodeBase._Node**)Leftmost(b) = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x18);
        *(std.TreeNodeBase._Node**)Rightmost(b) = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x18);
        *(int*)((nint)b + (nint)0x1c) = 0;
    }

    [SpecialName]
    internal unsafe static std.CopyableRefXj* AssignCopyableRef(std.CopyableRefXj* b, std.CopyableRefXj* c)
    {
        return b;
    }

    internal unsafe static void DeallocateNode(std.NodeAllocator2* b, std.TreeNodeBase._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal unsafe static void DestroyNodePointer(std.NodePointerAllocator2* b, std.TreeNodeBase._Node** _Ptr)
    {
        DestroyPointer(_Ptr);
    }

    /// <summary>
    /// The node is stored before the container check, and the iterator is attached to the container
    /// through ngi only after it.
    /// </summary>
    internal unsafe static std.TreeContainer2.const_iterator* InitConstTreeIterator(std.TreeContainer2.const_iterator* b, std.TreeNodeBase._Node* _Pnode, std.TreeContainer2* _Plist)
    {
        InitTreeIteratorBase((std.TreeIteratorBase*)b);
        *(std.TreeNodeBase._Node**)((nint)b + (nint)0x4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        ngi((std._Iterator_base_aux*)b, (std._Container_base_aux*)_Plist);
        return b;
    }

    internal unsafe static std.TreeIteratorBase* InitTreeIteratorBase(std.TreeIteratorBase* b)
    {
        InitTreeIteratorCore((std.TreeIteratorCore*)b);
        return b;
    }

    internal unsafe static std.TreeIteratorCore* InitTreeIteratorCore(std.TreeIteratorCore* b)
    {
        ngh((std._Iterator_base_aux*)b);
        return b;
    }

    internal unsafe static sbyte* IsNilOf(std.TreeNodeBase._Node* _Pnode)
    {
        sbyte* result = (sbyte*)((nint)_Pnode + (nint)0x11);
        return result;
    }

    /// <summary>
    /// Frees all nodes, then restores the empty-tree state that InitTree sets up. The head node
    /// itself is kept, so the tree stays usable.
    /// </summary>
    internal unsafe static void ClearTree(std.TreeContainer2* b)
    {
        EraseSubtree(b, *(std.TreeNodeBase._Node**)Root(b));
        *(std.TreeNodeBase._Node**)Root(b) = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x18);
        *(int*)((nint)b + (nint)0x1c) = 0;
        *(std.TreeNodeBase._Node**)Leftmost(b) = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x18);
        *(std.TreeNodeBase._Node**)Rightmost(b) = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x18);
    }

    internal unsafe static std.TreeNodeBase._Node** Rightmost(std.TreeContainer2* b)
    {
        std.TreeNodeBase._Node** result = RightOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x18));
        return result;
    }

    internal unsafe static std.TreeNodeBase._Node** Root(std.TreeContainer2* b)
    {
        std.TreeNodeBase._Node** result = ParentOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x18));
        return result;
    }

    /// <summary>
    /// Same rule as ContainerIteratorEqual: the iterators must share a container and are equal only
    /// on the same node.
    /// </summary>
    internal unsafe static bool TreeIteratorEqual(std.TreeContainer2.const_iterator* b, std.TreeContainer2.const_iterator* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)b) || !ngk((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        bool result = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x4) == *(std.TreeNodeBase._Node**)((nint)_Right + (nint)0x4);
        return result;
    }

    internal unsafe static bool TreeIteratorNotEqual(std.TreeContainer2.const_iterator* b, std.TreeContainer2.const_iterator* _Right)
    {
        bool result = !TreeIteratorEqual(b, _Right);
        return result;
    }

    internal unsafe static sbyte* ColorOf(std.TreeNodeBase._Node* _Pnode)
    {
        sbyte* result = (sbyte*)((nint)_Pnode + (nint)0x10);
        return result;
    }

    /// <summary>
    /// Frees every node below and including _Rootnode. It recurses only into right subtrees and
    /// loops down the left spine, so recursion depth follows right-branch depth, not node count. A
    /// nil node ends the walk, so passing the head sentinel frees nothing.
    /// </summary>
    internal unsafe static void EraseSubtree(std.TreeContainer2* b, std.TreeNodeBase._Node* _Rootnode)
    {
        std.TreeNodeBase._Node* node = _Rootnode;
        while (*(sbyte*)IsNilOf(node) == 0)
        {
            EraseSubtree(b, *(std.TreeNodeBase._Node**)RightOf(node));
            // The left child is read before the node is destroyed and freed, because its links are
            // unreadable afterwards.
            node = *(std.TreeNodeBase._Node**)LeftOf(node);
            DestroyNode((std.NodeAllocator2*)((nint)b + (nint)0xc), _Rootnode);
            DeallocateNode((std.NodeAllocator2*)((nint)b + (nint)0xc), _Rootnode, 1u);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// Left rotation about _Wherenode. Its right child becomes its parent, and the pivot's former
    /// left subtree becomes _Wherenode's right subtree. In-order sequence is kept. Parent links of
    /// nil nodes are never written, so the shared sentinel stays unchanged.
    /// </summary>
    internal unsafe static void RotateLeft(std.TreeContainer2* b, std.TreeNodeBase._Node* _Wherenode)
    {
        std.TreeNodeBase._Node* pivot = *(std.TreeNodeBase._Node**)RightOf(_Wherenode);
        *(std.TreeNodeBase._Node**)RightOf(_Wherenode) = *(std.TreeNodeBase._Node**)LeftOf(pivot);
        if (*(sbyte*)IsNilOf(*(std.TreeNodeBase._Node**)LeftOf(pivot)) == 0)
        {
            *(std.TreeNodeBase._Node**)ParentOf(*(std.TreeNodeBase._Node**)LeftOf(pivot)) = _Wherenode;
        }
        *(std.TreeNodeBase._Node**)ParentOf(pivot) = *(std.TreeNodeBase._Node**)ParentOf(_Wherenode);
        // When _Wherenode is the root, the head's parent link must be updated. Otherwise the
        // parent's matching child link is updated.
        if (_Wherenode != *(std.TreeNodeBase._Node**)Root(b))
        {
            if (_Wherenode != *(std.TreeNodeBase._Node**)LeftOf(*(std.TreeNodeBase._Node**)ParentOf(_Wherenode)))
            {
                *(std.TreeNodeBase._Node**)RightOf(*(std.TreeNodeBase._Node**)ParentOf(_Wherenode)) = pivot;
            }
            else
            {
                *(std.TreeNodeBase._Node**)LeftOf(*(std.TreeNodeBase._Node**)ParentOf(_Wherenode)) = pivot;
            }
        }
        else
        {
            *(std.TreeNodeBase._Node**)Root(b) = pivot;
        }
        *(std.TreeNodeBase._Node**)LeftOf(pivot) = _Wherenode;
        *(std.TreeNodeBase._Node**)ParentOf(_Wherenode) = pivot;
    }

    internal unsafe static std.TreeNodeBase._Node* MaxNode(std.TreeNodeBase._Node* _Pnode)
    {
        while (*(sbyte*)IsNilOf(*(std.TreeNodeBase._Node**)RightOf(_Pnode)) == 0)
        {
            _Pnode = *(std.TreeNodeBase._Node**)RightOf(_Pnode);
        }
        std.TreeNodeBase._Node* result = _Pnode;
        return result;
    }

    internal unsafe static std.TreeNodeBase._Node* MinNode(std.TreeNodeBase._Node* _Pnode)
    {
        while (*(sbyte*)IsNilOf(*(std.TreeNodeBase._Node**)LeftOf(_Pnode)) == 0)
        {
            _Pnode = *(std.TreeNodeBase._Node**)LeftOf(_Pnode);
        }
        std.TreeNodeBase._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Mirror of RotateLeft: the left child is lifted and its right subtree moves under _Wherenode.
    /// </summary>
    internal unsafe static void RotateRight(std.TreeContainer2* b, std.TreeNodeBase._Node* _Wherenode)
    {
        std.TreeNodeBase._Node* pivot = *(std.TreeNodeBase._Node**)LeftOf(_Wherenode);
        *(std.TreeNodeBase._Node**)LeftOf(_Wherenode) = *(std.TreeNodeBase._Node**)RightOf(pivot);
        if (*(sbyte*)IsNilOf(*(std.TreeNodeBase._Node**)RightOf(pivot)) == 0)
        {
            *(std.TreeNodeBase._Node**)ParentOf(*(std.TreeNodeBase._Node**)RightOf(pivot)) = _Wherenode;
        }
        *(std.TreeNodeBase._Node**)ParentOf(pivot) = *(std.TreeNodeBase._Node**)ParentOf(_Wherenode);
        if (_Wherenode != *(std.TreeNodeBase._Node**)Root(b))
        {
            if (_Wherenode != *(std.TreeNodeBase._Node**)RightOf(*(std.TreeNodeBase._Node**)ParentOf(_Wherenode)))
            {
                *(std.TreeNodeBase._Node**)LeftOf(*(std.TreeNodeBase._Node**)ParentOf(_Wherenode)) = pivot;
            }
            else
            {
                *(std.TreeNodeBase._Node**)RightOf(*(std.TreeNodeBase._Node**)ParentOf(_Wherenode)) = pivot;
            }
        }
        else
        {
            *(std.TreeNodeBase._Node**)Root(b) = pivot;
        }
        *(std.TreeNodeBase._Node**)RightOf(pivot) = _Wherenode;
        *(std.TreeNodeBase._Node**)ParentOf(_Wherenode) = pivot;
    }

    internal unsafe static std.TreeNodeBase._Node* AllocateNodes(std.NodeAllocator2* b, uint _Count)
    {
        std.TreeNodeBase._Node* result = xnx(_Count, null);
        return result;
    }

    internal unsafe static void DestroyNode(std.NodeAllocator2* b, std.TreeNodeBase._Node* _Ptr)
    {
        DestroyNodeValue(_Ptr);
    }

    internal unsafe static void ConstructNodePointer(std.NodePointerAllocator2* b, std.TreeNodeBase._Node** _Ptr, std.TreeNodeBase._Node** _Val)
    {
        ConstructPointer(_Ptr, _Val);
    }

    internal unsafe static std.TreeContainer2.const_iterator* TreeIteratorIncrement(std.TreeContainer2.const_iterator* b)
    {
        StepTreeIterator(b);
        std.TreeContainer2.const_iterator* result = b;
        return result;
    }

    internal unsafe static std.TreeNodeBase._Node* GetIteratorNode(std.TreeContainer2.const_iterator* b)
    {
        std.TreeNodeBase._Node* result = *(std.TreeNodeBase._Node**)((nint)b + (nint)0x4);
        return result;
    }

    /// <summary>
    /// Moves the iterator to the in-order successor. It must not sit on the head sentinel (nil flag
    /// set), because stepping past end is reported through _invalid_parameter_noinfo.
    /// </summary>
    internal unsafe static void StepTreeIterator(std.TreeContainer2.const_iterator* b)
    {
        if (!ngl((std._Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if (*(sbyte*)IsNilOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x4)) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*(sbyte*)IsNilOf(*(std.TreeNodeBase._Node**)RightOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x4))) == 0)
        {
            *(std.TreeNodeBase._Node**)((nint)b + (nint)0x4) = MinNode(*(std.TreeNodeBase._Node**)RightOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x4)));
        }
        else
        {
            // Without one, climb while the current node is its parent's right child. The first
            // ancestor reached from a left child is the successor. If the climb ends at the nil
            // head, the iterator becomes end().
            std.TreeNodeBase._Node* parent;
            while (true)
            {
                parent = *(std.TreeNodeBase._Node**)ParentOf(*(std.TreeNodeBase._Node**)((nint)b + (nint)0x4));
                if (*(sbyte*)IsNilOf(parent) != 0 || *(std.TreeNodeBase._Node**)((nint)b + (nint)0x4) != *(std.TreeNodeBase._Node**)RightOf(parent))
                {
                    break;
                }
                *(std.TreeNodeBase._Node**)((nint)b + (nint)0x4) = parent;
            }
            *(std.TreeNodeBase._Node**)((nint)b + (nint)0x4) = parent;
        }
    }

#if false // Repeats GetPersistentObject in Module1.cs (same lookup through ResolvePersistentObject); that copy is built.
    internal unsafe static prs_PersistentObject* GetPersistentObject(BrokerGuid* b)
    {
        prs_PersistentObject* result = nrh(b);
        return result;
    }
#endif

    internal unsafe static void DestroyPointer(std.TreeNodeBase._Node** _Ptr)
    {
    }

    internal unsafe static std.NodePointerAllocator2* InitNodePointerAllocator(std.NodePointerAllocator2* b, std.CopyableRefXj* c)
    {
        return b;
    }

    internal unsafe static std.NodeAllocator2* InitNodeAllocator(std.NodeAllocator2* b, std.CopyableRefXj* c)
    {
        return b;
    }

    internal unsafe static void DestroyNodeValue(std.TreeNodeBase._Node* _Ptr)
    {
    }

    /// <summary>
    /// Placement-constructs a 4-byte node pointer at _Ptr. It writes only when the slot is
    /// non-null.
    /// </summary>
    internal unsafe static void ConstructPointer(std.TreeNodeBase._Node** _Ptr, std.TreeNodeBase._Node** _Val)
    {
        std.TreeNodeBase._Node** slot = (std.TreeNodeBase._Node**)@new(4u, _Ptr);
        if (slot != null)
        {
            *slot = *(std.TreeNodeBase._Node**)_Val;
        }
    }

    internal unsafe static std.AllocatorRebind* InitAllocatorRebind(std.AllocatorRebind* b, std.CopyableRefXj* c)
    {
        return b;
    }

    internal unsafe static void MapWorkProxy(doc_DocDocument* pWorkDoc, BrokerGuid* realProxy, BrokerGuid* workProxy)
    {
        MapProxy(pWorkDoc, realProxy, workProxy);
    }

    internal unsafe static FloatRect* InitFloatRect(FloatRect* b)
    {
        AsPoint((FloatPoint*)b);
        AsPoint((FloatPoint*)((nint)b + (nint)0x8));
        return b;
    }

    /// <summary>
    /// The broker pointer is stored at offset 0x14, after the GUID copied from the object.
    /// </summary>
    internal unsafe static BrokerGuid* InitBrokerGuid(BrokerGuid* b, prs_PersistentObject* pObject)
    {
        AssignGuid((typ_GUID*)b, GetObjectGuid(pObject));
        *(int*)((nint)b + (nint)0x14) = (int)GetObjectBroker(pObject);
        BrokerGuid* result = b;
        return result;
    }

    /// <summary>
    /// Integer coordinates above 2^24 in magnitude lose precision when converted to float.
    /// </summary>
    internal unsafe static FloatPoint* InitFloatPoint(FloatPoint* b, int tx, int ty)
    {
        *(float*)b = (float)tx;
        *(float*)((nint)b + (nint)0x4) = (float)ty;
        return b;
    }

    internal unsafe static uint GetCharCode(char* sz)
    {
        uint result = (uint)(*(ushort*)sz);
        return result;
    }

    internal unsafe static char* NextChar(char* sz)
    {
        char* result = (char*)((nint)sz + (nint)0x2);
        return result;
    }

    internal unsafe static int CompareN(char* szLeft, char* szRight, uint nCount)
    {
        int result = wcsncmp(szLeft, szRight, nCount);
        return result;
    }

    internal unsafe static int CompareNoCaseN(char* szLeft, char* szRight, uint nCount)
    {
        int result = _wcsnicmp(szLeft, szRight, nCount);
        return result;
    }

    internal unsafe static char* ApplyBufferSize(char* sz, int nSize)
    {
        xrt(sz, (uint)nSize);
        char* result = sz;
        return result;
    }

    internal unsafe static int ParseLong(char* sz, char** szEnd, int nBase)
    {
        int result = wcstol(sz, szEnd, nBase);
        return result;
    }

    internal unsafe static int IsDigit([MarshalAs(UnmanagedType.U2)] char ch)
    {
        int result = iswdigit(ch);
        return result;
    }

    internal unsafe static int GetZero()
    {
        int result = 0;
        return result;
    }

    /// <summary>
    /// Counts UTF-16 units up to the terminating zero, which is not counted, and returns bytes.
    /// Example: "abc" gives 6.
    /// </summary>
    internal unsafe static int StringByteLength(char* sz)
    {
        char* ptr = sz;
        while (*(short*)ptr != 0)
        {
            ptr = (char*)((nint)ptr + (nint)0x2);
        }
        int result = (int)(((nint)ptr - (nint)sz >> 1) * 2);
        return result;
    }

    internal unsafe static string ToManagedString(typ_String* str)
    {
        string result = new string(GetStringBuffer(str));
        return result;
    }

    internal unsafe static string ToManagedString(char* str)
    {
        string result = new string(str);
        return result;
    }

    internal unsafe static void DestroyAtlChild(ATL.AtlChild* b)
    {
        xri((ATL.AtlChildData*)((nint)b + (nint)0x4));
    }

    internal unsafe static void DestroyAtlObject(ATL.AtlObject* b)
    {
        xpp(b);
    }

    /// <summary>
    /// The buffer pointer first targets the inline storage at offset 4, so short strings need no
    /// heap block. xpq then converts with the default code page.
    /// </summary>
    internal unsafe static ATL.AtlString* InitAtlString(ATL.AtlString* b, char* psz)
    {
        *(IntPtr*)b = (nint)(void*)((nint)b + (nint)0x4);
        xpq(b, psz, GetDefaultCodePage());
        return b;
    }

    /// <summary>
    /// Passes both the current buffer and the inline one with size 260, so xrj can tell whether the
    /// buffer moved off the inline storage.
    /// </summary>
    internal unsafe static void ReleaseAtlString(ATL.AtlString* b)
    {
        xrj((sbyte*)(void*)(*(IntPtr*)b), (sbyte*)((nint)b + (nint)0x4), 260);
    }

    internal unsafe static sbyte* GetAtlStringBuffer(ATL.AtlString* b)
    {
        sbyte* result = (sbyte*)(void*)(*(IntPtr*)b);
        return result;
    }
}
