using System;
using System.Runtime.InteropServices;
using ATL;

internal partial class Module1
{
    // Functions
    internal static unsafe std.VectorIteratorBase* ConstructIteratorAt(std.VectorIteratorBase* self, tagPOINT* _Ptr, std._Container_base_aux* _Pvector)
    {
        SetIteratorPointer((std.VectorIterator*)self, _Ptr, _Pvector);
        return self;
    }

    internal static unsafe int DistanceBetween(std.VectorIterator* self, std.VectorIterator* _Right)
    {
        // This throws an invalid-parameter error unless self is attached and both iterators refer
        // to the same container.
        if (!ngl((std._Iterator_base_aux*)self) || !ngk((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // The pointer difference is in bytes and each element is 8 bytes wide, so the shift by 3
        // gives an element count. For example, offsets 0x40 and 0x10 give 0x30 >> 3 = 6. Both
        // iterators must belong to the same container, otherwise the check above reports an
        // invalid parameter.
        int distance = *(int*)((nint)self + 4) - *(int*)((nint)_Right + 4) >> 3;
        return distance;
    }

    internal static unsafe std.ContainerViewBase* ResetIteratorWrapper(std.ContainerViewBase* self)
    {
        ResetIteratorBase((std.IteratorBaseWrapper2*)self);
        return self;
    }

    internal static unsafe std.IteratorBaseWrapper2* ResetIteratorBase(std.IteratorBaseWrapper2* self)
    {
        ngh((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe void ClearTree(std.TreeContainer* self)
    {
        // The subtree is destroyed first, and then the root, leftmost and rightmost links all
        // point back to the head node stored at +24, with the element count at +28 set to zero.
        // Together these give the empty-tree state.
        DestroySubtree(self, (std.vl._Node*)*(int*)vxc(self));
        *(int*)vxc(self) = *(int*)((nint)self + 24);
        *(int*)((nint)self + 28) = 0;
        *(int*)vxb(self) = *(int*)((nint)self + 24);
        *(int*)vyf(self) = *(int*)((nint)self + 24);
    }

    internal static unsafe std.vl._Node* AllocateNodes(std.NodeAllocator* self, uint _Count)
    {
        std.vl._Node* node = wam(_Count, 0);
        return node;
    }

    internal static unsafe void IncrementIterator(std.TreeContainer.const_iterator* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // A set flag on the current node means the iterator sits at the head, that is at end().
        // Stepping past end() is reported as an invalid parameter.
        if (*vwv(*(int*)((nint)self + 4)) != 0)
        {
            *(int*)((nint)self + 4) = *(int*)vwy(*(int*)((nint)self + 4));
            if (*vwv(*(int*)((nint)self + 4)) != 0)
            {
                _invalid_parameter_noinfo();
            }
        }
        else if (*vwv(*(int*)vwx(*(int*)((nint)self + 4))) == 0)
        {
            *(int*)((nint)self + 4) = (int)FindMinNode((std.vl._Node*)*(int*)vwx(*(int*)((nint)self + 4)));
        }
        else
        {
            std.vl._Node* parent;
            // This climbs while the current node is its parent's right child. The first ancestor
            // reached from a left child is the in-order successor.
            while (true)
            {
                parent = (std.vl._Node*)*(int*)vxz(*(int*)((nint)self + 4));
                if (*vwv(parent) != 0 || *(int*)((nint)self + 4) != *(int*)vwx(parent))
                {
                    break;
                }
                *(int*)((nint)self + 4) = (int)parent;
            }
            if (*vwv(*(int*)((nint)self + 4)) != 0)
            {
                _invalid_parameter_noinfo();
            }
            else
            {
                *(int*)((nint)self + 4) = (int)parent;
            }
        }
    }

    internal static unsafe void DecrementIterator(std.TreeContainer.const_iterator* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // Decrementing from the head node is reported as an invalid parameter here.
        if (*vwv(*(int*)((nint)self + 4)) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*vwv(*(int*)vwy(*(int*)((nint)self + 4))) == 0)
        {
            *(int*)((nint)self + 4) = (int)FindMaxNode((std.vl._Node*)*(int*)vwy(*(int*)((nint)self + 4)));
        }
        else
        {
            std.vl._Node* parent;
            // This climbs while the current node is its parent's left child, to find the in-order
            // predecessor.
            while (true)
            {
                parent = (std.vl._Node*)*(int*)vxz(*(int*)((nint)self + 4));
                if (*vwv(parent) != 0 || *(int*)((nint)self + 4) != *(int*)vwy(parent))
                {
                    break;
                }
                *(int*)((nint)self + 4) = (int)parent;
            }
            *(int*)((nint)self + 4) = (int)parent;
        }
    }

    internal static unsafe uint MaxSize(std.CopyableRefVg* self)
    {
        // The comparison with zero is always true, so this method always returns 536870911, which
        // is 2^29 - 1. The fallback to 1 is never taken.
        uint maxCount = 536870911u;
        uint size;
        if (0u < maxCount)
        {
            size = maxCount;
        }
        else
        {
            size = 1u;
        }
        uint result = size;
        return result;
    }

    internal static unsafe std.DequeIterator* AdvanceDequeIterator(std.DequeIterator* self, int _Off)
    {
        AdvanceChunkIterator((std.ChunkIterator*)self, _Off);
        std.DequeIterator* result = self;
        return result;
    }

    internal static unsafe std.VectorIteratorBase* OffsetVectorIterator(std.VectorIteratorBase* self, int _Off)
    {
        AdvanceVectorIterator((std.VectorIterator*)self, _Off);
        std.VectorIteratorBase* result = self;
        return result;
    }

    internal static unsafe std.VectorIterator* SetIteratorPointer(std.VectorIterator* self, tagPOINT* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetSetIteratorBase((std.SetIteratorBase2*)self);
        // The pointer must lie in the inclusive range from the vector's begin (+12) to its end
        // (+16), so the one-past-the-end position is accepted. A null container is also rejected.
        // The iterator base is reset before this check, so a failed check leaves the iterator
        // detached.
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || (nuint)(nint)_Ptr > (uint)(*(int*)((nint)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        ngi((std._Iterator_base_aux*)self, _Pvector);
        *(int*)((nint)self + 4) = (int)_Ptr;
        return self;
    }

    internal static unsafe std.vl._Node* InitializeNode(std.vl._Node* self, std.vl._Node* _Larg, std.vl._Node* _Parg, std.vl._Node* _Rarg, int* _Val, sbyte _Carg)
    {
        *(int*)self = (int)_Larg;
        *(int*)((nint)self + 4) = (int)_Parg;
        *(int*)((nint)self + 8) = (int)_Rarg;
        *(int*)((nint)self + 12) = *_Val;
        *(sbyte*)((nint)self + 16) = _Carg;
        *(sbyte*)((nint)self + 17) = 0;
        return self;
    }

    internal static unsafe std.SetIteratorBase2* ResetSetIteratorBase(std.SetIteratorBase2* self)
    {
        ResetSetIteratorHelper((std.SetIteratorHelper*)self);
        return self;
    }

    internal static unsafe std.SetIteratorHelper* ResetSetIteratorHelper(std.SetIteratorHelper* self)
    {
        ngh((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe void DestroySubtree(std.TreeContainer* self, std.vl._Node* _Rootnode)
    {
        std.vl._Node* node = _Rootnode;
        // The walk stops at a node whose flag read by vwv is non-zero, which marks the sentinel
        // head node. Recursion goes down one side, and the loop walks along the other side, which
        // keeps the recursion depth bounded by one branch.
        while (*vwv(node) == 0)
        {
            DestroySubtree(self, (std.vl._Node*)*(int*)vwy(node));
            node = (std.vl._Node*)*(int*)vwx(node);
            // _Rootnode is released only after both of its child links have been read. Reading a
            // link after the release would touch freed memory.
            DeallocateNode((std.NodeAllocator*)((nint)self + 12), _Rootnode);
            vyj((std.NodeAllocator*)((nint)self + 12), _Rootnode, 1u);
            _Rootnode = node;
        }
    }

    internal static unsafe std.vl._Node* FindMinNode(std.vl._Node* _Pnode)
    {
        // The loop follows the link read by vwy until it reaches a head-flagged node, so the
        // result is the extreme node of the subtree. The argument must not be the head node
        // itself.
        while (*vwv(*(int*)vwy(_Pnode)) == 0)
        {
            _Pnode = (std.vl._Node*)*(int*)vwy(_Pnode);
        }
        std.vl._Node* result = _Pnode;
        return result;
    }

    internal static unsafe std.vl._Node* FindMaxNode(std.vl._Node* _Pnode)
    {
        while (*vwv(*(int*)vwx(_Pnode)) == 0)
        {
            _Pnode = (std.vl._Node*)*(int*)vwx(_Pnode);
        }
        std.vl._Node* result = _Pnode;
        return result;
    }

    internal static unsafe void DeallocateNode(std.NodeAllocator* self, std.vl._Node* _Ptr)
    {
        FreeNode(_Ptr);
    }

    internal static unsafe void ConstructNodePointer(std.NodePointerAllocator* self, std.vl._Node** _Ptr, std.vl._Node** _Val)
    {
        AllocateNodePointer2(_Ptr, _Val);
    }

    internal static unsafe std.ChunkIterator* AdvanceChunkIterator(std.ChunkIterator* self, int _Off)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // This uses the same bounds rule as AdvanceVectorIterator, but each step here is 32 bytes.
        // For example, an offset of -2 moves the position back 64 bytes.
        if ((uint)(*(int*)((nint)self + 4) + _Off * 32) > (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)self) + 16)) || (uint)(*(int*)((nint)self + 4) + _Off * 32) < (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)self) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + _Off * 32;
        std.ChunkIterator* result = self;
        return result;
    }

    internal static unsafe std.VectorIterator* AdvanceVectorIterator(std.VectorIterator* self, int _Off)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // The target position is computed in bytes, 8 per element, and it must stay within the
        // container's begin and end bounds read at +12 and +16. Landing exactly on the end is
        // allowed. Moving past either bound reports an invalid parameter before the position is
        // stored.
        if ((uint)(*(int*)((nint)self + 4) + _Off * 8) > (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)self) + 16)) || (uint)(*(int*)((nint)self + 4) + _Off * 8) < (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)self) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + _Off * 8;
        std.VectorIterator* result = self;
        return result;
    }

    internal static unsafe MailMergeDocumentOp.MailMergeTag* CopyTagRange(std.TagRange* self, MailMergeDocumentOp.MailMergeTag* _First, MailMergeDocumentOp.MailMergeTag* _Last, MailMergeDocumentOp.MailMergeTag* _Ptr)
    {
        MailMergeDocumentOp.MailMergeTag* result = wat(_First, _Last, _Ptr, (std.TagAllocator*)((nint)self + 8));
        return result;
    }

    internal static unsafe void DestroyNodePointer(std.vl._Node** _Ptr)
    {
    }

    internal static unsafe tagPOINT* CopyPointRange(std.PointRange* self, tagPOINT* _First, tagPOINT* _Last, tagPOINT* _Ptr)
    {
        tagPOINT* result = wax(_First, _Last, _Ptr, (std.CopyableRefVg*)((nint)self + 8));
        return result;
    }

    internal static unsafe std.AllocatorRebind* WrapAllocator(std.AllocatorRebind* self, std.CopyableRefVg* other)
    {
        std.AllocatorRebind* result = self;
        return result;
    }

    internal static unsafe std.NodePointerAllocator* WrapNodePointerAllocator(std.NodePointerAllocator* self, std.PointerRelocator* other)
    {
        std.NodePointerAllocator* result = self;
        return result;
    }

    internal static unsafe std.NodeAllocator* WrapNodeAllocator(std.NodeAllocator* self, std.PointerRelocator* other)
    {
        std.NodeAllocator* result = self;
        return result;
    }

    internal static unsafe void FreeNode(std.vl._Node* _Ptr)
    {
    }

    internal static unsafe void AllocateNodePointer2(std.vl._Node** _Ptr, std.vl._Node** _Val)
    {
        std.vl._Node** allocated;
        std.vl._Node** constructed;
        void* place = _Ptr;
        // This uses placement construction into the caller's slot, so no memory is allocated. The
        // value is copied only when the returned address is non-null.
        allocated = (std.vl._Node**)@new(4u, place);
        if (allocated != null)
        {
            *(int*)allocated = *(int*)_Val;
            constructed = allocated;
        }
        else
        {
            constructed = null;
        }
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag IteratorCategoryTag(tagPOINT** first, tagPOINT** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    internal static unsafe void FillTagRange(MailMergeDocumentOp.MailMergeTag* _First, MailMergeDocumentOp.MailMergeTag* _Last, MailMergeDocumentOp.MailMergeTag* _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            AssignTag(_First, _Val);
            // Each record is 32 bytes. The loop does nothing when _First already equals _Last.
            _First = (MailMergeDocumentOp.MailMergeTag*)((nint)_First + 32);
        }
    }

    internal static unsafe std._Undefined_move_tag MoveTagPlaceholder(MailMergeDocumentOp.MailMergeTag** tag)
    {
        std._Undefined_move_tag moveTag = default(std._Undefined_move_tag);
        return moveTag;
    }

    internal static unsafe void DestroyPointRange(tagPOINT* _First, tagPOINT* _Last, std.CopyableRefVg* _Al, std._Nonscalar_ptr_iterator_tag category)
    {
        while ((nint)_First != (nint)_Last)
        {
            DestroyPoint(_Al, _First);
            _First = (tagPOINT*)((nint)_First + 8);
        }
    }

    internal static unsafe tagPOINT* GetUncheckedPointer(tagPOINT** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
        tagPOINT* result = GetUncheckedPointer(_It, tag);
        return result;
    }

    internal static unsafe std.random_access_iterator_tag* ToRandomAccessTag(std.random_access_iterator_tag* self, tagPOINT** first, tagPOINT** last)
    {
        std.random_access_iterator_tag* result = self;
        return result;
    }

    internal static unsafe std._Undefined_move_tag MoveTagPlaceholderPoint(tagPOINT** point)
    {
        std._Undefined_move_tag moveTag = default(std._Undefined_move_tag);
        return moveTag;
    }

    internal static unsafe void ConstructPoint(std.CopyableRefVg* self, tagPOINT* _Ptr, tagPOINT* _Val)
    {
        wbj(_Ptr, _Val);
    }

    internal static unsafe void DestroyPoint(std.CopyableRefVg* self, tagPOINT* _Ptr)
    {
        DestroyPointValue(_Ptr);
    }

    internal static unsafe MailMergeDocumentOp.MailMergeTag* MoveTagRange(MailMergeDocumentOp.MailMergeTag* _First, MailMergeDocumentOp.MailMergeTag* _Last, MailMergeDocumentOp.MailMergeTag* _Dest, std.TagAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        MailMergeDocumentOp.MailMergeTag* result = pom(_First, _Last, _Dest, _Al);
        return result;
    }

    internal static unsafe tagPOINT* MovePointRange(tagPOINT* _First, tagPOINT* _Last, tagPOINT* _Dest, std.CopyableRefVg* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        tagPOINT* result = wbm(_First, _Last, _Dest, _Al);
        return result;
    }

    internal static unsafe tagPOINT* GetUncheckedPointer(tagPOINT** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        tagPOINT* result = (tagPOINT*)*(int*)_It;
        return result;
    }

    internal static unsafe void DestroyPointValue(tagPOINT* _Ptr)
    {
    }

    internal static unsafe MailMergeDocumentOp.MailMergeTag* MoveBackwardTags(MailMergeDocumentOp.MailMergeTag* _First, MailMergeDocumentOp.MailMergeTag* _Last, MailMergeDocumentOp.MailMergeTag* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        // The copy runs from the back toward the front, so it stays correct when the destination
        // overlaps the source at a higher address. Each record is 32 bytes. The new start of the
        // destination is returned.
        while ((nint)_First != (nint)_Last)
        {
            _Last = (MailMergeDocumentOp.MailMergeTag*)((nint)_Last - 32);
            _Dest = (MailMergeDocumentOp.MailMergeTag*)((nint)_Dest - 32);
            AssignTag(_Dest, _Last);
        }
        MailMergeDocumentOp.MailMergeTag* result = _Dest;
        return result;
    }

    internal static unsafe uint* DereferenceBitReference(std.vw.BitReference* self)
    {
        uint* value = DereferenceBitPosition((std.vw.BitIterator*)self);
        return value;
    }

    internal static unsafe std.vw.BitReference* AdvanceBitReference(std.vw.BitReference* self)
    {
        IncrementBitPosition((std.vw.BitIterator*)self);
        std.vw.BitReference* result = self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BitIteratorNotEqual(std.vw.BitIterator* self, std.vw.BitIterator* _Right)
    {
        int notEqual;
        if (!BitIteratorEquals(self, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        bool result = notEqual != 0;
        return result;
    }

    internal static unsafe uint* DereferenceBitPosition(std.vw.BitIterator* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // A position equal to the container's end value at +20 cannot be dereferenced or advanced,
        // and such a request reports an invalid parameter.
        if (*(int*)((nint)self + 4) == *(int*)((nint)ngj((std._Iterator_base_aux*)self) + 20))
        {
            _invalid_parameter_noinfo();
        }
        uint* value = abci(*(int*)((nint)self + 4));
        return value;
    }

    internal static unsafe std.vw.BitIterator* IncrementBitPosition(std.vw.BitIterator* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)self + 4) == *(int*)((nint)ngj((std._Iterator_base_aux*)self) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)self + 4) = *(int*)abch(*(int*)((nint)self + 4));
        std.vw.BitIterator* result = self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BitIteratorEquals(std.vw.BitIterator* self, std.vw.BitIterator* _Right)
    {
        // Iterators are only comparable when both are attached to the same container.
        if (!ngl((std._Iterator_base_aux*)self) || !ngk((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int equal;
        if (*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4))
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }

    internal static DateTime UnixTimeToDateTime(long time_t_time)
    {
        DateTime result;
        // A Unix time counts seconds from 1970-01-01 UTC, and a Windows file time counts
        // 100-nanosecond ticks from 1601-01-01 UTC. Scaling by 10,000,000 turns seconds into
        // ticks, and 116444736000000000 is the tick count between the two epochs. For example, 0
        // maps to 1970-01-01 00:00:00 UTC and 86400 maps to 1970-01-02.
        long fileTime = time_t_time * 10000000L + 116444736000000000L;
        result = DateTime.FromFileTimeUtc(fileTime);
        return result;
    }

    internal static long DateTimeToUnixTime(DateTime datetime)
    {
        long result;
        long fileTime = datetime.ToFileTimeUtc();
        // This inverts UnixTimeToDateTime. Integer division truncates toward zero, so sub-second
        // ticks are dropped and times before 1970 round up toward the epoch. DateTime values with
        // Kind Local are shifted to UTC by ToFileTimeUtc first.
        result = (fileTime - 116444736000000000L) / 10000000L;
        return result;
    }

    internal static unsafe ATL.AtlSlot* GetTextBuffer(std.StringIteratorBase* self)
    {
        ATL.AtlSlot* slot = DereferencePointerIterator((std.PointerIterator*)self);
        return slot;
    }

    internal static unsafe std.StringIteratorBase* AdvancePointerIterator(std.StringIteratorBase* self)
    {
        StepPointerIterator((std.PointerIterator*)self);
        std.StringIteratorBase* result = self;
        return result;
    }

    internal static unsafe ATL.AtlSlot* DereferencePointerIterator(std.PointerIterator* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // This uses an exclusive upper bound. Stepping or dereferencing at the end (+16) is
        // rejected, and each step moves 4 bytes.
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)self) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        ATL.AtlSlot* slot = (ATL.AtlSlot*)*(int*)((nint)self + 4);
        return slot;
    }

    internal static unsafe std.PointerIterator* StepPointerIterator(std.PointerIterator* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)self) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
        std.PointerIterator* result = self;
        return result;
    }

    internal static unsafe byte GetRed(typ_Color* self)
    {
        byte red = *(byte*)self;
        return red;
    }

    internal static unsafe byte GetGreen(typ_Color* self)
    {
        byte green = *(byte*)((nint)self + 1);
        return green;
    }

    internal static unsafe byte GetBlue(typ_Color* self)
    {
        byte blue = *(byte*)((nint)self + 2);
        return blue;
    }

    internal static unsafe byte GetAlpha(typ_Color* self)
    {
        byte alpha = *(byte*)((nint)self + 3);
        return alpha;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ColorEquals(typ_Color* self, typ_Color* rColor)
    {
        int differs;
        // The four colour bytes, including alpha, are compared as a single 32-bit value. The
        // result is true when the colours differ, despite the method's name.
        if (*(int*)rColor != *(int*)self)
        {
            differs = 1;
        }
        else
        {
            differs = 0;
        }
        bool result = differs != 0;
        return result;
    }

    internal static unsafe tbl_CellIndex* RangeAsCellIndex(tbl_Range* self)
    {
        tbl_CellIndex* cellIndex = (tbl_CellIndex*)self;
        return cellIndex;
    }

    internal static int RoundToInt(float value)
    {
        float rounded;
        // This rounds half away from zero before truncating. For example, 2.5 becomes 3 and -2.5
        // becomes -3. Values outside the int range give an unspecified result on conversion.
        if (value < 0d)
        {
            rounded = (float)(value - 0.5);
        }
        else
        {
            rounded = (float)(value + 0.5);
        }
        int result = (int)rounded;
        return result;
    }

    internal static unsafe DateTime ToDateTime(typ_DateTime* date)
    {
        DateTime result;
        // The month goes through an int cast. The DateTime constructor throws
        // ArgumentOutOfRangeException for any field outside its valid range.
        DateTime converted = new DateTime(aark(date), (int)aaqy(date), aarl(date), abgd(date), abge(date), abgf(date));
        result = converted;
        return result;
    }

    internal static unsafe uint AlphaToTransparencyPercent(typ_Color* color)
    {
        uint result;
        float alpha = GetAlpha(color);
        // Opaque alpha 255 maps to 0 percent transparency and alpha 0 maps to 100 percent. For
        // example, alpha 128 gives 100 - 50.196 = 49.8, which rounds to 50.
        result = (uint)RoundToInt((float)(100d - alpha / 255d * 100d));
        return result;
    }

    internal static unsafe System.Windows.Media.Color ToMediaColor(typ_Color* typ_color)
    {
        // FromArgb takes alpha first, while the stored byte order is red, green, blue, alpha.
        System.Windows.Media.Color result = System.Windows.Media.Color.FromArgb(GetAlpha(typ_color), GetRed(typ_color), GetGreen(typ_color), GetBlue(typ_color));
        return result;
    }

    internal static unsafe void GetDayNameFormatId(cal_Helper* helper, int* nDayNameFormatID)
    {
        *nDayNameFormatID = abfe(helper);
    }

    internal static unsafe std.ColorPointerIterator* CopyConstructFromContainer(std.ColorMap* self, std.ColorPointerIterator* target)
    {
        SetUshortIterator(target, (ushort*)*(int*)((nint)self + 16), (std._Container_base_aux*)self);
        std.ColorPointerIterator* result = target;
        return result;
    }

    internal static unsafe std.ColorPointerIterator* ClearShortStorage(std.ColorPointerIterator* self)
    {
        ValidateUshortIterator((std.ShortStorage*)self);
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ColorPointerIterator* AdvanceIteratorByTwo(std.ColorPointerIterator* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        // Each step moves one 2-byte element. Stepping from the end is rejected.
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)self) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 2;
        std.ColorPointerIterator* result = self;
        return result;
    }

    internal static unsafe std.ColorPointerIterator* RetreatIterator(std.ColorPointerIterator* self, int _Off)
    {
        // The offset is negated, so a positive _Off moves backwards. int.MinValue does not negate
        // and stays unchanged.
        std.ColorPointerIterator* result = AdvanceUshortPointer(self, -_Off);
        return result;
    }

    internal static unsafe void ResetResourceBrokerGuid(ResourceBrokerId* self)
    {
        zou((typ_GUID*)self);
    }

    internal static unsafe mre_ResourceBroker* GetResourceBroker(ResourceBrokerId* self)
    {
        mre_ResourceBroker* broker;
        ResourceBrokerId* id = self;
        broker = xen(id);
        return broker;
    }

    internal static unsafe void ResetColorTableGuid(ColorTableId* self)
    {
        zou((typ_GUID*)self);
    }

    internal static unsafe mre_ColorTable* GetColorTable(ColorTableId* self)
    {
        mre_ColorTable* colorTable;
        ColorTableId* id = self;
        colorTable = xeo(id);
        return colorTable;
    }

    internal static unsafe void ResetColorEffectGuid(ColorEffectId* self)
    {
        zou((typ_GUID*)self);
    }

    internal static unsafe eff_ColorEffect* GetColorEffect(ColorEffectId* self)
    {
        eff_ColorEffect* colorEffect;
        ColorEffectId* id = self;
        colorEffect = xep(id);
        return colorEffect;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsResourceBrokerEmpty(ResourceBrokerId* self)
    {
        int empty;
        // An identifier counts as empty when the field at +20 is zero. The other two Is...Empty
        // methods follow the same rule.
        if (*(int*)((nint)self + 20) == 0)
        {
            empty = 1;
        }
        else
        {
            empty = 0;
        }
        bool result = empty != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsColorTableEmpty(ColorTableId* self)
    {
        int empty;
        if (*(int*)((nint)self + 20) == 0)
        {
            empty = 1;
        }
        else
        {
            empty = 0;
        }
        bool result = empty != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsColorEffectEmpty(ColorEffectId* self)
    {
        int empty;
        if (*(int*)((nint)self + 20) == 0)
        {
            empty = 1;
        }
        else
        {
            empty = 0;
        }
        bool result = empty != 0;
        return result;
    }

    internal static unsafe BrokerGuid* GetFrameBuffer(trkr_Frame* self)
    {
        BrokerGuid* buffer = (BrokerGuid*)((nint)self + 188);
        return buffer;
    }

    internal static unsafe ATL.StringHolder* SetStringBuffer(ATL.StringHolder* self, char* psz)
    {
        *(int*)self = (int)psz;
        ATL.StringHolder* result = self;
        return result;
    }

    internal static unsafe void ReleaseStringBuffer(ATL.StringHolder* self)
    {
    }

    internal static unsafe char* GetStringBuffer(ATL.StringHolder* self)
    {
        char* buffer = (char*)*(int*)self;
        return buffer;
    }

    internal static unsafe vcw_ViewContext* GetViewContext(MonetPreviewWnd* self)
    {
        vcw_ViewContext* context = abhg((vcw_ContainingView*)((nint)self + 84));
        return context;
    }

    internal static unsafe void* DestroyPreviewDocumentHelper(PreviewDocumentHelper* self, uint flags)
    {
        xoi(self);
        // Bit 0 of flags requests freeing the memory after cleanup. Without it, only cleanup runs
        // and the object's storage is left to its owner.
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        void* result = (void*)self;
        return result;
    }

    internal static unsafe uint ColorToRgb(typ_Color* self)
    {
        // The mask keeps the low three bytes, red, green and blue in that order, and drops alpha.
        // The result therefore matches the COLORREF layout 0x00BBGGRR.
        uint rgb = (uint)(*(int*)self & 16777215);
        return rgb;
    }

    internal static unsafe doc_CommandController* GetCommandController(MonetPreviewWnd* self)
    {
        doc_CommandController* controller = abhr((vcw_ContainingView*)((nint)self + 84));
        return controller;
    }

    internal static unsafe doc_DocDocument* GetDocument(MonetPreviewWnd* self)
    {
        doc_DocDocument* document = abhq((vcw_ContainingView*)((nint)self + 84));
        return document;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPreviewEnabled(MonetPreviewWnd* self)
    {
        bool enabled = *(byte*)((nint)self + 100) != 0;
        return enabled;
    }

    internal static unsafe AFX_MSGMAP* GetMessageMap(MonetPreviewWnd* self)
    {
        AFX_MSGMAP* messageMap = xgt();
        return messageMap;
    }

    internal static unsafe int DrawPreviewOrBase(MonetPreviewWnd* self, CDC* pDC)
    {
        int result;
        // Base drawing is only used when no view context is attached. With a context present, the
        // method reports success without drawing anything.
        if (GetViewContext(self) == null)
        {
            result = DrawBaseWindow((CWnd*)self, pDC);
        }
        else
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe uint GetDefaultFlags(MonetPreviewWnd* self)
    {
        uint result;
        uint flags = 1u;
        result = flags;
        return result;
    }

    internal static unsafe void SetInputFlags(MonetPreviewWnd* self, uint dwFlag)
    {
        *(int*)((nint)self + 96) = (int)dwFlag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasInputFlag(MonetPreviewWnd* self, MonetPreviewWnd.INPUTFLAGS dwFlag)
    {
        int hasFlag;
        // This is true only when every bit of dwFlag is set, so a combined mask needs all of its
        // bits.
        if ((*(int*)((nint)self + 96) & (int)dwFlag) == (int)dwFlag)
        {
            hasFlag = 1;
        }
        else
        {
            hasFlag = 0;
        }
        bool result = hasFlag != 0;
        return result;
    }

    internal static unsafe int DrawBaseWindow(CWnd* self, CDC* pDC)
    {
        int result = aagm(self);
        return result;
    }

    internal static unsafe int DrawTextInRect(CDC* self, ATL.AtlSlot* str, tagRECT* lpRect, uint nFormat)
    {
        int result = xhu(self, str, lpRect, nFormat);
        return result;
    }

    internal static unsafe int DrawRectangleFrame(CDC* self, tagRECT* lpRect)
    {
        // The GDI Rectangle function draws with the current pen and fills with the current brush
        // of the device context handle stored at +4.
        int result = Rectangle(*(int*)((nint)self + 4), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));
        return result;
    }

    internal static unsafe int NotifyWindowMessage(CWnd* self, uint message, uint wParam, int lParam)
    {
        // SendNotifyMessageW returns without waiting when the target window belongs to another
        // thread.
        int result = SendNotifyMessageW(*(int*)((nint)self + 32), message, wParam, lParam);
        return result;
    }

    internal static unsafe CWnd* GetCapturedWindow()
    {
        CWnd* window = aafe(GetCapture());
        return window;
    }

    internal static int abs(int _X)
    {
        int result = Math.Abs(_X);
        return result;
    }

    internal static unsafe AFX_MSGMAP* GetPhotoMessageMap(PhotoFramePreviewWnd* self)
    {
        AFX_MSGMAP* messageMap = xia();
        return messageMap;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetFrameSite(PhotoFramePreviewWnd* self, prs_PersistentObject* pFrameSite)
    {
        *(int*)((nint)self + 84) = (int)pFrameSite;
        // This always reports success and stores the pointer without checking it.
        bool result = true;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LoadPhotoFile(PhotoFramePreviewWnd* self, typ_String* strFilename)
    {
        bool loaded = false;
        // Without an attached editor, this returns false and nothing is loaded.
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            loaded = abid(GetEditor((std.EditorHolder*)((nint)self + 220)), strFilename);
        }
        bool result = loaded;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPhotoLoaded(PhotoFramePreviewWnd* self)
    {
        bool hasPhoto = false;
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            hasPhoto = aazm(GetEditor((std.EditorHolder*)((nint)self + 220)));
        }
        bool result = hasPhoto;
        return result;
    }

    internal static unsafe int OnCreatePhotoWindow(PhotoFramePreviewWnd* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        int result;
        int created = DefaultWindowCreate((CWnd*)self, lpCreateStruct);
        result = created;
        return result;
    }

    internal static unsafe void OnDestroyPhotoWindow(PhotoFramePreviewWnd* self)
    {
        abia((CWnd*)self);
        xin(self);
    }

    internal static unsafe void SetPhotoScale(PhotoFramePreviewWnd* self, float fPhotoScale)
    {
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            // The scale is clamped to the minimum stored at +92 and the maximum stored at +88
            // before it reaches the editor. Nothing happens until an editor is attached.
            if ((double)fPhotoScale < (double)(*(float*)((nint)self + 92)))
            {
                fPhotoScale = *(float*)((nint)self + 92);
            }
            else if ((double)fPhotoScale > (double)(*(float*)((nint)self + 88)))
            {
                fPhotoScale = *(float*)((nint)self + 88);
            }
            aazx(GetEditor((std.EditorHolder*)((nint)self + 220)), fPhotoScale);
            xji(self);
        }
    }

    internal static unsafe void ZoomIn(PhotoFramePreviewWnd* self)
    {
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            float scale = abab(GetEditor((std.EditorHolder*)((nint)self + 220)));
            float newScale;
            // Each zoom step adds the increment stored at +96, capped at the maximum at +88. For
            // example, scale 1.9 with step 0.25 and maximum 2.0 gives 2.0.
            if ((double)(*(float*)((nint)self + 88)) < (double)(float)((double)scale + (double)(*(float*)((nint)self + 96))))
            {
                newScale = *(float*)((nint)self + 88);
            }
            else
            {
                newScale = (float)((double)scale + (double)(*(float*)((nint)self + 96)));
            }
            scale = newScale;
            aazx(GetEditor((std.EditorHolder*)((nint)self + 220)), scale);
            xji(self);
        }
    }

    internal static unsafe void ZoomOut(PhotoFramePreviewWnd* self)
    {
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            float scale = abab(GetEditor((std.EditorHolder*)((nint)self + 220)));
            float newScale;
            // Zooming out subtracts the same step and stops at the minimum at +92.
            if ((double)(*(float*)((nint)self + 92)) > (double)(float)((double)scale - (double)(*(float*)((nint)self + 96))))
            {
                newScale = *(float*)((nint)self + 92);
            }
            else
            {
                newScale = (float)((double)scale - (double)(*(float*)((nint)self + 96)));
            }
            scale = newScale;
            aazx(GetEditor((std.EditorHolder*)((nint)self + 220)), scale);
            xji(self);
        }
    }

    internal static unsafe void RotateLeftCoarse(PhotoFramePreviewWnd* self)
    {
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            int angle = abac(GetEditor((std.EditorHolder*)((nint)self + 220)));
            // The coarse rotation step is read from +108.
            angle = angle - *(int*)((nint)self + 108);
            // A single wrap keeps the angle in 0..359, provided the stored step is at most 360 and
            // the current angle is already in range. For example, 10 - 90 gives -80, which becomes
            // 280.
            if (angle < 0)
            {
                angle = angle + 360;
            }
            aazy(GetEditor((std.EditorHolder*)((nint)self + 220)), angle);
            xji(self);
        }
    }

    internal static unsafe void RotateLeftFine(PhotoFramePreviewWnd* self)
    {
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            int angle = abac(GetEditor((std.EditorHolder*)((nint)self + 220)));
            // This uses the fine step at +112 instead of the coarse step at +108.
            angle = angle - *(int*)((nint)self + 112);
            if (angle < 0)
            {
                angle = angle + 360;
            }
            aazy(GetEditor((std.EditorHolder*)((nint)self + 220)), angle);
            xji(self);
        }
    }

    internal static unsafe void RotateRightCoarse(PhotoFramePreviewWnd* self)
    {
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            int angle = abac(GetEditor((std.EditorHolder*)((nint)self + 220)));
            angle = angle + *(int*)((nint)self + 108);
            // For example, 300 + 90 gives 390, which becomes 30.
            if (angle >= 360)
            {
                angle = angle - 360;
            }
            aazy(GetEditor((std.EditorHolder*)((nint)self + 220)), angle);
            xji(self);
        }
    }

    internal static unsafe void RotateRightFine(PhotoFramePreviewWnd* self)
    {
        if (xjs((std.EditorHolder*)((nint)self + 220)) != null)
        {
            int angle = abac(GetEditor((std.EditorHolder*)((nint)self + 220)));
            angle = angle + *(int*)((nint)self + 112);
            if (angle >= 360)
            {
                angle = angle - 360;
            }
            aazy(GetEditor((std.EditorHolder*)((nint)self + 220)), angle);
            xji(self);
        }
    }

    internal static unsafe void OnPhotoIdle(PhotoFramePreviewWnd* self)
    {
    }

    internal static unsafe int HandleCommandUpdate(PhotoFramePreviewWnd* self, CWnd* pCmdUI, uint nHit, uint nMsg)
    {
        int result = DefaultMouseActivate((CWnd*)self, pCmdUI, nHit, nMsg);
        return result;
    }

    internal static unsafe void OnLeftButtonUpPoint(PhotoFramePreviewWnd* self, uint nFlags, CPoint point)
    {
        *(sbyte*)((nint)self + 196) = 0;
        OnMButtonDown((CWnd*)self, nFlags, point);
    }

    internal static unsafe IntPoint* PassThroughGh(IntPoint* self)
    {
        IntPoint* result = self;
        return result;
    }

    internal static unsafe std.EditorHolder* SetEditorPointer(std.EditorHolder* self, pf_Editor* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        std.EditorHolder* result = self;
        return result;
    }

#if false // Repeats GetEditor in Module1.TreesAndCellRanges.cs, which reads the same field directly; that copy is built.
    internal static unsafe pf_Editor* GetEditor(std.EditorHolder* self)
    {
        pf_Editor* editor = xjs(self);
        return editor;
    }
#endif
}
