internal unsafe partial class Module1
{
    /// <summary>
    /// Returns an empty scalar-pointer tag whose only role is its type, which steers overload
    /// choice toward the plain-memory versions of the range helpers such as ClearRangeScalar.
    /// </summary>
    internal static std._Scalar_ptr_iterator_tag ScalarIteratorTagOf(int** first, int** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Scalar int elements hold no resources, so destroying a range of them needs no work and the
    /// body is empty.
    /// </summary>
    internal static void ClearRangeScalar(int* _First, int* _Last, PointerAdvancer* _Al,
        std._Scalar_ptr_iterator_tag tag = default)
    {
    }

    /// <summary>
    /// Destroys one string in place through DeleteString; the allocator argument is not used and
    /// the element's memory stays with its container.
    /// </summary>
    internal static void DestroyStringElement(ListSizeInfo* allocator, typ_String* _Ptr)
    {
        DeleteString(_Ptr);
    }

    internal static void DestroyTagElement(TagAllocator* allocator, MailMergeDocumentOp.MailMergeTag* _Ptr)
    {
        DeleteTag(_Ptr);
    }

    internal static void DestroyKsElement(PointerSwapper* allocator, DataSourceSizeView* _Ptr)
    {
        DeleteKs(_Ptr);
    }

    /// <summary>
    /// Gets the raw tag pointer from a checked chunk iterator; the "different base type" tag routes
    /// to GetTagFromIterator, which reads the pointer stored at offset 4 of the iterator.
    /// </summary>
    internal static MailMergeDocumentOp.MailMergeTag* GetTagIteratorBase(ChunkIterator* _It)
    {
        std._Different_checked_iterator_base_type_tag tag =
            default(std._Different_checked_iterator_base_type_tag);
        return GetTagFromIterator(_It, tag);
    }

    /// <summary>
    /// Returns an empty non-scalar tag so callers pick the element-by-element path, since tags own
    /// a string and cannot be copied as raw bytes.
    /// </summary>
    internal static std._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(ChunkIterator* iterator,
        MailMergeDocumentOp.MailMergeTag** pointer)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// For plain pointers the "unchanged" tag means the iterator already is the pointer, so
    /// unwrapping is one dereference.
    /// </summary>
    internal static MailMergeDocumentOp.MailMergeTag* DereferenceTagPointer(MailMergeDocumentOp.MailMergeTag** _It,
        std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Copies tags front to back with AssignTag and returns the position just past the last written
    /// element; for a range of 3 tags starting at _Dest = 0x1000, it writes 0x1000, 0x1020 and
    /// 0x1040 and returns 0x1060.
    /// </summary>
    internal static MailMergeDocumentOp.MailMergeTag* CopyTagRange(MailMergeDocumentOp.MailMergeTag* _First,
        MailMergeDocumentOp.MailMergeTag* _Last, MailMergeDocumentOp.MailMergeTag* _Dest,
        std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag checkedTag)
    {
        // An empty range (_First == _Last) writes nothing and returns _Dest unchanged.
        while (_First != _Last)
        {
            AssignTag(_Dest, _First);
            // Each tag occupies 32 bytes, so both cursors advance by that fixed stride rather than
            // by pointer arithmetic on the type.
            _Dest = (MailMergeDocumentOp.MailMergeTag*) ((int) _Dest + 32);
            _First = (MailMergeDocumentOp.MailMergeTag*) ((int) _First + 32);
        }

        return _Dest;
    }

    internal static int* DereferenceIntPointer(int** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal static int* CopyIntRange(int* _First, int* _Last, int* _Dest, PointerRelocator* relocator,
        std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        // Turns the byte distance into an element count: 12 bytes between _First and _Last gives
        // 12 >> 2 = 3 ints.
        uint count = (uint) ((int) _Last - (int) _First >> 2);
        // The end pointer is worked out before copying, so a zero count returns _Dest itself.
        int* end = (int*) ((int) _Dest + (int) (count * 4));
        if (0 < count)
        {
            // memmove_s copies the whole block at once and allows the source and destination to
            // overlap; the destination size passed equals the copy size.
            memmove_s((void*) _Dest, count * 4, (void*) _First, count * 4);
        }

        return end;
    }

    /// <summary>
    /// Passing flags 0 to FreeString runs only the destruction step and leaves the memory
    /// allocated, because the owning container frees its block separately.
    /// </summary>
    internal static void DeleteString(typ_String* _Ptr)
    {
        FreeString(_Ptr, 0);
    }

    internal static void DeleteTag(MailMergeDocumentOp.MailMergeTag* _Ptr)
    {
        FreeTag(_Ptr, 0);
    }

    internal static void DeleteKs(DataSourceSizeView* _Ptr)
    {
        FreeKs(_Ptr, 0);
    }

    /// <summary>
    /// Assigns a tag field by field: the int at offset 0 by plain copy, then the string at offset 4
    /// through AssignString so it copies its own contents.
    /// </summary>
    internal static MailMergeDocumentOp.MailMergeTag* AssignTag(MailMergeDocumentOp.MailMergeTag* target,
        MailMergeDocumentOp.MailMergeTag* source)
    {
        *(int*) target = *(int*) source;
        AssignString((typ_String*) ((int) target + 4), (typ_String*) ((int) source + 4));
        return target;
    }

    /// <summary>
    /// Bit 1 of flags chooses between destroying only (0) and destroying then freeing the object's
    /// memory (1); the same pattern is used by FreeTag, FreeKs and FreeIntValue.
    /// </summary>
    internal static void* FreeString(typ_String* value, uint flags)
    {
        DestroyString(value);
        if ((flags & 1) != 0)
        {
            delete((void*) value);
        }

        // The pointer is returned even after delete, so a caller that passed flag 1 must not
        // dereference the result.
        return (void*) value;
    }

    internal static void* FreeTag(MailMergeDocumentOp.MailMergeTag* tag, uint flags)
    {
        DestroyTagStrings(tag);
        if ((flags & 1) != 0)
        {
            delete((void*) tag);
        }

        return (void*) tag;
    }

    internal static void* FreeKs(DataSourceSizeView* view, uint flags)
    {
        DestroyKsValue(view);
        if ((flags & 1) != 0)
        {
            delete((void*) view);
        }

        return (void*) view;
    }

    /// <summary>
    /// Only the string at offset 4 needs teardown; the int at offset 0 holds no resource.
    /// </summary>
    internal static void DestroyTagStrings(MailMergeDocumentOp.MailMergeTag* tag)
    {
        DestroyString((typ_String*) ((int) tag + 4));
    }

    /// <summary>
    /// Builds a copy of _Val in the raw memory at _Ptr; the allocator argument is only there for
    /// the call signature.
    /// </summary>
    internal static void ConstructTagAt(TagAllocator* allocator, MailMergeDocumentOp.MailMergeTag* _Ptr,
        MailMergeDocumentOp.MailMergeTag* _Val)
    {
        ConstructTagCopy(_Ptr, _Val);
    }

    internal static MailMergeDocumentOp.MailMergeTag* GetTagFromIterator(ChunkIterator* _It,
        std._Different_checked_iterator_base_type_tag tag)
    {
        return IteratorTagPointer(_It);
    }

    /// <summary>
    /// Copy-constructs a tag: it matches AssignTag except that the string at offset 4 is built with
    /// CopyConstructString, because the target memory does not yet hold a string.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static MailMergeDocumentOp.MailMergeTag* CopyTagFrom(MailMergeDocumentOp.MailMergeTag* target,
        MailMergeDocumentOp.MailMergeTag* source)
    {
        *(int*) target = *(int*) source;
        CopyConstructString((typ_String*) ((int) target + 4), (typ_String*) ((int) source + 4));
        return target;
    }

    internal static MailMergeDocumentOp.MailMergeTag* IteratorTagPointer(ChunkIterator* iterator)
    {
        // The chunk iterator keeps its current tag pointer at offset 4.
        return *(MailMergeDocumentOp.MailMergeTag**) ((int) iterator + 4);
    }

    internal static CRuntimeClass* GetRuntimeClass2()
    {
        return GetBaseRuntimeClass();
    }

    internal static void DestroyPrintDialog(CPrintDialog* dialog)
    {
        // Tears the print dialog down as a common dialog; no extra state specific to CPrintDialog
        // is released here.
        DestroyCommonDialog((CCommonDialog*) dialog);
    }

    internal static AFX_MSGMAP* GetMessageMap(cui_PAPrintDialog* dialog)
    {
        return GetBaseMessageMap();
    }

    internal static void ResetPrintDialogState(cui_PAPrintDialog* dialog)
    {
    }

    /// <summary>
    /// Runs the base data exchange first, then binds two dialog controls by their resource IDs to
    /// member control objects at offsets 188 and 272 of the dialog.
    /// </summary>
    internal static void DoPrintDataExchange(cui_PAPrintDialog* dialog, CDataExchange* pDX)
    {
        ExchangeData((CWnd*) dialog, pDX);
        DDX_Control(pDX, 3272, (CWnd*) ((int) dialog + 188));
        DDX_Control(pDX, 2599, (CWnd*) ((int) dialog + 272));
    }

    /// <summary>
    /// Sets the fields at offsets 356 and 385 before refreshing the dialog data, so the refresh
    /// sees these initial values.
    /// </summary>
    internal static void InitPrintDialog(cui_PAPrintDialog* dialog)
    {
        *(int*) ((int) dialog + 356) = 1;
        *(sbyte*) ((int) dialog + 385) = 1;
        UpdateDialogData((CDialog*) dialog, 0);
    }

    /// <summary>
    /// The mode at offset 392 picks the path: 2 goes to the wizard routine and any other value to
    /// the standard routine; both routines return false, so the result is false either way.
    /// </summary>
    internal static bool ShouldShowWizard(cui_PAPrintDialog* dialog, bool bForceWizardDisplay)
    {
        if (*(int*) ((int) dialog + 392) == 2)
        {
            return ShowWizardDialog(dialog, bForceWizardDisplay);
        }

        return ShowStandardDialog(dialog, bForceWizardDisplay);
    }

    internal static bool ShowStandardDialog(cui_PAPrintDialog* dialog, bool bForceWizardDisplay)
    {
        return false;
    }

    internal static bool ShowWizardDialog(cui_PAPrintDialog* dialog, bool bForceWizardDisplay)
    {
        return false;
    }

    /// <summary>
    /// Returns true only for mode values 1, 5 and 8 read from offset 392; a mode of 2, for example,
    /// returns false.
    /// </summary>
    internal static bool IsPrintModeSupported(cui_PAPrintDialog* dialog)
    {
        int mode = *(int*) ((int) dialog + 392);
        return mode == 5 || mode == 1 || mode == 8;
    }

    internal static void CloseDialog(cui_PAPrintDialog* dialog)
    {
        // The static open flag is cleared before the dialog is ended, so code that runs while it
        // closes already sees it as closed.
        isPrintDialogOpen = false;
        EndCommonDialog((CCommonDialog*) dialog);
    }

    internal static void ClearPrimaryList(std.PrimaryList* list)
    {
        ClearPrimaryListItems((std.PrimaryListCore*) list);
    }

    internal static void ClearSecondaryList(std.SecondaryList* list)
    {
        ClearSecondaryListItems((std.SecondaryListCore*) list);
    }

    /// <summary>
    /// Prepares a ushort vector for _Capacity elements; its layout is allocator at offset 8, then
    /// first (12), last (16) and end of storage (20) pointers.
    /// </summary>
    internal static bool ReserveUshortStorage(ColorMap* map, uint _Capacity)
    {
        *(int*) ((int) map + 12) = 0;
        *(int*) ((int) map + 16) = 0;
        *(int*) ((int) map + 20) = 0;
        // The three pointers are zeroed first, so when the capacity is zero the vector is left
        // empty and false tells the caller nothing was allocated.
        if (_Capacity == 0)
        {
            return false;
        }

        // Asking for more than MaxUshortCount allows goes to the length-error handler instead of
        // allocating.
        if (GetUshortCapacity(map) < _Capacity)
        {
            RaiseUshortLengthError();
        }
        else
        {
            *(int*) ((int) map + 12) = (int) AllocateUshortBlock((PointerRotator*) ((int) map + 8), _Capacity);
            *(int*) ((int) map + 16) = *(int*) ((int) map + 12);
            *(int*) ((int) map + 20) = *(int*) ((int) map + 12) + (int) _Capacity * 2;
        }

        return true;
    }

    /// <summary>
    /// Frees the vector's storage and leaves it empty; when first is null there is no block, so
    /// only the pointer reset runs.
    /// </summary>
    internal static void ReleaseUshortStorage(ColorMap* map)
    {
        if (*(int*) ((int) map + 12) != 0)
        {
            // Live elements in [first, last) are destroyed before the block is freed, and the free
            // uses the capacity (end - first) >> 1, not the live count.
            DeallocateUshortRange(map, (ushort*) *(int*) ((int) map + 12), (ushort*) *(int*) ((int) map + 16));
            FreeUshortBlock((PointerRotator*) ((int) map + 8), (ushort*) *(int*) ((int) map + 12),
                (uint) (*(int*) ((int) map + 20) - *(int*) ((int) map + 12) >> 1));
        }

        *(int*) ((int) map + 12) = 0;
        *(int*) ((int) map + 16) = 0;
        *(int*) ((int) map + 20) = 0;
    }

    internal static PointerRotator* InitUshortAllocator(PointerRotator* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static PointerRotator* CopyUshortAllocator(PointerRotator* allocator, PointerRotator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Same setup as ReserveUshortStorage for a vector of 4-byte slots, with the same layout of
    /// allocator at 8 and first, last and end at 12, 16 and 20.
    /// </summary>
    internal static bool ReserveIntStorage(std.SlotVector* vector, uint _Capacity)
    {
        *(int*) ((int) vector + 12) = 0;
        *(int*) ((int) vector + 16) = 0;
        *(int*) ((int) vector + 20) = 0;
        if (_Capacity == 0)
        {
            return false;
        }

        if (GetIntCapacity(vector) < _Capacity)
        {
            RaiseIntLengthError();
        }
        else
        {
            *(int*) ((int) vector + 12) = (int) AllocateIntBlock((PointerReverser*) ((int) vector + 8), _Capacity);
            *(int*) ((int) vector + 16) = *(int*) ((int) vector + 12);
            *(int*) ((int) vector + 20) = *(int*) ((int) vector + 12) + (int) _Capacity * 4;
        }

        return true;
    }

    internal static void ReleaseIntStorage(std.SlotVector* vector)
    {
        if (*(int*) ((int) vector + 12) != 0)
        {
            // Destroys the live slots first, then hands the whole block back with a capacity of
            // (end - first) >> 2 slots.
            DeallocateIntRange(vector, (AtlSlot*) *(int*) ((int) vector + 12),
                (AtlSlot*) *(int*) ((int) vector + 16));
            FreeIntBlock((PointerReverser*) ((int) vector + 8), (AtlSlot*) *(int*) ((int) vector + 12),
                (uint) (*(int*) ((int) vector + 20) - *(int*) ((int) vector + 12) >> 2));
        }

        *(int*) ((int) vector + 12) = 0;
        *(int*) ((int) vector + 16) = 0;
        *(int*) ((int) vector + 20) = 0;
    }

    internal static PointerReverser* InitIntAllocator(PointerReverser* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static PointerReverser* CopyIntAllocator(PointerReverser* allocator, PointerReverser* other)
    {
        return allocator;
    }

    /// <summary>
    /// Asks the allocator embedded at offset 8 how many elements at most can be reserved.
    /// </summary>
    internal static uint GetUshortCapacity(ColorMap* map)
    {
        return MaxUshortCount((PointerRotator*) ((int) map + 8));
    }

    internal static void DeallocateUshortRange(ColorMap* map, ushort* _First, ushort* _Last)
    {
        DestroyUshortRange(_First, _Last, (PointerRotator*) ((int) map + 8));
    }

    /// <summary>
    /// The whole block is released with delete; the count is taken for signature compatibility and
    /// not used.
    /// </summary>
    internal static void FreeUshortBlock(PointerRotator* allocator, ushort* _Ptr, uint count)
    {
        delete((void*) _Ptr);
    }

    internal static ushort* AllocateUshortBlock(PointerRotator* allocator, uint _Count)
    {
        return AllocateUshorts(_Count, 0);
    }

    internal static uint GetIntCapacity(std.SlotVector* vector)
    {
        return MaxIntCount((PointerReverser*) ((int) vector + 8));
    }

    internal static void DeallocateIntRange(std.SlotVector* vector, AtlSlot* _First, AtlSlot* _Last)
    {
        DestroyIntRange(_First, _Last, (PointerReverser*) ((int) vector + 8));
    }

    internal static void FreeIntBlock(PointerReverser* allocator, AtlSlot* _Ptr, uint count)
    {
        delete((void*) _Ptr);
    }

    internal static AtlSlot* AllocateIntBlock(PointerReverser* allocator, uint _Count)
    {
        return AllocateSlots(_Count, 0);
    }

    internal static uint MaxUshortCount(PointerRotator* allocator)
    {
        // 2147483647 ushorts is the largest count whose byte size (count * 2) still fits in an
        // unsigned 32-bit value; since the constant is non-zero, the fallback to 1 is never taken.
        uint count = 2147483647;
        return 0 < count ? count : 1;
    }

    internal static uint MaxIntCount(PointerReverser* allocator)
    {
        // 1073741823 slots times 4 bytes is 4294967292, the largest multiple of 4 below 2^32, so
        // the byte size stays within 32 bits.
        uint count = 1073741823;
        return 0 < count ? count : 1;
    }

    internal static AllocatorRebind* IdentityBaseUshort(AllocatorRebind* rebind, PointerRotator* allocator)
    {
        return rebind;
    }

    internal static AllocatorRebind* IdentityBaseInt(AllocatorRebind* rebind, PointerReverser* allocator)
    {
        return rebind;
    }

    /// <summary>
    /// Number of live elements: (last - first) &gt;&gt; 1, so 6 bytes of data give 3 ushorts.
    /// </summary>
    internal static uint UshortElementCount(ColorMap* map)
    {
        return (uint) (*(int*) ((int) map + 16) - *(int*) ((int) map + 12) >> 1);
    }

    internal static uint IntElementCount(std.SlotVector* vector)
    {
        return (uint) (*(int*) ((int) vector + 16) - *(int*) ((int) vector + 12) >> 2);
    }

    /// <summary>
    /// Derived from the end-of-storage pointer at offset 20, so this gives the reserved room rather
    /// than the live count; a null first pointer yields 0 without reading the other fields.
    /// </summary>
    internal static uint UshortSize(ColorMap* map)
    {
        int size;
        if (*(int*) ((int) map + 12) == 0)
        {
            size = 0;
        }
        else
        {
            // With first 0x2000 and end 0x2014 the result is 0x14 >> 1 = 10.
            size = *(int*) ((int) map + 20) - *(int*) ((int) map + 12) >> 1;
        }

        return (uint) size;
    }

    /// <summary>
    /// A begin iterator wraps the first pointer and records the vector as its container, which the
    /// checked comparisons and moves later require.
    /// </summary>
    internal static std.UshortVectorIterator* BeginUshortIterator(ColorMap* map, std.UshortVectorIterator* iterator)
    {
        InitUshortIterator(iterator, (ushort*) *(int*) ((int) map + 12), (std._Container_base_aux*) map);
        return iterator;
    }

    /// <summary>
    /// An end iterator wraps the last pointer (offset 16), one past the final live element.
    /// </summary>
    internal static std.UshortVectorIterator* EndUshortIterator(ColorMap* map, std.UshortVectorIterator* iterator)
    {
        InitUshortIterator(iterator, (ushort*) *(int*) ((int) map + 16), (std._Container_base_aux*) map);
        return iterator;
    }

    /// <summary>
    /// Fills _Count uninitialized ushorts with *_Val and returns the position just past them; for
    /// _Ptr 0x2000 and _Count 3 it returns 0x2006.
    /// </summary>
    internal static ushort* UninitializedFillUshort(ColorMap* map, ushort* _Ptr, uint _Count, ushort* _Val)
    {
        FillUshortsUninitialized(_Ptr, _Count, _Val, (PointerRotator*) ((int) map + 8));
        return (ushort*) ((int) _Ptr + (int) (_Count * 2));
    }

    /// <summary>
    /// Like UshortSize, it reads the end-of-storage pointer, so it reports reserved slots; 0x3014 -
    /// 0x3000 = 20 bytes gives 5.
    /// </summary>
    internal static uint IntSize(std.SlotVector* vector)
    {
        int size;
        if (*(int*) ((int) vector + 12) == 0)
        {
            size = 0;
        }
        else
        {
            size = *(int*) ((int) vector + 20) - *(int*) ((int) vector + 12) >> 2;
        }

        return (uint) size;
    }

    internal static StringIteratorBase* BeginIntIterator(std.SlotVector* vector, StringIteratorBase* iterator)
    {
        InitIntIterator(iterator, (AtlSlot*) *(int*) ((int) vector + 12), (std._Container_base_aux*) vector);
        return iterator;
    }

    internal static StringIteratorBase* EndIntIterator(std.SlotVector* vector, StringIteratorBase* iterator)
    {
        InitIntIterator(iterator, (AtlSlot*) *(int*) ((int) vector + 16), (std._Container_base_aux*) vector);
        return iterator;
    }

    /// <summary>
    /// Returns _Ptr + _Count * 4, the first slot after the filled ones.
    /// </summary>
    internal static AtlSlot* UninitializedFillInt(std.SlotVector* vector, AtlSlot* _Ptr, uint _Count, AtlSlot* _Val)
    {
        FillSlotsUninitialized(_Ptr, _Count, _Val, (PointerReverser*) ((int) vector + 8));
        return (AtlSlot*) ((int) _Ptr + (int) (_Count * 4));
    }

    internal static std.UshortVectorIterator* InitUshortIterator(std.UshortVectorIterator* iterator, ushort* _Ptr,
        std._Container_base_aux* _Pvector)
    {
        SetUshortIterator((ColorPointerIterator*) iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Both iterators must belong to the same container, or the invalid-parameter handler is
    /// called; the result counts elements, so pointers 0x2008 and 0x2002 give 6 &gt;&gt; 1 = 3.
    /// </summary>
    internal static int DiffUshortIterators(ColorPointerIterator* iterator, ColorPointerIterator* _Right)
    {
        if (!HasIteratorContainer((std._Iterator_base_aux*) iterator) ||
            !SameIteratorContainer((std._Iterator_base_aux*) iterator, (std._Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }

        // The raw element pointer lives at offset 4 of every iterator in this set; offset 0 holds
        // the container link.
        return *(int*) ((int) iterator + 4) - *(int*) ((int) _Right + 4) >> 1;
    }

    internal static bool UshortIteratorsNotEqual(ColorPointerIterator* iterator, ColorPointerIterator* _Right)
    {
        return !UshortIteratorsEqual(iterator, _Right);
    }

    internal static StringIteratorBase* InitIntIterator(StringIteratorBase* iterator, AtlSlot* _Ptr,
        std._Container_base_aux* _Pvector)
    {
        SetIntIterator((PointerIterator*) iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Same check as DiffUshortIterators with 4-byte elements: 0x3010 - 0x3004 = 12 bytes gives 3.
    /// </summary>
    internal static int DiffIntIterators(PointerIterator* iterator, PointerIterator* _Right)
    {
        if (!HasIteratorContainer((std._Iterator_base_aux*) iterator) ||
            !SameIteratorContainer((std._Iterator_base_aux*) iterator, (std._Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }

        return *(int*) ((int) iterator + 4) - *(int*) ((int) _Right + 4) >> 2;
    }

    internal static bool IntIteratorsNotEqual(PointerIterator* iterator, PointerIterator* _Right)
    {
        return !IntIteratorsEqual(iterator, _Right);
    }

    internal static std.UshortVectorIterator* OffsetUshortIterator(std.UshortVectorIterator* iterator, int _Off)
    {
        AdvanceUshortPointer((ColorPointerIterator*) iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Resets the iterator base, then accepts _Ptr only within [first, last] of the container,
    /// including the end position; a null container or a pointer outside that range goes to the
    /// invalid-parameter handler.
    /// </summary>
    internal static ColorPointerIterator* SetUshortIterator(ColorPointerIterator* iterator, ushort* _Ptr,
        std._Container_base_aux* _Pvector)
    {
        ValidateUshortIterator((ShortStorage*) iterator);
        if (_Pvector == null || (uint) *(int*) ((int) _Pvector + 12) > (uint) _Ptr ||
            !((uint) _Ptr <= (uint) *(int*) ((int) _Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        // The container link is set before the pointer is stored, so later equality and distance
        // checks can compare containers.
        SetIteratorContainer((std._Iterator_base_aux*) iterator, _Pvector);
        *(int*) ((int) iterator + 4) = (int) _Ptr;
        return iterator;
    }

    /// <summary>
    /// Equality is defined only for iterators of one container; otherwise the invalid-parameter
    /// handler runs before the pointers are compared.
    /// </summary>
    internal static bool UshortIteratorsEqual(ColorPointerIterator* iterator, ColorPointerIterator* _Right)
    {
        if (!HasIteratorContainer((std._Iterator_base_aux*) iterator) ||
            !SameIteratorContainer((std._Iterator_base_aux*) iterator, (std._Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }

        return *(int*) ((int) iterator + 4) == *(int*) ((int) _Right + 4);
    }

    internal static StringIteratorBase* OffsetIntIterator(StringIteratorBase* iterator, int _Off)
    {
        AdvanceIntPointer((PointerIterator*) iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Same bounds rule as SetUshortIterator for the slot vector: first (offset 12) &lt;= _Ptr
    /// &lt;= last (offset 16).
    /// </summary>
    internal static PointerIterator* SetIntIterator(PointerIterator* iterator, AtlSlot* _Ptr,
        std._Container_base_aux* _Pvector)
    {
        ValidateIntIterator((std.SlotCheckedIterator*) iterator);
        if (_Pvector == null || (uint) *(int*) ((int) _Pvector + 12) > (uint) _Ptr ||
            !((uint) _Ptr <= (uint) *(int*) ((int) _Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        SetIteratorContainer((std._Iterator_base_aux*) iterator, _Pvector);
        *(int*) ((int) iterator + 4) = (int) _Ptr;
        return iterator;
    }

    internal static bool IntIteratorsEqual(PointerIterator* iterator, PointerIterator* _Right)
    {
        if (!HasIteratorContainer((std._Iterator_base_aux*) iterator) ||
            !SameIteratorContainer((std._Iterator_base_aux*) iterator, (std._Iterator_base_aux*) _Right))
        {
            _invalid_parameter_noinfo();
        }

        return *(int*) ((int) iterator + 4) == *(int*) ((int) _Right + 4);
    }

    internal static ShortStorage* ValidateUshortIterator(ShortStorage* storage)
    {
        ValidateUshortBase((std.UshortIteratorCore*) storage);
        return storage;
    }

    internal static std.SlotCheckedIterator* ValidateIntIterator(std.SlotCheckedIterator* iterator)
    {
        ValidateIntBase((std.SlotIteratorCore*) iterator);
        return iterator;
    }

    /// <summary>
    /// Both iterator kinds share one validation step: initializing the common iterator base.
    /// </summary>
    internal static std.UshortIteratorCore* ValidateUshortBase(std.UshortIteratorCore* core)
    {
        InitIteratorBase((std._Iterator_base_aux*) core);
        return core;
    }

    internal static std.SlotIteratorCore* ValidateIntBase(std.SlotIteratorCore* core)
    {
        InitIteratorBase((std._Iterator_base_aux*) core);
        return core;
    }

    /// <summary>
    /// Moves a ushort iterator by _Off elements, each 2 bytes, and allows only targets within
    /// [first, last] of its container.
    /// </summary>
    internal static ColorPointerIterator* AdvanceUshortPointer(ColorPointerIterator* iterator, int _Off)
    {
        if (!HasIteratorContainer((std._Iterator_base_aux*) iterator))
        {
            _invalid_parameter_noinfo();
        }

        // With first 0x2000 and last 0x2008, a pointer at 0x2002 may move by 3 to 0x2008 (end),
        // but moving by 4 reaches 0x200A > last and is rejected; negative offsets are checked
        // against first in the same way.
        if ((uint) (*(int*) ((int) iterator + 4) + _Off * 2) >
            (uint) *(int*) ((int) GetIteratorContainer((std._Iterator_base_aux*) iterator) + 16) ||
            (uint) (*(int*) ((int) iterator + 4) + _Off * 2) <
            (uint) *(int*) ((int) GetIteratorContainer((std._Iterator_base_aux*) iterator) + 12))
        {
            _invalid_parameter_noinfo();
        }

        *(int*) ((int) iterator + 4) = *(int*) ((int) iterator + 4) + _Off * 2;
        return iterator;
    }

    /// <summary>
    /// Same bounds check as AdvanceUshortPointer with 4-byte steps, so an offset of 2 moves the
    /// pointer by 8 bytes.
    /// </summary>
    internal static PointerIterator* AdvanceIntPointer(PointerIterator* iterator, int _Off)
    {
        if (!HasIteratorContainer((std._Iterator_base_aux*) iterator))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint) (*(int*) ((int) iterator + 4) + _Off * 4) >
            (uint) *(int*) ((int) GetIteratorContainer((std._Iterator_base_aux*) iterator) + 16) ||
            (uint) (*(int*) ((int) iterator + 4) + _Off * 4) <
            (uint) *(int*) ((int) GetIteratorContainer((std._Iterator_base_aux*) iterator) + 12))
        {
            _invalid_parameter_noinfo();
        }

        *(int*) ((int) iterator + 4) = *(int*) ((int) iterator + 4) + _Off * 4;
        return iterator;
    }

    internal static std._Scalar_ptr_iterator_tag GetScalarUshortTag(ushort** first, ushort** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// ushort elements need no teardown, so the scalar-tag version does nothing.
    /// </summary>
    internal static void DestroyUshortRange(ushort* _First, ushort* _Last, PointerRotator* _Al,
        std._Scalar_ptr_iterator_tag tag = default)
    {
    }

    /// <summary>
    /// Slots are routed to the non-scalar path, so DestroyIntRange destroys them one by one instead
    /// of skipping them.
    /// </summary>
    internal static std._Nonscalar_ptr_iterator_tag GetNonscalarAddrTag(AtlSlot** first, AtlSlot** last)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Walks [_First, _Last) in 4-byte steps and destroys each slot in place without freeing
    /// memory; an empty range does nothing.
    /// </summary>
    internal static void DestroyIntRange(AtlSlot* _First, AtlSlot* _Last, PointerReverser* _Al,
        std._Nonscalar_ptr_iterator_tag tag)
    {
        while (_First != _Last)
        {
            DestroyIntElement(_Al, _First);
            _First = (AtlSlot*) ((int) _First + 4);
        }
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr through the vector's allocator at offset 8.
    /// </summary>
    internal static ushort* CopyUshortsTo(ColorMap* map, ushort* _First, ushort* _Last, ushort* _Ptr)
    {
        return CopyUshortsUninitialized(_First, _Last, _Ptr, (PointerRotator*) ((int) map + 8));
    }

    internal static AtlSlot* CopyIntsTo(std.SlotVector* vector, AtlSlot* _First, AtlSlot* _Last, AtlSlot* _Ptr)
    {
        return CopySlotsUninitialized(_First, _Last, _Ptr, (PointerReverser*) ((int) vector + 8));
    }

    internal static void DestroyIntElement(PointerReverser* allocator, AtlSlot* _Ptr)
    {
        DestroyIntValue(_Ptr);
    }

    /// <summary>
    /// For plain pointers the "unchanged" tag makes unwrapping one dereference through
    /// DereferenceUshortPointer.
    /// </summary>
    internal static ushort* UnwrapUshortIterator(ushort** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag =
            default(std._Unchanged_checked_iterator_base_type_tag);
        return DereferenceUshortPointer(_It, tag);
    }

    internal static std.random_access_iterator_tag* PassThroughTag(std.random_access_iterator_tag* tag,
        ushort** first, ushort** last)
    {
        return tag;
    }

    /// <summary>
    /// The allocator and tags only pick this overload; the fill is delegated to FillUshortN.
    /// </summary>
    internal static void FillUshortRange(ushort* _First, uint _Count, ushort* _Val, PointerRotator* allocator,
        std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        FillUshortN(_First, _Count, _Val);
    }

    internal static AtlSlot* UnwrapSlotIterator(AtlSlot** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag =
            default(std._Unchanged_checked_iterator_base_type_tag);
        return DereferenceSlotPointer(_It, tag);
    }

    internal static std.random_access_iterator_tag* PassThroughIntTag(std.random_access_iterator_tag* tag,
        AtlSlot** first, AtlSlot** last)
    {
        return tag;
    }

    /// <summary>
    /// Writes *_Val into every element of [_First, _Last); *_Val is read again on each pass.
    /// </summary>
    internal static void FillUshortElements(ushort* _First, ushort* _Last, ushort* _Val)
    {
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    internal static std._Undefined_move_tag UndefinedMoveTagOf(ushort** pointer)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Assigns *_Val to each 4-byte slot through AssignSlot, so any copy logic of the slot runs per
    /// element.
    /// </summary>
    internal static void FillIntRange(AtlSlot* _First, AtlSlot* _Last, AtlSlot* _Val)
    {
        while (_First != _Last)
        {
            AssignSlot(_First, _Val);
            _First = (AtlSlot*) ((int) _First + 4);
        }
    }

    internal static std._Undefined_move_tag UndefinedMoveTag(AtlSlot** pointer)
    {
        return default(std._Undefined_move_tag);
    }

    internal static void DestroyIntValue(AtlSlot* _Ptr)
    {
        FreeIntValue(_Ptr, 0);
    }

    /// <summary>
    /// Flag bit 1 decides whether the slot memory is also deleted; DestroyIntValue passes 0, so
    /// only DestroySlot runs.
    /// </summary>
    internal static void* FreeIntValue(AtlSlot* slot, uint flags)
    {
        DestroySlot(slot);
        if ((flags & 1) != 0)
        {
            delete((void*) slot);
        }

        return (void*) slot;
    }

    internal static void ConstructIntAt(PointerReverser* allocator, AtlSlot* _Ptr, AtlSlot* _Val)
    {
        ConstructSlot(_Ptr, _Val);
    }

    internal static ushort* MoveUshortRangeTo(ushort* _First, ushort* _Last, ushort* _Dest, PointerRotator* _Al,
        std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        return MoveUshortsUninitialized(_First, _Last, _Dest, _Al);
    }

    internal static AtlSlot* MoveIntRangeTo(AtlSlot* _First, AtlSlot* _Last, AtlSlot* _Dest, PointerReverser* _Al,
        std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        return MoveSlotsUninitialized(_First, _Last, _Dest, _Al);
    }

    internal static ushort* DereferenceUshortPointer(ushort** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal static AtlSlot* DereferenceSlotPointer(AtlSlot** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Copies the count elements of [_First, _Last) into the block that ends at _Dest and returns
    /// its start; for 3 elements and _Dest 0x2006 the block starts at 0x2000.
    /// </summary>
    internal static ushort* MoveUshortBackward(ushort* _First, ushort* _Last, ushort* _Dest,
        std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag checkedTag)
    {
        int count = (int) _Last - (int) _First >> 1;
        ushort* start = (ushort*) ((int) _Dest - count * 2);
        if (0 < count)
        {
            // memmove_s handles overlap, so shifting a range toward higher addresses inside one
            // vector keeps its contents intact.
            memmove_s((void*) start, (uint) (count * 2), (void*) _First, (uint) (count * 2));
        }

        return start;
    }

    internal static std.random_access_iterator_tag* PassThroughUshortPointers(std.random_access_iterator_tag* tag,
        ushort** pointer)
    {
        return tag;
    }

    /// <summary>
    /// Assigns from the back, so when the destination overlaps the source at higher addresses each
    /// element is read before it is overwritten; it returns the new start of the destination.
    /// </summary>
    internal static AtlSlot* MoveIntBackward(AtlSlot* _First, AtlSlot* _Last, AtlSlot* _Dest,
        std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag checkedTag)
    {
        while (_First != _Last)
        {
            _Last = (AtlSlot*) ((int) _Last - 4);
            _Dest = (AtlSlot*) ((int) _Dest - 4);
            AssignSlot(_Dest, _Last);
        }

        return _Dest;
    }

    /// <summary>
    /// Forward counterpart of MoveUshortBackward: copies to the block starting at _Dest and returns
    /// its end; 4 elements to 0x2000 return 0x2008.
    /// </summary>
    internal static ushort* MoveUshortRangeForward(ushort* _First, ushort* _Last, ushort* _Dest,
        PointerRotator* allocator, std._Scalar_ptr_iterator_tag pointerTag,
        std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint) ((int) _Last - (int) _First >> 1);
        ushort* end = (ushort*) ((int) _Dest + (int) (count * 2));
        if (0 < count)
        {
            memmove_s((void*) _Dest, count * 2, (void*) _First, count * 2);
        }

        return end;
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive ushorts; a zero count writes nothing.
    /// </summary>
    internal static void FillUshortCount(ushort* _First, uint _Count, ushort* _Val,
        std._Range_checked_iterator_tag checkedTag)
    {
        for (; 0 < _Count; _Count--, _First++)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Hands the event to the default window procedure; the window and point arguments are not
    /// inspected.
    /// </summary>
    internal static void HandleWindowEvent(CWnd* window, CWnd* pWnd, CPoint pos)
    {
        CallDefaultWindowProc(window);
    }

    internal static CWnd* ChildWindowAtPoint(CWnd* window, tagPOINT point)
    {
        // The window handle is read from offset 32 of the CWnd; the child handle found at the
        // point is wrapped back into a CWnd through WindowFromHandle.
        return WindowFromHandle(ChildWindowFromPoint(*(int*) ((int) window + 32), point));
    }

    internal static int GetButtonCheck(CButton* button)
    {
        // Sends message 240 with zero parameters to the button's handle at offset 32 and returns
        // the reply unchanged.
        return SendMessage((WindowHandle*)*(int*) ((int) button + 32), 240, 0, 0);
    }

    /// <summary>
    /// The template ID is narrowed to 16 bits before the overload is called, so IDs above 65535
    /// lose their high bits.
    /// </summary>
    internal static int CreateDialogFromId(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd)
    {
        return CreateDialogFromId(dialog, (ushort) nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// Overwrites the shared static rulerUnit, so the unit read last applies to every ruler.
    /// </summary>
    internal static void LoadStaticUnit()
    {
        rulerUnit = (cui_RulerControl.Unit) ReadStoredUnit();
    }

    /// <summary>
    /// The ruler argument is not read; the unit comes from ReadRulerUnit and replaces the shared
    /// static value.
    /// </summary>
    internal static void LoadUnitFromRuler(cui_RulerControl* ruler)
    {
        rulerUnit = (cui_RulerControl.Unit) ReadRulerUnit();
    }

    /// <summary>
    /// Draws every item of the pane at offset 124 with flag false, then every item of the pane at
    /// offset 144 with flag true; item counts are read again on each loop pass.
    /// </summary>
    internal static void DrawRulers(cui_RulerControl* ruler, CDC* pDC, CRect* rcClient)
    {
        for (int index = 0; index < GetPaneItemCount((RulerPane*) ((int) ruler + 124)); index++)
        {
            DrawRulerItem(ruler, pDC, rcClient, index, false);
        }

        for (int index = 0; index < GetPaneItemCount((RulerPane*) ((int) ruler + 144)); index++)
        {
            DrawRulerItem(ruler, pDC, rcClient, index, true);
        }
    }

    /// <summary>
    /// The device context is released after painting on the same view it was taken from, so each
    /// call pairs one acquire with one release.
    /// </summary>
    internal static void DrawRulersIfShown(cui_RulerControl* ruler, CView* pView, int bShowRulers)
    {
        if (bShowRulers != 0)
        {
            CDC* dc = GetWindowDc((CWnd*) pView);
            PaintRulers(ruler, dc);
            ReleaseWindowDc((CWnd*) pView, dc);
        }
    }

    /// <summary>
    /// Returns the pane at offset 144, which DrawRulers draws with flag true.
    /// </summary>
    internal static RulerPane* GetHorizontalPane(cui_RulerControl* ruler)
    {
        return (RulerPane*) ((int) ruler + 144);
    }

    internal static RulerPane* GetVerticalPane(cui_RulerControl* ruler)
    {
        return (RulerPane*) ((int) ruler + 124);
    }

    /// <summary>
    /// Pairs the pane at offset 144 with the tick pane at offset 104 and flag false;
    /// InitVerticalPane pairs offset 124 with offset 84 and flag true.
    /// </summary>
    internal static void InitHorizontalPane(cui_RulerControl* ruler)
    {
        SetupRulerPane(ruler, (RulerPane*) ((int) ruler + 144), (RulerTickPane*) ((int) ruler + 104), false);
    }

    internal static void InitVerticalPane(cui_RulerControl* ruler)
    {
        SetupRulerPane(ruler, (RulerPane*) ((int) ruler + 124), (RulerTickPane*) ((int) ruler + 84), true);
    }
}
