internal partial class Module1 {
    internal static unsafe PointerFiller* IdentityPointer(PointerFiller* b) {
        ;
        return b;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe PointerFiller* IdentityPointer(PointerFiller* b, PointerFiller* c) {
        ;
        return b;
    }
    internal static unsafe void DeallocatePaperStockInfo(PointerFiller* b, PAPERSTOCK_INFO* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }
    internal static unsafe std.nd* AssignFromContainer(std.mu* b, std.nd* c) {
        InitCPointIterator(c, *(CPoint**)((nint)b + 12), (std._Container_base_aux*)b);
        std.nd* h = c;
        return h;
    }
    internal static unsafe uint GetContainerMaxSize(std.mu* b) {
        uint c = MaxCPointCount((PointerExchanger*)((nint)b + 8));
        return c;
    }
    internal static unsafe CPoint* AllocateCPoints(PointerExchanger* b, uint _Count) {
        CPoint* c = qeu(_Count, null);
        return c;
    }
    internal static unsafe std.nf* ConstructFromSequence(PointerAssigner* b, std.nf* c) {
        InitPaperStockIterator(c, *(PAPERSTOCK_INFO**)((nint)b + 12), (std._Container_base_aux*)b);
        std.nf* h = c;
        return h;
    }
    internal static unsafe uint GetSequenceMaxSize(PointerAssigner* b) {
        uint c = MaxPaperStockCount((PointerFiller*)((nint)b + 8));
        return c;
    }
    internal static unsafe PAPERSTOCK_INFO* AllocatePaperStocks(PointerFiller* b, uint _Count) {
        PAPERSTOCK_INFO* c = qez(_Count, null);
        return c;
    }
    /// <summary>
    /// Rebinds iterator b to _Pvector at position _Ptr. The old base state is cleared first, so any
    /// earlier owner link is dropped before the new one is set.
    /// </summary>
    internal static unsafe std.mr* SetCPointIteratorPosition(std.mr* b, CPoint* _Ptr, std._Container_base_aux* _Pvector) {
        ResetIteratorBase((std.nh*)b);
        // The pointer is accepted only when the owner is non-null and the value at +12 ≤ _Ptr ≤
        // the value at +16. The upper bound is inclusive, so a one-past-end position is valid.
        // With bounds 0x1000 and 0x1040, 0x1040 passes and 0x1048 fails.
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16)))) {
            _invalid_parameter_noinfo();
        }
        // After the bounds check, ngi links the iterator to its owner. The position is then stored
        // at +4, which every other CPoint iterator helper reads.
        ngi((std._Iterator_base_aux*)b, _Pvector);
        *(CPoint**)((nint)b + 4) = _Ptr;
        return b;
    }
    /// <summary>
    /// Returns how many 8-byte CPoint elements b lies past _Right, negative when b is earlier.
    /// Before any arithmetic, b must pass ngl and the pair must pass ngk.
    /// </summary>
    internal static unsafe int CPointIteratorDistance(std.mr* b, std.mr* _Right) {
        if (!ngl((std._Iterator_base_aux*)b) || !ngk((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        // The byte difference is shifted right by 3 to divide by the 8-byte element size.
        // Positions 0x1040 and 0x1000 give 64 >> 3 = 8 elements.
        int c = *(int*)((nint)b + 4) - *(int*)((nint)_Right + 4) >> 3;
        return c;
    }
    /// <summary>
    /// Sets the position through SetCPointIteratorPosition, including its bounds check, and returns
    /// b for chaining.
    /// </summary>
    internal static unsafe std.nd* InitCPointIterator(std.nd* b, CPoint* _Ptr, std._Container_base_aux* _Pvector) {
        SetCPointIteratorPosition((std.mr*)b, _Ptr, _Pvector);
        return b;
    }
    /// <summary>
    /// PAPERSTOCK_INFO counterpart of SetCPointIteratorPosition. It uses the wide base reset and
    /// the same inclusive bounds taken from +12 and +16 of the owner.
    /// </summary>
    internal static unsafe std.ms* SetPaperStockIteratorPosition(std.ms* b, PAPERSTOCK_INFO* _Ptr, std._Container_base_aux* _Pvector) {
        ResetIteratorBaseWide((std.ni*)b);
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16)))) {
            _invalid_parameter_noinfo();
        }
        ngi((std._Iterator_base_aux*)b, _Pvector);
        *(PAPERSTOCK_INFO**)((nint)b + 4) = _Ptr;
        return b;
    }
    /// <summary>
    /// Distance in whole 112-byte PAPERSTOCK_INFO elements, checked the same way as
    /// CPointIteratorDistance.
    /// </summary>
    internal static unsafe int PaperStockIteratorDistance(std.ms* b, std.ms* _Right) {
        if (!ngl((std._Iterator_base_aux*)b) || !ngk((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        // Division truncates toward zero. Positions 0x10E0 and 0x1000 differ by 224 bytes, and 224
        // / 112 = 2 elements.
        int c = (*(int*)((nint)b + 4) - *(int*)((nint)_Right + 4)) / 112;
        return c;
    }
    /// <summary>
    /// Sets the position with the bounds check and returns b.
    /// </summary>
    internal static unsafe std.nf* InitPaperStockIterator(std.nf* b, PAPERSTOCK_INFO* _Ptr, std._Container_base_aux* _Pvector) {
        SetPaperStockIteratorPosition((std.ms*)b, _Ptr, _Pvector);
        return b;
    }
    /// <summary>
    /// Clears the base iterator state through ResetBaseIterator, which ends in ngh.
    /// </summary>
    internal static unsafe std.nh* ResetIteratorBase(std.nh* b) {
        ResetBaseIterator((std.nj*)b);
        return b;
    }
    /// <summary>
    /// Wide variant of ResetIteratorBase; both paths end in the same ngh call.
    /// </summary>
    internal static unsafe std.ni* ResetIteratorBaseWide(std.ni* b) {
        ResetBaseIteratorAlt((std.nk*)b);
        return b;
    }
    internal static unsafe std.nj* ResetBaseIterator(std.nj* b) {
        ngh((std._Iterator_base_aux*)b);
        return b;
    }
    internal static unsafe std.nk* ResetBaseIteratorAlt(std.nk* b) {
        ngh((std._Iterator_base_aux*)b);
        return b;
    }
    /// <summary>
    /// Largest element count whose size at 8 bytes per CPoint still fits in 32 unsigned bits.
    /// 536870911 × 8 = 4294967288, and one more element would pass 4294967295.
    /// </summary>
    internal static unsafe uint MaxCPointCount(PointerExchanger* b) {
        uint c = 536870911u;
        uint l;
        // The constant is positive, so the first branch is always taken; the fallback of 1 would
        // only replace a zero limit.
        if (0u < c) {
            l = c;
        } else {
            l = 1u;
        }
        uint h = l;
        return h;
    }
    /// <summary>
    /// Same limit rule for 112-byte elements: 38347922 × 112 = 4294967264, and adding another 112
    /// passes 4294967295.
    /// </summary>
    internal static unsafe uint MaxPaperStockCount(PointerFiller* b) {
        uint c = 38347922u;
        uint l;
        if (0u < c) {
            l = c;
        } else {
            l = 1u;
        }
        uint h = l;
        return h;
    }
    /// <summary>
    /// Defined as the negation of IsCPointIteratorEqual, so an invalid or mismatched pair is
    /// reported before any result is produced.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCPointIteratorNotEqual(std.mr* b, std.mr* _Right) {
        int h;
        if (!IsCPointIteratorEqual(b, _Right)) {
            h = 1;
        } else {
            h = 0;
        }
        bool c = h != 0;
        return c;
    }
    /// <summary>
    /// Moves the iterator in place by _Off elements through the checked advance and returns the
    /// same iterator.
    /// </summary>
    internal static unsafe std.nd* AdvanceCPointIterator(std.nd* b, int _Off) {
        AdvanceCPointIteratorChecked((std.mr*)b, _Off);
        std.nd* c = b;
        return c;
    }
    /// <summary>
    /// Negation of IsPaperStockIteratorEqual, with the same validity checks.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPaperStockIteratorNotEqual(std.ms* b, std.ms* _Right) {
        int h;
        if (!IsPaperStockIteratorEqual(b, _Right)) {
            h = 1;
        } else {
            h = 0;
        }
        bool c = h != 0;
        return c;
    }
    /// <summary>
    /// Moves the iterator in place by _Off 112-byte elements and returns it.
    /// </summary>
    internal static unsafe std.nf* AdvancePaperStockIterator(std.nf* b, int _Off) {
        AdvancePaperStockIteratorChecked((std.ms*)b, _Off);
        std.nf* c = b;
        return c;
    }
    /// <summary>
    /// Steps the stored position by _Off CPoints of 8 bytes each. The iterator must be valid, and
    /// the new position must stay inside the owner's bounds, read through ngj at +12 and +16.
    /// </summary>
    internal static unsafe std.mr* AdvanceCPointIteratorChecked(std.mr* b, int _Off) {
        if (!ngl((std._Iterator_base_aux*)b)) {
            _invalid_parameter_noinfo();
        }
        // The target is computed in 32-bit arithmetic and checked against both ends, with the end
        // inclusive. From 0x1000, _Off = -1 gives 0xFF8, which is below a lower bound of 0x1000
        // and is rejected.
        if ((uint)(*(int*)((nint)b + 4) + _Off * 8) > (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)b) + 16)) || (uint)(*(int*)((nint)b + 4) + _Off * 8) < (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)b) + 12))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + _Off * 8;
        std.mr* c = b;
        return c;
    }
    /// <summary>
    /// The iterators are equal when both pass the validity and compatibility checks and their
    /// stored addresses at +4 match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCPointIteratorEqual(std.mr* b, std.mr* _Right) {
        if (!ngl((std._Iterator_base_aux*)b) || !ngk((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        int h;
        if (*(int*)((nint)b + 4) == *(int*)((nint)_Right + 4)) {
            h = 1;
        } else {
            h = 0;
        }
        bool c = h != 0;
        return c;
    }
    /// <summary>
    /// Same checked advance for PAPERSTOCK_INFO, where each step of _Off moves 112 bytes.
    /// </summary>
    internal static unsafe std.ms* AdvancePaperStockIteratorChecked(std.ms* b, int _Off) {
        if (!ngl((std._Iterator_base_aux*)b)) {
            _invalid_parameter_noinfo();
        }
        // With _Off = 2 from 0x1000, the target is 0x10E0. It must lie between the owner's +12 and
        // +16 values, inclusive.
        if ((uint)(*(int*)((nint)b + 4) + _Off * 112) > (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)b) + 16)) || (uint)(*(int*)((nint)b + 4) + _Off * 112) < (uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)b) + 12))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + _Off * 112;
        std.ms* c = b;
        return c;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPaperStockIteratorEqual(std.ms* b, std.ms* _Right) {
        if (!ngl((std._Iterator_base_aux*)b) || !ngk((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        int h;
        if (*(int*)((nint)b + 4) == *(int*)((nint)_Right + 4)) {
            h = 1;
        } else {
            h = 0;
        }
        bool c = h != 0;
        return c;
    }
    /// <summary>
    /// Forwards the checked iterator pair and destination to qfa along with b's allocator at +8,
    /// and returns qfa's result.
    /// </summary>
    internal static unsafe CPoint* CopyCPointsUninitialized(std.mu* b, std.mr _First, std.mr _Last, CPoint* _Ptr) {
        CPoint* c = qfa(_First, _Last, _Ptr, (PointerExchanger*)((nint)b + 8));
        return c;
    }
    /// <summary>
    /// Raw-pointer form of the same copy, forwarded to qff with the allocator at b+8.
    /// </summary>
    internal static unsafe CPoint* CopyCPointRangeUninitialized(std.mu* b, CPoint* _First, CPoint* _Last, CPoint* _Ptr) {
        CPoint* c = qff(_First, _Last, _Ptr, (PointerExchanger*)((nint)b + 8));
        return c;
    }
    /// <summary>
    /// PAPERSTOCK_INFO form, forwarded to qfg with the allocator at b+8.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* CopyPaperStocksUninitialized(PointerAssigner* b, std.ms _First, std.ms _Last, PAPERSTOCK_INFO* _Ptr) {
        PAPERSTOCK_INFO* c = qfg(_First, _Last, _Ptr, (PointerFiller*)((nint)b + 8));
        return c;
    }
    /// <summary>
    /// Raw-pointer PAPERSTOCK_INFO form, forwarded to qfl.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* CopyPaperStockRangeUninitialized(PointerAssigner* b, PAPERSTOCK_INFO* _First, PAPERSTOCK_INFO* _Last, PAPERSTOCK_INFO* _Ptr) {
        PAPERSTOCK_INFO* c = qfl(_First, _Last, _Ptr, (PointerFiller*)((nint)b + 8));
        return c;
    }
    /// <summary>
    /// Forwards the range and destination to qfo with the allocator at b+8.
    /// </summary>
    internal static unsafe CPoint* MoveCPointRange(std.mu* b, CPoint* _First, CPoint* _Last, CPoint* _Ptr) {
        CPoint* c = qfo(_First, _Last, _Ptr, (PointerExchanger*)((nint)b + 8));
        return c;
    }
    /// <summary>
    /// Returns b; c is ignored.
    /// </summary>
    internal static unsafe AllocatorRebind* IdentityCPointAllocator(AllocatorRebind* b, PointerExchanger* c) {
        return b;
    }
    /// <summary>
    /// Forwards the range and destination to qfs with the allocator at b+8.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* MovePaperStockRange(PointerAssigner* b, PAPERSTOCK_INFO* _First, PAPERSTOCK_INFO* _Last, PAPERSTOCK_INFO* _Ptr) {
        PAPERSTOCK_INFO* c = qfs(_First, _Last, _Ptr, (PointerFiller*)((nint)b + 8));
        return c;
    }
    internal static unsafe AllocatorRebind* IdentityPaperStockAllocator(AllocatorRebind* b, PointerFiller* c) {
        return b;
    }
    /// <summary>
    /// Extracts the raw pointer from a plain-pointer iterator. The tag selects the
    /// GetCPointFromIterator overload, which simply dereferences _It.
    /// </summary>
    internal static unsafe CPoint* UncheckedCPointBase(CPoint** _It) {
        CPoint* b;
        std._Unchanged_checked_iterator_base_type_tag c = default;
        b = GetCPointFromIterator(_It, c);
        return b;
    }
    /// <summary>
    /// Returns the caller's tag storage; the pointer arguments carry no data here.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* RandomAccessTagForCPoints(std.random_access_iterator_tag* b, CPoint** c, CPoint** h) {
        std.random_access_iterator_tag* l = b;
        return l;
    }
    /// <summary>
    /// Produces an empty tag value whose type matches the DestroyCPointRange parameter.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag NonscalarTagForCPoints(CPoint** b, CPoint** c) {
        std._Nonscalar_ptr_iterator_tag h, l = default;
        h = l;
        return h;
    }
    /// <summary>
    /// PAPERSTOCK_INFO counterpart: dereferences the pointer iterator through
    /// GetPaperStockFromIterator.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* UncheckedPaperStockBase(PAPERSTOCK_INFO** _It) {
        PAPERSTOCK_INFO* b;
        std._Unchanged_checked_iterator_base_type_tag c = default;
        b = GetPaperStockFromIterator(_It, c);
        return b;
    }
    internal static unsafe std.random_access_iterator_tag* RandomAccessTagForPaperStocks(std.random_access_iterator_tag* b, PAPERSTOCK_INFO** c, PAPERSTOCK_INFO** h) {
        std.random_access_iterator_tag* l = b;
        return l;
    }
    internal static unsafe std._Nonscalar_ptr_iterator_tag NonscalarTagForPaperStocks(PAPERSTOCK_INFO** b, PAPERSTOCK_INFO** c) {
        std._Nonscalar_ptr_iterator_tag h, l = default;
        h = l;
        return h;
    }
    /// <summary>
    /// Calls DestroyCPoint for each 8-byte element in [_First, _Last). That reaches only
    /// NoOpDestroyCPoint, so the loop changes no memory. _First must reach _Last exactly in 8-byte
    /// steps, or the loop never stops at _Last.
    /// </summary>
    internal static unsafe void DestroyCPointRange(CPoint* _First, CPoint* _Last, PointerExchanger* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        while ((nint)_First != (nint)_Last) {
            DestroyCPoint(_Al, _First);
            _First = (CPoint*)((nint)_First + 8);
        }
    }
    /// <summary>
    /// Tears down each 112-byte element in place. DestroyPaperStockInfo passes flag 0 to
    /// FreePaperStockInfoWithFlags, so the storage stays allocated for DeallocatePaperStockInfo.
    /// </summary>
    internal static unsafe void DestroyPaperStockRange(PAPERSTOCK_INFO* _First, PAPERSTOCK_INFO* _Last, PointerFiller* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        while ((nint)_First != (nint)_Last) {
            DestroyPaperStockInfo(_Al, _First);
            _First = (PAPERSTOCK_INFO*)((nint)_First + 112);
        }
    }
    internal static unsafe std._Undefined_move_tag UndefinedMoveTagForCPoints(CPoint** b) {
        std._Undefined_move_tag c, h = default;
        c = h;
        return c;
    }
    /// <summary>
    /// Gives every element in [_First, _Last) a member-wise copy of *_Val through
    /// AssignPaperStockInfo, not a byte copy.
    /// </summary>
    internal static unsafe void FillPaperStockRange(PAPERSTOCK_INFO* _First, PAPERSTOCK_INFO* _Last, PAPERSTOCK_INFO* _Val) {
        while ((nint)_First != (nint)_Last) {
            AssignPaperStockInfo(_First, _Val);
            _First = (PAPERSTOCK_INFO*)((nint)_First + 112);
        }
    }
    internal static unsafe std._Undefined_move_tag UndefinedMoveTagForPaperStocks(PAPERSTOCK_INFO** b) {
        std._Undefined_move_tag c, h = default;
        c = h;
        return c;
    }
    /// <summary>
    /// Copies one 112-byte PAPERSTOCK_INFO from c into b, member by member, and returns b.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* AssignPaperStockInfo(PAPERSTOCK_INFO* b, PAPERSTOCK_INFO* c) {
        // The first five 4-byte members, at offsets 0 through 16, are assigned through zoi instead
        // of being copied as raw values.
        zoi((AtlSlot*)b, (AtlSlot*)c);
        zoi((AtlSlot*)((nint)b + 4), (AtlSlot*)((nint)c + 4));
        zoi((AtlSlot*)((nint)b + 8), (AtlSlot*)((nint)c + 8));
        zoi((AtlSlot*)((nint)b + 12), (AtlSlot*)((nint)c + 12));
        // After this, offsets 20 through 84 are copied as raw ints and shorts. Bytes 34 and 35,
        // between the short at 32 and the int at 36, are not copied.
        zoi((AtlSlot*)((nint)b + 16), (AtlSlot*)((nint)c + 16));
        *(int*)((nint)b + 20) = *(int*)((nint)c + 20);
        *(int*)((nint)b + 24) = *(int*)((nint)c + 24);
        *(short*)((nint)b + 28) = *(short*)((nint)c + 28);
        *(short*)((nint)b + 30) = *(short*)((nint)c + 30);
        *(short*)((nint)b + 32) = *(short*)((nint)c + 32);
        *(int*)((nint)b + 36) = *(int*)((nint)c + 36);
        *(int*)((nint)b + 40) = *(int*)((nint)c + 40);
        *(int*)((nint)b + 44) = *(int*)((nint)c + 44);
        *(int*)((nint)b + 48) = *(int*)((nint)c + 48);
        *(int*)((nint)b + 52) = *(int*)((nint)c + 52);
        *(int*)((nint)b + 56) = *(int*)((nint)c + 56);
        *(short*)((nint)b + 60) = *(short*)((nint)c + 60);
        *(short*)((nint)b + 62) = *(short*)((nint)c + 62);
        *(int*)((nint)b + 64) = *(int*)((nint)c + 64);
        *(int*)((nint)b + 68) = *(int*)((nint)c + 68);
        *(int*)((nint)b + 72) = *(int*)((nint)c + 72);
        *(int*)((nint)b + 76) = *(int*)((nint)c + 76);
        *(int*)((nint)b + 80) = *(int*)((nint)c + 80);
        *(int*)((nint)b + 84) = *(int*)((nint)c + 84);
        // The last 24 bytes, starting at +88, are a std.mu copied by qbj. It is the same type that
        // AssignFromContainer and GetContainerMaxSize take.
        qbj((std.mu*)((nint)b + 88), (std.mu*)((nint)c + 88));
        PAPERSTOCK_INFO* h = b;
        return h;
    }
    /// <summary>
    /// Copy-constructs the element at _Ptr from _Val through qgp; the allocator b is not used.
    /// </summary>
    internal static unsafe void ConstructCPoint(PointerExchanger* b, CPoint* _Ptr, CPoint* _Val) {
        qgp(_Ptr, _Val);
    }
    /// <summary>
    /// CPoint needs no teardown, so this does nothing beyond calling NoOpDestroyCPoint.
    /// </summary>
    internal static unsafe void DestroyCPoint(PointerExchanger* b, CPoint* _Ptr) {
        NoOpDestroyCPoint(_Ptr);
    }
    /// <summary>
    /// Copy-constructs the element at _Ptr through qgr.
    /// </summary>
    internal static unsafe void ConstructPaperStockInfo(PointerFiller* b, PAPERSTOCK_INFO* _Ptr, PAPERSTOCK_INFO* _Val) {
        qgr(_Ptr, _Val);
    }
    /// <summary>
    /// Destroys in place without freeing the memory.
    /// </summary>
    internal static unsafe void DestroyPaperStockInfo(PointerFiller* b, PAPERSTOCK_INFO* _Ptr) {
        FreePaperStockInfo(_Ptr);
    }
    /// <summary>
    /// Reads the raw pointer held at +4 of a checked iterator, with no validity or bounds checks.
    /// </summary>
    internal static unsafe CPoint* UncheckedCPointFromIterator(std.mr* _It) {
        CPoint* b;
        std._Different_checked_iterator_base_type_tag c = default;
        b = CPointFromIteratorTagged(_It, c);
        return b;
    }
    internal static unsafe std._Nonscalar_ptr_iterator_tag NonscalarTagFromCPointIterator(std.mr* b, CPoint** c) {
        std._Nonscalar_ptr_iterator_tag h, l = default;
        h = l;
        return h;
    }
    internal static unsafe CPoint* GetCPointFromIterator(CPoint** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001) {
        CPoint* b = *_It;
        return b;
    }
    /// <summary>
    /// PAPERSTOCK_INFO counterpart: reads the pointer at +4 without checks.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* UncheckedPaperStockFromIterator(std.ms* _It) {
        PAPERSTOCK_INFO* b;
        std._Different_checked_iterator_base_type_tag c = default;
        b = PaperStockFromIteratorTagged(_It, c);
        return b;
    }
    internal static unsafe std._Nonscalar_ptr_iterator_tag NonscalarTagFromPaperStockIterator(std.ms* b, PAPERSTOCK_INFO** c) {
        std._Nonscalar_ptr_iterator_tag h, l = default;
        h = l;
        return h;
    }
    internal static unsafe PAPERSTOCK_INFO* GetPaperStockFromIterator(PAPERSTOCK_INFO** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001) {
        PAPERSTOCK_INFO* b = *_It;
        return b;
    }
    /// <summary>
    /// Assigns the source elements front to back and returns one past the last element written. If
    /// _Dest lies inside (_First, _Last), source elements are overwritten before they are read;
    /// CopyPaperStockRangeBackward handles that overlap.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* CopyPaperStockRangeForward(PAPERSTOCK_INFO* _First, PAPERSTOCK_INFO* _Last, PAPERSTOCK_INFO* _Dest, std.forward_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005) {
        while ((nint)_First != (nint)_Last) {
            AssignPaperStockInfo(_Dest, _First);
            _Dest = (PAPERSTOCK_INFO*)((nint)_Dest + 112);
            _First = (PAPERSTOCK_INFO*)((nint)_First + 112);
        }
        PAPERSTOCK_INFO* b = _Dest;
        return b;
    }
    /// <summary>
    /// The tag parameters only select this overload; the copy itself is done by qff.
    /// </summary>
    internal static unsafe CPoint* CopyCPointRangeChecked(CPoint* _First, CPoint* _Last, CPoint* _Dest, PointerExchanger* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005) {
        CPoint* b = qff(_First, _Last, _Dest, _Al);
        return b;
    }
    /// <summary>
    /// The tags only select the overload; qfl does the work.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* CopyPaperStockRangeChecked(PAPERSTOCK_INFO* _First, PAPERSTOCK_INFO* _Last, PAPERSTOCK_INFO* _Dest, PointerFiller* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005) {
        PAPERSTOCK_INFO* b = qfl(_First, _Last, _Dest, _Al);
        return b;
    }
    internal static unsafe void NoOpDestroyCPoint(CPoint* _Ptr) {
        ;
    }
    /// <summary>
    /// Flag 0 destroys the element without releasing its memory.
    /// </summary>
    internal static unsafe void FreePaperStockInfo(PAPERSTOCK_INFO* _Ptr) {
        FreePaperStockInfoWithFlags(_Ptr, 0u);
    }
    /// <summary>
    /// Runs qbf and releases the memory only when bit 0 of c is set: c = 1 means destroy and free,
    /// c = 0 means destroy only. The returned pointer no longer refers to live memory when bit 0
    /// was set.
    /// </summary>
    internal static unsafe void* FreePaperStockInfoWithFlags(PAPERSTOCK_INFO* b, uint c) {
        qbf(b);
        if ((c & 1u) != 0u) {
            delete((void*)b);
        }
        void* h = (void*)b;
        return h;
    }
    internal static unsafe CPoint* CPointFromIteratorTagged(std.mr* _It, std._Different_checked_iterator_base_type_tag __unnamed001) {
        CPoint* b = GetCPointIteratorValue(_It);
        return b;
    }
    internal static unsafe PAPERSTOCK_INFO* PaperStockFromIteratorTagged(std.ms* _It, std._Different_checked_iterator_base_type_tag __unnamed001) {
        PAPERSTOCK_INFO* b = GetPaperStockIteratorValue(_It);
        return b;
    }
    /// <summary>
    /// Works from the back: both ends move back 112 bytes before each assignment, so when _Dest's
    /// end lies past _Last, each source element is read before it is overwritten. Returns the start
    /// of the written range. For two elements with destination end D, the first write goes to D−112
    /// and the result is D−224.
    /// </summary>
    internal static unsafe PAPERSTOCK_INFO* CopyPaperStockRangeBackward(PAPERSTOCK_INFO* _First, PAPERSTOCK_INFO* _Last, PAPERSTOCK_INFO* _Dest, std.forward_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005) {
        while ((nint)_First != (nint)_Last) {
            _Last = (PAPERSTOCK_INFO*)((nint)_Last - 112);
            _Dest = (PAPERSTOCK_INFO*)((nint)_Dest - 112);
            AssignPaperStockInfo(_Dest, _Last);
        }
        PAPERSTOCK_INFO* b = _Dest;
        return b;
    }
    /// <summary>
    /// Returns the stored position at +4 without any checks.
    /// </summary>
    internal static unsafe CPoint* GetCPointIteratorValue(std.mr* b) {
        CPoint* c = *(CPoint**)((nint)b + 4);
        return c;
    }
    internal static unsafe PAPERSTOCK_INFO* GetPaperStockIteratorValue(std.ms* b) {
        PAPERSTOCK_INFO* c = *(PAPERSTOCK_INFO**)((nint)b + 4);
        return c;
    }
    /// <summary>
    /// Returns whatever AfxGetStringManager supplies.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* GetStringManager() {
        ATL.IAtlStringMgr* b = AfxGetStringManager();
        return b;
    }
    internal static unsafe typ_Color* IdentityColor(typ_Color* b) {
        return b;
    }
    internal static unsafe void HandleNoOpPreviewEvent(MonetDocumentPreviewView* b, uint c, uint h) {
        ;
    }
    /// <summary>
    /// Reports no scroll bar control for any bar index.
    /// </summary>
    internal static unsafe CScrollBar* GetNullPreviewScrollBar(MonetDocumentPreviewView* b, int c) {
        CScrollBar* h = null;
        return h;
    }
    internal static unsafe CRuntimeClass* GetPreviewRuntimeClass() {
        CRuntimeClass* b = aaox();
        return b;
    }
    internal static unsafe AFX_MSGMAP* GetPreviewMessageMap(MonetDocumentPreviewView* b) {
        AFX_MSGMAP* c = qhi();
        return c;
    }
    /// <summary>
    /// Same pattern as FreePaperStockInfoWithFlags: aaot runs first, and the memory is freed only
    /// when bit 0 of c is set.
    /// </summary>
    internal static unsafe void* DeleteDisplayBuffer(vcw_DisplayBuffer* b, uint c) {
        aaot(b);
        if ((c & 1u) != 0u) {
            delete((void*)b);
        }
        void* h = (void*)b;
        return h;
    }
    /// <summary>
    /// Ignores the activation details and returns DefaultMouseActivate's result, which comes from
    /// aagm.
    /// </summary>
    internal static unsafe int HandlePreviewMouseActivate(MonetDocumentPreviewView* b, CWnd* pWnd, uint nHitTest, uint message) {
        int c = DefaultMouseActivate((CWnd*)b, pWnd, nHitTest, message);
        return c;
    }
    /// <summary>
    /// Passes every argument to aaaa unchanged and returns its result.
    /// </summary>
    internal static unsafe int CreatePreviewWindow(MonetDocumentPreviewView* b, char* lpszClassName, char* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext) {
        int c = aaaa((CWnd*)b, lpszClassName, lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext);
        return c;
    }
    /// <summary>
    /// Delegates to DefaultWindowCreate, which only consults aagm.
    /// </summary>
    internal static unsafe int HandlePreviewCreate(MonetDocumentPreviewView* b, tagCREATESTRUCTW* lpCreateStruct) {
        int c = DefaultWindowCreate((CWnd*)b, lpCreateStruct);
        return c;
    }
    /// <summary>
    /// When the field at +148 holds 1, nothing happens. Any other value is reset to 0 and then qij
    /// is called with 1, 0, 0.
    /// </summary>
    internal static unsafe void ResetPreviewState(MonetDocumentPreviewView* b) {
        if (*(int*)((nint)b + 148) != 1) {
            *(int*)((nint)b + 148) = 0;
            qij((CWnd*)b, 1u, 0u, 0);
        }
    }
    /// <summary>
    /// A nonzero return from a WM_ERASEBKGND handler tells Windows the background is already
    /// handled, so the default erase is skipped.
    /// </summary>
    internal static unsafe int OnPreviewEraseBackground(MonetDocumentPreviewView* b, CDC* pDC) {
        int c = 1;
        return c;
    }
    /// <summary>
    /// b points 136 bytes into the window object; subtracting recovers the CWnd, whose whole area
    /// is then invalidated with erase.
    /// </summary>
    internal static unsafe void InvalidatePreviewArea(MonetDocumentPreviewView* b) {
        InvalidateWindowRect((CWnd*)((nint)b - 136), 1);
    }
    /// <summary>
    /// The value at +32 is passed to InvalidateRect as the window handle. The null rectangle (0)
    /// invalidates the entire client area.
    /// </summary>
    internal static unsafe void InvalidateWindowRect(CWnd* b, int bErase) {
        InvalidateRect(*(int*)((nint)b + 32), 0, bErase);
    }
    /// <summary>
    /// Uses the handle at +32; KillTimer returns nonzero when the timer existed and was removed.
    /// </summary>
    internal static unsafe int KillWindowTimer(CWnd* b, uint nIDEvent) {
        int c = KillTimer(*(int*)((nint)b + 32), nIDEvent);
        return c;
    }
    /// <summary>
    /// The create struct is not consulted; the result comes solely from aagm.
    /// </summary>
    internal static unsafe int DefaultWindowCreate(CWnd* b, tagCREATESTRUCTW* lpCreateStruct) {
        int c = aagm(b);
        return c;
    }
    internal static unsafe int DefaultMouseActivate(CWnd* b, CWnd* pWnd, uint nHitTest, uint message) {
        int c = aagm(b);
        return c;
    }
    /// <summary>
    /// Uses the handle at +32 to show or hide the bar selected by nBar.
    /// </summary>
    internal static unsafe void ShowWindowScrollBar(CWnd* b, uint nBar, int bShow) {
        ShowScrollBar(*(int*)((nint)b + 32), (int)nBar, bShow);
    }
    /// <summary>
    /// Overwrites the stored pointer without deleting the previous one; call DeleteBufferPointer
    /// first if it is owned.
    /// </summary>
    internal static unsafe std.nr* AssignBufferPointer(std.nr* b, sbyte* _Ptr) {
        *(sbyte**)b = _Ptr;
        return b;
    }
    /// <summary>
    /// Deletes the held buffer but leaves the pointer in the slot.
    /// </summary>
    internal static unsafe void DeleteBufferPointer(std.nr* b) {
        delete(*(void**)b);
    }
    internal static unsafe sbyte* GetBufferPointer(std.nr* b) {
        sbyte* c = *(sbyte**)b;
        return c;
    }
    /// <summary>
    /// Hands ownership to the caller: returns the pointer and zeroes the slot with a 32-bit write,
    /// so the holder no longer refers to it.
    /// </summary>
    internal static unsafe sbyte* ReleaseBufferPointer(std.nr* b) {
        sbyte* c;
        sbyte* h = *(sbyte**)b;
        *(int*)b = 0;
        c = h;
        return c;
    }
    /// <summary>
    /// Stores the pointer at +168 without taking over its lifetime.
    /// </summary>
    internal static unsafe void SetPrintPreviewState(MonetPrintPreviewView* b, CPrintPreviewState* pState) {
        *(CPrintPreviewState**)((nint)b + 168) = pState;
    }
    internal static unsafe void HandlePrintPreviewNoOp(MonetPrintPreviewView* b, uint c, uint h) {
        ;
    }
    internal static unsafe CScrollBar* GetNullPrintScrollBar(MonetPrintPreviewView* b, int c) {
        CScrollBar* h = null;
        return h;
    }
    /// <summary>
    /// Stores the renderer at +320; no copy or ownership change is made.
    /// </summary>
    internal static unsafe void SetPreviewRenderer(MonetPrintPreviewView* b, app_PPreview* pRenderer) {
        *(app_PPreview**)((nint)b + 320) = pRenderer;
    }
    internal static unsafe CRuntimeClass* GetPrintPreviewRuntimeClass() {
        CRuntimeClass* b = aapr();
        return b;
    }
    internal static unsafe AFX_MSGMAP* GetPrintPreviewMessageMap(MonetPrintPreviewView* b) {
        AFX_MSGMAP* c = qjc();
        return c;
    }
    /// <summary>
    /// Same as the document preview: the result comes from aagm.
    /// </summary>
    internal static unsafe int HandlePrintPreviewMouseActivate(MonetPrintPreviewView* b, CWnd* pWnd, uint nHitTest, uint message) {
        int c = DefaultMouseActivate((CWnd*)b, pWnd, nHitTest, message);
        return c;
    }
    internal static unsafe int HandlePrintPreviewCreate(MonetPrintPreviewView* b, tagCREATESTRUCTW* lpCreateStruct) {
        int c = DefaultWindowCreate((CWnd*)b, lpCreateStruct);
        return c;
    }
    /// <summary>
    /// Nonzero skips the default background erase.
    /// </summary>
    internal static unsafe int OnPrintPreviewEraseBackground(MonetPrintPreviewView* b, CDC* pDC) {
        int c = 1;
        return c;
    }
    /// <summary>
    /// Here the offset back to the window object is 312 bytes, not 136.
    /// </summary>
    internal static unsafe void InvalidatePrintPreviewArea(MonetPrintPreviewView* b) {
        InvalidateWindowRect((CWnd*)((nint)b - 312), 1);
    }
    /// <summary>
    /// The value at pDC+4 serves as the device context for CreateCompatibleBitmap. The new bitmap
    /// handle is given to aamj together with b, and aamj's result is returned.
    /// </summary>
    internal static unsafe int CreateCompatibleBitmapFor(CBitmap* b, CDC* pDC, int nWidth, int nHeight) {
        int c = aamj((CGdiObject*)b, (void*)CreateCompatibleBitmap(*(int*)((nint)pDC + 4), nWidth, nHeight));
        return c;
    }
    /// <summary>
    /// Writes the resource id into the int field at +84.
    /// </summary>
    internal static unsafe void SetDialogResourceId(CDialog* b, uint nIDR) {
        *(int*)((nint)b + 84) = (int)nIDR;
    }
    internal static unsafe void SetBasicViewDocument(app_BasicView* b, app_BasicDocument* pDoc) {
        *(app_BasicDocument**)((nint)b + 84) = pDoc;
    }
    /// <summary>
    /// Stores the managed dispatcher in the GC handle held at +376, so the native view can reach
    /// that object.
    /// </summary>
    internal static unsafe void SetViewEventDispatcher(app_BasicView* b, MonetData.Event.IMonetEventDispatcher dispatcher) {
        SetGcHandleTarget((EventHandleHolder*)((nint)b + 376), dispatcher);
    }
    /// <summary>
    /// Returns a device capability as a double. The result is 0 when pView is null or when GetDC
    /// returns null.
    /// </summary>
    internal static unsafe double GetViewDeviceCaps(CWnd* pView, int index) {
        HDC__* b;
        double c = 0d;
        if (pView != null) {
            b = GetDC(nlm(pView));
            if (b != null) {
                // The value is read before the device context is released to the same window it
                // came from, nlm(pView).
                double h = GetDeviceCaps(b, index);
                ReleaseDC(nlm(pView), b);
                c = h;
            }
        }
        return c;
    }
    /// <summary>
    /// Retargets the GCHandle whose value is stored as a 32-bit int at b; no handle is allocated or
    /// freed here. The explicit conversion throws InvalidOperationException for a zero value, so
    /// the handle must be allocated beforehand.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe EventHandleHolder* SetGcHandleTarget(EventHandleHolder* b, MonetData.Event.IMonetEventDispatcher t) {
        EventHandleHolder* c;
        nint h = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle l = (System.Runtime.InteropServices.GCHandle)h;
        l.Target = (object)t;
        c = b;
        return c;
    }
    /// <summary>
    /// Replaces the stored pointer without deleting the old one.
    /// </summary>
    internal static unsafe std.gx* AssignPrintSettings(std.gx* b, doc_PrintSettings* _Ptr) {
        *(doc_PrintSettings**)b = _Ptr;
        return b;
    }
    /// <summary>
    /// Moves ownership from _Right to b. The release runs first, so _Right is cleared before b
    /// takes the pointer and only one holder keeps it. Reset then deletes b's previous object
    /// unless it is the same pointer.
    /// </summary>
    internal static unsafe std.gx* MovePrintSettingsFrom(std.gx* b, std.gx* _Right) {
        ResetPrintSettings(b, ReleasePrintSettings(_Right));
        std.gx* c = b;
        return c;
    }
    /// <summary>
    /// Deletes the owned settings but leaves the slot holding the old pointer.
    /// </summary>
    internal static unsafe void DeletePrintSettings(std.gx* b) {
        delete(*(void**)b);
    }
    internal static unsafe doc_PrintSettings* GetPrintSettingsPointer(std.gx* b) {
        doc_PrintSettings* c = PeekPrintSettings(b);
        return c;
    }
    /// <summary>
    /// Reads the pointer without changing ownership.
    /// </summary>
    internal static unsafe doc_PrintSettings* PeekPrintSettings(std.gx* b) {
        doc_PrintSettings* c = *(doc_PrintSettings**)b;
        return c;
    }
    /// <summary>
    /// Returns the pointer and zeroes the slot, so the caller becomes the owner.
    /// </summary>
    internal static unsafe doc_PrintSettings* ReleasePrintSettings(std.gx* b) {
        doc_PrintSettings* c;
        doc_PrintSettings* h = *(doc_PrintSettings**)b;
        *(int*)b = 0;
        c = h;
        return c;
    }
    /// <summary>
    /// The old object is deleted only when it differs from _Ptr, so resetting to the same pointer
    /// keeps it alive. The comparison reads the slot as a 32-bit int.
    /// </summary>
    internal static unsafe void ResetPrintSettings(std.gx* b, doc_PrintSettings* _Ptr) {
        if (!((nint)_Ptr == *(int*)b)) {
            delete(*(void**)b);
        }
        *(doc_PrintSettings**)b = _Ptr;
    }
    /// <summary>
    /// Takes the document from the holder at +28 through GetRawPointer; the report keeps ownership.
    /// </summary>
    internal static unsafe doc_DocDocument* GetReportDocument(pa_Report* b) {
        doc_DocDocument* c = GetRawPointer((DocumentHolder*)((nint)b + 28));
        return c;
    }
    /// <summary>
    /// Peeks at the settings owned at +32 without transferring them.
    /// </summary>
    internal static unsafe doc_PrintSettings* GetReportPrintSettings(pa_Report* b) {
        doc_PrintSettings* c = PeekPrintSettings((std.gx*)((nint)b + 32));
        return c;
    }
    /// <summary>
    /// The sending document is stored at +4 of the event.
    /// </summary>
    internal static unsafe doc_DocDocument* GetDocumentEventSender(doc_DocDocument.Event* b) {
        doc_DocDocument* c = *(doc_DocDocument**)((nint)b + 4);
        return c;
    }
    /// <summary>
    /// The event is dirty when the byte at +12 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDirtyObjectEvent(doc_DocDocument.DirtyObjectEvent* b) {
        bool c = *(byte*)((nint)b + 12) != 0;
        return c;
    }
    /// <summary>
    /// Document from the holder at +96.
    /// </summary>
    internal static unsafe doc_DocDocument* GetContainerDocument(pa_RuntimeDocContainer* b) {
        doc_DocDocument* c = GetRawPointer((DocumentHolder*)((nint)b + 96));
        return c;
    }
    /// <summary>
    /// Returns the address of the string embedded at +8, not a copy, so writes through it change
    /// the stored filename.
    /// </summary>
    internal static unsafe typ_String* GetContainerFilename(pa_RuntimeDocContainer* b) {
        typ_String* c = (typ_String*)((nint)b + 8);
        return c;
    }
    /// <summary>
    /// Address of the embedded string at +36.
    /// </summary>
    internal static unsafe typ_String* GetContainerLayoutName(pa_RuntimeDocContainer* b) {
        typ_String* c = (typ_String*)((nint)b + 36);
        return c;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsContainerFlagSet(pa_RuntimeDocContainer* b) {
        bool c = *(byte*)((nint)b + 64) != 0;
        return c;
    }
    /// <summary>
    /// Peeks at the settings owned at +100.
    /// </summary>
    internal static unsafe doc_PrintSettings* GetContainerPrintSettings(pa_RuntimeDocContainer* b) {
        doc_PrintSettings* c = PeekPrintSettings((std.gx*)((nint)b + 100));
        return c;
    }
    /// <summary>
    /// Reads the controller from the holder at +92 through GetCommandController.
    /// </summary>
    internal static unsafe doc_CommandController* GetContainerCommandController(pa_RuntimeDocContainer* b) {
        doc_CommandController* c = GetCommandController((std.gy*)((nint)b + 92));
        return c;
    }
    /// <summary>
    /// Copies strFilename into the embedded string at +8 through zla.
    /// </summary>
    internal static unsafe void SetContainerFilename(pa_RuntimeDocContainer* b, typ_String* strFilename, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool addToMRU) {
        zla((typ_String*)((nint)b + 8), strFilename);
    }
    /// <summary>
    /// Copies the layout name into the embedded string at +36 through zla.
    /// </summary>
    internal static unsafe void SetContainerLayoutName(pa_RuntimeDocContainer* b, typ_String* strLayoutname) {
        zla((typ_String*)((nint)b + 36), strLayoutname);
    }
    /// <summary>
    /// Only false changes state, clearing the int at +132; true leaves it as it was.
    /// </summary>
    internal static unsafe void SetContainerModified(pa_RuntimeDocContainer* b, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bModified) {
        if (!bModified) {
            *(int*)((nint)b + 132) = 0;
        }
    }
    internal static unsafe void OnContainerNoOpFlag(pa_RuntimeDocContainer* b, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool c) {
        ;
    }
    internal static unsafe void OnReportRemovedNoOp(pa_RuntimeDocContainer* b, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRemoveReport) {
        ;
    }
    /// <summary>
    /// The container's observer part starts 4 bytes in, and a null b stays null instead of becoming
    /// address 4. zub is then called with the sending document of pEvent, taken from its +4, as the
    /// subject, plus that observer.
    /// </summary>
    internal static unsafe void AttachContainerObserver(pa_RuntimeDocContainer* b, typ_Subject* pSubject, doc_DocDocument.DocumentDestroyed* pEvent) {
        pa_RuntimeDocContainer* c;
        if (b != null) {
            c = (pa_RuntimeDocContainer*)((nint)b + 4);
        } else {
            c = null;
        }
        zub((typ_Subject*)GetDocumentEventSender((doc_DocDocument.Event*)pEvent), (typ_Observer*)c);
    }
}
