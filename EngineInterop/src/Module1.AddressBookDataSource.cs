internal partial class Module1 {
    /// <summary>
    /// Copies the 4-byte handles in [_First, _Last) into the block that ends at _Dest, working from
    /// the back. Each source element is read before it can be overwritten when the destination
    /// overlaps the source further right. The return value is the new start of the destination
    /// block. For example, with two handles and _Dest at address 100, the copies land at 96 and 92,
    /// and 92 is returned.
    /// </summary>
    internal static unsafe FaceHandle* CopyBackwardElements(FaceHandle* _First, FaceHandle* _Last, FaceHandle* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck) {
        while ((nint)_First != (nint)_Last) {
            _Last = (FaceHandle*)((nint)_Last - 4);
            _Dest = (FaceHandle*)((nint)_Dest - 4);
            AssignFaceHandle(_Dest, _Last);
        }
        FaceHandle* result = _Dest;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PointsEqual(FloatPoint* self, FloatPoint* refPt) {
        int equal;
        // Compares the x coordinate at offset 0 and the y coordinate at offset 4 exactly, after
        // widening both to double. A NaN coordinate never compares equal, so such a point is
        // unequal even to itself.
        if ((double)(*(float*)self) == (double)(*(float*)refPt) && (double)(*(float*)((nint)self + 4)) == (double)(*(float*)((nint)refPt + 4))) {
            equal = 1;
        } else {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }
    internal static unsafe FloatRect* SetRectToPoint(FloatRect* self, FloatPoint* rPoint) {
        // The rectangle is treated as two points, the first corner at offset 0 and the second at
        // offset 8. Both are shifted by subtracting rPoint, so the rectangle moves while keeping
        // its size.
        SubtractPointInPlace((FloatPoint*)self, rPoint);
        SubtractPointInPlace((FloatPoint*)((nint)self + 8), rPoint);
        FloatRect* result = self;
        return result;
    }
    internal static unsafe FloatRect* SetRectBounds(FloatRect* self, int left, int top, int right, int bottom) {
        // Each integer pair goes through InitFloatPoint into the float corner at offset 0 (left,
        // top) and offset 8 (right, bottom). No ordering between the corners is checked.
        InitFloatPoint((FloatPoint*)self, left, top);
        InitFloatPoint((FloatPoint*)((nint)self + 8), right, bottom);
        return self;
    }
    internal static unsafe void SwapContainerAux(std._Container_base_aux* self, std._Container_base_aux* _Right) {
        // The first word of each object is exchanged first. SwapAuxOwners then receives the values
        // as they stand after that exchange.
        SwapAuxContainers((std._Aux_cont**)self, (std._Aux_cont**)_Right);
        SwapAuxOwners(*(int*)self, *(int*)_Right);
    }
    internal static unsafe EventPlanner.CFamilyList* GetFamilyList() {
        // The four list getters only return static fields that are already set. LoadDataSource
        // calls EnsureDatabase before each getter.
        EventPlanner.CFamilyList* list = familyList;
        return list;
    }
    internal static unsafe EventPlanner.CEventList* GetEventList() {
        EventPlanner.CEventList* list = eventList;
        return list;
    }
    internal static unsafe EventPlanner.CReminderList* GetReminderList() {
        EventPlanner.CReminderList* list = reminderList;
        return list;
    }
    internal static unsafe EventPlanner.CPersonList* GetPersonList() {
        EventPlanner.CPersonList* list = personList;
        return list;
    }
    internal static unsafe DataSourceSizeView* GetFieldNames(umm_DataSource* self) {
        // Returns the field-name list embedded at offset 28 of the data source. TryGetFieldName,
        // AssignDataSourceBase and ClearDataSourceState use the same offset.
        DataSourceSizeView* result = (DataSourceSizeView*)((nint)self + 28);
        return result;
    }
    internal static unsafe ItemList* GetRecordStorage(umm_DataSource* self) {
        // The record list is embedded at offset 4. Each record in it is a 24-byte
        // DataSourceSizeView.
        ItemList* result = (ItemList*)((nint)self + 4);
        return result;
    }
    internal static unsafe AtlSlot* GetAddressField1(EventPlanner.CAddress* self) {
        // The five address getters return slots laid out 4 bytes apart, from offset 4 to offset
        // 20.
        AtlSlot* result = (AtlSlot*)((nint)self + 4);
        return result;
    }
    internal static unsafe AtlSlot* GetAddressField2(EventPlanner.CAddress* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 8);
        return result;
    }
    internal static unsafe AtlSlot* GetAddressField3(EventPlanner.CAddress* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 12);
        return result;
    }
    internal static unsafe AtlSlot* GetAddressField4(EventPlanner.CAddress* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 16);
        return result;
    }
    internal static unsafe AtlSlot* GetAddressField5(EventPlanner.CAddress* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 20);
        return result;
    }
    internal static unsafe AtlSlot* GetPersonField1(EventPlanner.CPerson* self) {
        // The person getters do not follow offset order. Field 3 is at 16, field 4 at 36, field 6
        // at 40 and field 5 at 44.
        AtlSlot* result = (AtlSlot*)((nint)self + 4);
        return result;
    }
    internal static unsafe AtlSlot* GetPersonField2(EventPlanner.CPerson* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 8);
        return result;
    }
    internal static unsafe AtlSlot* GetPersonField3(EventPlanner.CPerson* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 16);
        return result;
    }
    internal static unsafe AtlSlot* GetPersonField4(EventPlanner.CPerson* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 36);
        return result;
    }
    internal static unsafe AtlSlot* GetPersonField5(EventPlanner.CPerson* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 44);
        return result;
    }
    internal static unsafe AtlSlot* GetPersonField6(EventPlanner.CPerson* self) {
        AtlSlot* result = (AtlSlot*)((nint)self + 40);
        return result;
    }
    internal static unsafe ushort GetPersonFlags(EventPlanner.CPerson* self) {
        // Reads a 16-bit value at offset 14, which lies between the slots at 8 and 16.
        ushort result = *(ushort*)((nint)self + 14);
        return result;
    }
    internal static unsafe EventPlanner.CAddress* GetFamilyAddress(EventPlanner.CFamily* self) {
        // The address is embedded inside the family object at offset 12, not reached through a
        // pointer. The CAddress field getters can therefore be used on the returned pointer
        // directly.
        EventPlanner.CAddress* result = (EventPlanner.CAddress*)((nint)self + 12);
        return result;
    }
    internal static unsafe int GetFamilyCount(EventPlanner.CFamily* self) {
        // The result is one less than the count of the map at offset 52. An empty map gives -1 and
        // a map with three entries gives 2.
        int result = GetMapCount((CMapWordToOb*)((nint)self + 52)) - 1;
        return result;
    }
    internal static unsafe add_DataSource* AssignDataSourceAdapter(add_DataSource* self, add_DataSource* rhs) {
        // The self-assignment check skips the base copy when both pointers are the same.
        if ((nint)self != (nint)rhs) {
            AssignDataSourceBase((umm_DataSource*)self, (umm_DataSource*)rhs);
        }
        add_DataSource* result = self;
        return result;
    }
    internal static unsafe void ResetDataSourceAdapter(add_DataSource* self) {
        // The base record and field-name lists are cleared first. Then the flag byte at offset 88
        // is set to zero.
        ClearDataSourceState((umm_DataSource*)self);
        *(sbyte*)((nint)self + 88) = 0;
    }
    internal static unsafe void PrepareSourceTables(add_DataSource* self) {
        // The boolean returned by TryResetState is ignored here.
        EnsureDatabase();
        TryResetState();
    }
    internal static unsafe umm_DataSource.LOAD_RESULT LoadDataSource(add_DataSource* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReloadData) {
        // The result starts as LOAD_ERROR. It stays that way when neither the open check nor the
        // reset succeeds.
        umm_DataSource.LOAD_RESULT loadResult = umm_DataSource.LOAD_RESULT.LOAD_ERROR;
        bool bLoad;
        EnsureDatabase();
        // A plain load only needs the database to be open. A reload goes through TryResetState,
        // and its result decides whether the lists are fetched.
        if (!bReloadData) {
            bLoad = IsDatabaseOpen();
        } else {
            bLoad = TryResetState();
        }
        // The four list pointers are cached as 32-bit values at offsets 52, 56, 60 and 64, in the
        // order person, family, event and reminder.
        if (bLoad) {
            EnsureDatabase();
            *(int*)((nint)self + 52) = (int)GetPersonList();
            EnsureDatabase();
            *(int*)((nint)self + 56) = (int)GetFamilyList();
            EnsureDatabase();
            *(int*)((nint)self + 60) = (int)GetEventList();
            EnsureDatabase();
            *(int*)((nint)self + 64) = (int)GetReminderList();
            // Only the person list decides the outcome. GetMapStartPosition returns null when that
            // map is empty, which gives LOAD_NO_RECORDS even if families or events exist.
            if (GetMapStartPosition((CMapWordToOb*)*(int*)((nint)self + 52)) == null) {
                loadResult = umm_DataSource.LOAD_RESULT.LOAD_NO_RECORDS;
            } else {
                loadResult = umm_DataSource.LOAD_RESULT.LOAD_OK;
            }
        }
        umm_DataSource.LOAD_RESULT result = loadResult;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSourceSupported() {
        // Returns true for every caller and takes no input.
        bool result = true;
        return result;
    }
    internal static unsafe int GetSourceEntryCount(add_DataSource* self) {
        // The entry list is embedded at offset 92. This count and GetSourceEntries both read that
        // same list.
        int result = (int)GetRecordCount((EntryList*)((nint)self + 92));
        return result;
    }
    internal static unsafe EntryList* GetSourceEntries(add_DataSource* self) {
        EntryList* result = (EntryList*)((nint)self + 92);
        return result;
    }
    /// <summary>
    /// Bounds-checked against GetRecordCount, the number of used rows.
    /// </summary>
    internal static unsafe int* GetEntryAt(EntryList* self, uint _Pos) {
        // An index equal to the count fails, so valid indices run from 0 to count minus 1. A
        // failure is reported through _invalid_parameter_noinfo.
        if (_Pos >= GetRecordCount(self)) {
            _invalid_parameter_noinfo();
        }
        // The element address is the buffer start stored at offset 12 plus 4 bytes per index.
        // Index 3 is 12 bytes past the start.
        int* result = (int*)(*(int*)((nint)self + 12) + (int)(_Pos * 4u));
        return result;
    }
    /// <summary>
    /// End of storage at offset 20 minus the
    /// start, divided by 24. A null start gives 0.
    /// </summary>
    internal static unsafe uint GetRecordCapacity(ItemList* self) {
        int capacity;
        // A null start means no buffer was ever allocated. Capacity is reported as 0 in that case
        // instead of subtracting two unset values.
        if (*(int*)((nint)self + FirstOffset) == 0) {
            capacity = 0;
        } else {
            capacity = (*(int*)((nint)self + EndOffset) - *(int*)((nint)self + FirstOffset)) / 24;
        }
        return (uint)capacity;
    }
    internal static unsafe RecordRangeIterator* CreateRecordIteratorEnd(ItemList* self, RecordRangeIterator* iterator) {
        // The end iterator uses the pointer at offset 16, one past the last used record, and the
        // list itself is passed as the owning container.
        InitRecordIterator(iterator, (DataSourceSizeView*)*(int*)((nint)self + 16), (std._Container_base_aux*)self);
        RecordRangeIterator* result = iterator;
        return result;
    }
    internal static unsafe DataSourceSizeView* FillRecordsAt(ItemList* self, DataSourceSizeView* _Ptr, uint _Count, DataSourceSizeView* _Val) {
        FillRecordsUninitialized(_Ptr, _Count, _Val, (PointerSwapper*)((nint)self + 8));
        // Returns the slot just after the filled block. Filling 3 records at address 1000 returns
        // 1072.
        DataSourceSizeView* result = (DataSourceSizeView*)((nint)_Ptr + (int)(_Count * 24u));
        return result;
    }
    internal static unsafe RecordRangeIterator* CreateRecordIteratorBegin(ItemList* self, RecordRangeIterator* iterator) {
        // The begin iterator uses the first-record pointer at offset 12.
        InitRecordIterator(iterator, (DataSourceSizeView*)*(int*)((nint)self + 12), (std._Container_base_aux*)self);
        RecordRangeIterator* result = iterator;
        return result;
    }
    internal static unsafe RecordRangeIterator* InitRecordIterator(RecordRangeIterator* self, DataSourceSizeView* _Ptr, std._Container_base_aux* _Pvector) {
        InitRecordCursor((RecordCursor*)self, _Ptr, _Pvector);
        return self;
    }
    internal static unsafe int CursorDistance(RecordCursor* self, RecordCursor* _Right) {
        // Both cursors must be attached to a container, and it must be the same one. Otherwise the
        // difference of their addresses has no meaning.
        if (!IteratorHasContainer((std._Iterator_base_aux*)self) || !IteratorsShareContainer((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        // The byte difference is divided by the 24-byte record size. Cursors 72 bytes apart give
        // 3, and swapping the arguments gives -3.
        int result = (*(int*)((nint)self + 4) - *(int*)((nint)_Right + 4)) / 24;
        return result;
    }
    internal static unsafe RecordRangeIterator* AdvanceRecordIterator(RecordRangeIterator* self, int _Off) {
        // Bounds checking is done by AdvanceCursorChecked. This wrapper only keeps the iterator
        // type.
        AdvanceCursorChecked((RecordCursor*)self, _Off);
        RecordRangeIterator* result = self;
        return result;
    }
    internal static unsafe RecordCursor* InitRecordCursor(RecordCursor* self, DataSourceSizeView* _Ptr, std._Container_base_aux* _Pvector) {
        // The base is reset before validation, so the cursor starts out detached even when the
        // checks below fail.
        ResetCursorBase((CursorBase*)self);
        // _Ptr must lie between the container's begin (offset 12) and its end (offset 16).
        // Equality with the end is accepted so that end cursors can be built. A null container is
        // rejected.
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16)))) {
            _invalid_parameter_noinfo();
        }
        // The cursor is registered with the container before its raw position is stored at offset
        // 4. All cursor reads later take the position from offset 4.
        AttachIterator((std._Iterator_base_aux*)self, _Pvector);
        *(int*)((nint)self + 4) = (int)_Ptr;
        return self;
    }
    internal static unsafe CursorBase* ResetCursorBase(CursorBase* self) {
        ResetCursorChain((CursorChain*)self);
        return self;
    }
    internal static unsafe CursorChain* ResetCursorChain(CursorChain* self) {
        // ResetCursorBase and ResetCursorChain add nothing beyond this base initialisation. They
        // exist to return the derived pointer types.
        InitIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }
    internal static unsafe StringIterator* GetRecordBeginText(DataSourceSizeView* self, StringIterator* iterator) {
        // Builds a text iterator from the first-string pointer at offset 12. GetRecordEndText uses
        // offset 16, so the pair covers every string in the record.
        InitStringIterator(iterator, *(int*)((nint)self + 12), (std._Container_base_aux*)self);
        StringIterator* result = iterator;
        return result;
    }
    internal static unsafe StringIterator* GetRecordEndText(DataSourceSizeView* self, StringIterator* iterator) {
        InitStringIterator(iterator, *(int*)((nint)self + 16), (std._Container_base_aux*)self);
        StringIterator* result = iterator;
        return result;
    }
    internal static unsafe RecordCursor* AdvanceCursorChecked(RecordCursor* self, int _Off) {
        // Moving a cursor that has no container is reported before any arithmetic is done.
        if (!IteratorHasContainer((std._Iterator_base_aux*)self)) {
            _invalid_parameter_noinfo();
        }
        // The target is position + _Off × 24, checked as unsigned values against the container's
        // begin and end. With the cursor at begin and _Off = 2, the target is begin + 48, which
        // must not be past end. A negative offset that lands before begin is rejected.
        if ((uint)(*(int*)((nint)self + 4) + _Off * 24) > (uint)(*(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 16)) || (uint)(*(int*)((nint)self + 4) + _Off * 24) < (uint)(*(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 12))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + _Off * 24;
        RecordCursor* result = self;
        return result;
    }
    internal static unsafe void SwapAuxContainers(std._Aux_cont** _Left, std._Aux_cont** _Right) {
        // Swapping a slot with itself is skipped. The exchange goes through a temporary 32-bit
        // value.
        if ((nint)_Left != (nint)_Right) {
            std._Aux_cont* temp = (std._Aux_cont*)*(int*)_Left;
            *(int*)_Left = *(int*)_Right;
            *(int*)_Right = (int)temp;
        }
    }
    internal static unsafe DataSourceSizeView* MoveRecordRange(ItemList* self, DataSourceSizeView* _First, DataSourceSizeView* _Last, DataSourceSizeView* _Ptr) {
        // The list's allocator at offset 8 is passed along. The destination is raw memory that
        // gets constructed, not assigned.
        DataSourceSizeView* result = MoveRecordsUninitialized(_First, _Last, _Ptr, (PointerSwapper*)((nint)self + 8));
        return result;
    }
    internal static unsafe NodePtrAllocator* NoOpAllocatorCopy(NodePtrAllocator* self, ListSizeInfo* other) {
        // Ignores the other allocator and returns self unchanged, so nothing is copied.
        return self;
    }
    internal static unsafe typ_String* CopyTextRange(DataSourceSizeView* self, StringIterator _First, StringIterator _Last, typ_String* _Ptr) {
        // Strings are copy-constructed into raw memory at _Ptr using the allocator at offset 8 of
        // the record. The return value is the end of the constructed block.
        typ_String* result = CopyTextIterRange(_First, _Last, _Ptr, (ListSizeInfo*)((nint)self + 8));
        return result;
    }
    internal static unsafe ListNodeAllocator* NoOpRangeCopy(ListNodeAllocator* self, ListSizeInfo* other) {
        return self;
    }
    internal static unsafe ListIterator* ConstructListIterator(ListIterator* self, ListIterator2* _It) {
        ListIterator* result;
        std._Different_checked_iterator_base_type_tag tag;
        // The tag is used only to select the overload. ConstructListIteratorChecked does the copy
        // from _It.
        ConstructListIteratorChecked(self, _It, tag);
        result = self;
        return result;
    }
    internal static unsafe void AssignListIterator(ListIterator2* _Dest, ListIterator* _Src) {
        // The source iterator is passed by value to the assignment helper.
        AssignListIteratorValue(_Dest, *_Src);
    }
    internal static unsafe DataSourceSizeView* UncheckedRecordBase(DataSourceSizeView** _It) {
        DataSourceSizeView* result;
        std._Unchanged_checked_iterator_base_type_tag tag;
        result = UncheckedRecordBaseTagged(_It, tag);
        return result;
    }
    internal static unsafe void FillRecordRange(DataSourceSizeView* _First, DataSourceSizeView* _Last, DataSourceSizeView* _Val) {
        // Every record in [_First, _Last) receives its own full copy of _Val through
        // AssignRecords, stepping by 24 bytes. An empty range changes nothing.
        while ((nint)_First != (nint)_Last) {
            AssignRecords(_First, _Val);
            _First = (DataSourceSizeView*)((nint)_First + 24);
        }
    }
    internal static unsafe std.random_access_iterator_tag* PassThroughRandomTag(std.random_access_iterator_tag* self, DataSourceSizeView** first, DataSourceSizeView** last) {
        // Returns self and does not read either pointer. Only the type of the result matters to
        // callers.
        std.random_access_iterator_tag* result = self;
        return result;
    }
    internal static unsafe std._Swap_move_tag DefaultSwapTag(DataSourceSizeView** iterator) {
        std._Swap_move_tag result, tag;
        // The returned tag only drives overload selection. Its contents are never read.
        result = tag;
        return result;
    }
    internal static unsafe void ConstructRecordAt(PointerSwapper* self, DataSourceSizeView* _Ptr, DataSourceSizeView* _Val) {
        // The allocator argument is not used. Construction always copies _Val.
        CopyConstructRecord(_Ptr, _Val);
    }
    internal static unsafe DataSourceSizeView* AssignRecords(DataSourceSizeView* self, DataSourceSizeView* _Right) {
        typ_String* middle;
        DataSourceSizeView* result;
        // Assigning a record to itself does nothing. This also protects the copy steps below from
        // reading a buffer while it is being freed.
        if ((nint)self != (nint)_Right) {
            // Strings are 28 bytes each. Offsets 12, 16 and 20 hold the buffer start, the end of
            // the used strings and the end of the allocation.
            if (GetItemCount(_Right) == 0u) {
                ClearItems(self);
            } else if (GetItemCount(_Right) <= GetItemCount(self)) {
                // In this case the source fits in the strings already built. They are overwritten
                // in place, and any strings left past the new end are freed. The end pointer
                // becomes start + count × 28, so 2 strings give start + 56.
                typ_String* newLast = CopyTextBlock(*(int*)((nint)_Right + 12), *(int*)((nint)_Right + 16), *(int*)((nint)self + 12));
                FreeItemRange(self, newLast, (typ_String*)*(int*)((nint)self + 16));
                *(int*)((nint)self + 16) = *(int*)((nint)self + 12) + (int)GetItemCount(_Right) * 28;
            } else if (GetItemCount(_Right) <= GetEntryCount(self)) {
                // Here the source is larger than the current contents but fits the bound returned
                // by GetEntryCount. For example, with 2 existing strings and 3 in the source,
                // middle is the source start + 56. The first two strings are assigned over the old
                // ones, and the third is constructed into the free space after the old end.
                middle = (typ_String*)(*(int*)((nint)_Right + 12) + (int)(GetItemCount(self) * 28u));
                CopyTextBlock(*(int*)((nint)_Right + 12), middle, *(int*)((nint)self + 12));
                *(int*)((nint)self + 16) = (int)CopyTextCellsAlloc(self, middle, (typ_String*)*(int*)((nint)_Right + 16), (typ_String*)*(int*)((nint)self + 16));
            } else {
                // Otherwise the old strings are freed along with their whole buffer. The buffer
                // size in strings is (offset 20 − start) / 28. A null start means there is nothing
                // to free.
                if (*(int*)((nint)self + 12) != 0) {
                    FreeItemRange(self, (typ_String*)*(int*)((nint)self + 12), (typ_String*)*(int*)((nint)self + 16));
                    FreeStrings((ListSizeInfo*)((nint)self + 8), (typ_String*)*(int*)((nint)self + 12), (uint)((*(int*)((nint)self + 20) - *(int*)((nint)self + 12)) / 28));
                }
                // The new buffer must be reserved before copying. If ReserveItems fails, the end
                // pointer is not updated.
                if (ReserveItems(self, GetItemCount(_Right))) {
                    *(int*)((nint)self + 16) = (int)CopyTextCellsAlloc(self, (typ_String*)*(int*)((nint)_Right + 12), (typ_String*)*(int*)((nint)_Right + 16), (typ_String*)*(int*)((nint)self + 12));
                }
            }
        }
        result = self;
        return result;
    }
    internal static unsafe typ_String* GetListIterValue(ListIterator* self) {
        // Returns the string stored in the node that the iterator currently points to, through
        // GetNodeStringPtr.
        typ_String* result = DereferenceListNode((ListNodeIterator*)self);
        return result;
    }
    internal static unsafe ListIterator* IncrementListIterator(ListIterator* self) {
        // The increment follows the node link in place and returns the same iterator for chaining.
        AdvanceListNode((ListNodeIterator*)self);
        ListIterator* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListNodeNotEqual(ListNodeIterator* self, ListNodeIterator* _Right) {
        int notEqual;
        // The result is simply the negation of ListNodeEqual.
        if (!ListNodeEqual(self, _Right)) {
            notEqual = 1;
        } else {
            notEqual = 0;
        }
        bool result = notEqual != 0;
        return result;
    }
    internal static unsafe typ_String* DereferenceListNode(ListNodeIterator* self) {
        // The current node pointer is kept at offset 4 of the iterator.
        typ_String* result = GetNodeStringPtr((std.ListNodeHolder._Node*)*(int*)((nint)self + 4));
        return result;
    }
    internal static unsafe ListNodeIterator* AdvanceListNode(ListNodeIterator* self) {
        *(int*)((nint)self + 4) = *(int*)NodeLinkPtr((std.ListNodeHolder._Node*)*(int*)((nint)self + 4));
        ListNodeIterator* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListNodeEqual(ListNodeIterator* self, ListNodeIterator* _Right) {
        int equal;
        // Only node pointers are compared. Two iterators on different lists are never checked
        // against each other here.
        if (*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) {
            equal = 1;
        } else {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }
    internal static unsafe ListIterator* ConstructListIteratorChecked(ListIterator* self, ListIterator2* _It, std._Different_checked_iterator_base_type_tag tag) {
        // Note the argument order: _It is the source and self is the destination.
        CopyListIterator(_It, self);
        ListIterator* result = self;
        return result;
    }
    internal static unsafe typ_String* CopyTextCells(typ_String* _First, typ_String* _Last, typ_String* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck) {
        // Copies strings forward with a 28-byte stride and returns the destination end. Copying
        // forward means an overlapping destination must not start inside the source to its right.
        while ((nint)_First != (nint)_Last) {
            AssignText(_Dest, _First);
            _Dest = (typ_String*)((nint)_Dest + 28);
            _First = (typ_String*)((nint)_First + 28);
        }
        typ_String* result = _Dest;
        return result;
    }
    internal static unsafe DataSourceSizeView* UncheckedRecordBaseTagged(DataSourceSizeView** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
        // Reads the stored record pointer without any checking.
        DataSourceSizeView* result = (DataSourceSizeView*)*(int*)_It;
        return result;
    }
    internal static unsafe DataSourceSizeView* MoveRecordsBackward(DataSourceSizeView* _First, DataSourceSizeView* _Last, DataSourceSizeView* _Dest, std.forward_iterator_tag iteratorCategory, std._Swap_move_tag moveCategory, std._Range_checked_iterator_tag rangeCheck) {
        // Works from the back like CopyBackwardElements, but swaps 24-byte records instead of
        // copying them. The old destination contents end up in the source slots.
        while ((nint)_First != (nint)_Last) {
            _Last = (DataSourceSizeView*)((nint)_Last - 24);
            _Dest = (DataSourceSizeView*)((nint)_Dest - 24);
            SwapRecordValues(_Dest, _Last);
        }
        DataSourceSizeView* result = _Dest;
        return result;
    }
    internal static unsafe typ_String* GetTextCursorValue(StringIterator* _It) {
        typ_String* result;
        std._Different_checked_iterator_base_type_tag tag;
        // The tag picks the checked overload, which reads the raw pointer.
        result = GetTextCursorValueChecked(_It, tag);
        return result;
    }
    internal static unsafe std._Nonscalar_ptr_iterator_tag PassThroughNonscalarTag(StringIterator* iterator, typ_String** pointer) {
        std._Nonscalar_ptr_iterator_tag result, tag;
        // Only the tag type is used by callers. The value returned is never read.
        result = tag;
        return result;
    }
    internal static unsafe typ_String* CopyTextCellsAlloc(DataSourceSizeView* self, typ_String* _First, typ_String* _Last, typ_String* _Ptr) {
        // The allocator at offset 8 of the record does the construction. AssignRecords uses this
        // for strings that land past the old end.
        typ_String* result = CopyTextUninitialized(_First, _Last, _Ptr, (ListSizeInfo*)((nint)self + 8));
        return result;
    }
    internal static unsafe ListIterator* ConstructListIteratorNode(ListIterator* self, std.ListNodeHolder._Node* _Pnode, ListContainer* _Plist) {
        // The node iterator is set up by InitListNodeIterator. This overload only keeps the
        // ListIterator type.
        InitListNodeIterator((ListNodeIterator*)self, _Pnode, _Plist);
        return self;
    }
    internal static unsafe ListNodeIterator* InitListNodeIterator(ListNodeIterator* self, std.ListNodeHolder._Node* _Pnode, ListContainer* _Plist) {
        // The state is reset first. The node is then stored at offset 4, and finally the iterator
        // is attached to _Plist.
        ResetListIterState((ListIterState*)self);
        *(int*)((nint)self + 4) = (int)_Pnode;
        AttachIterator((std._Iterator_base_aux*)self, (std._Container_base_aux*)_Plist);
        return self;
    }
    internal static unsafe void SwapRecordValues(DataSourceSizeView* _Left, DataSourceSizeView* _Right) {
        // Records are exchanged by swapping their storage through SwapItemStorage, not by copying
        // their strings.
        SwapRecordsRaw(_Left, _Right);
    }
    internal static unsafe typ_String* GetTextCursorValueChecked(StringIterator* _It, std._Different_checked_iterator_base_type_tag tag) {
        typ_String* result = GetTextCursorRawValue(_It);
        return result;
    }
    internal static unsafe typ_String* GetTextCursorRawValue(StringIterator* self) {
        // The current string pointer is held at offset 4 of the iterator.
        typ_String* result = (typ_String*)*(int*)((nint)self + 4);
        return result;
    }
    internal static unsafe void SwapRecordsRaw(DataSourceSizeView* _Left, DataSourceSizeView* _Right) {
        SwapItemStorage(_Left, _Right);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualAllocator(ListSizeInfo* self, ListSizeInfo* other) {
        // Reports every allocator pair as equal and does not look at either one.
        bool result = true;
        return result;
    }
    internal static unsafe void SwapTextPointers(typ_String** _Left, typ_String** _Right) {
        // Swapping a pointer with itself is skipped.
        if ((nint)_Left != (nint)_Right) {
            typ_String* temp = (typ_String*)*(int*)_Left;
            *(int*)_Left = *(int*)_Right;
            *(int*)_Right = (int)temp;
        }
    }
    internal static unsafe __POSITION* GetMapStartPosition(CMapWordToOb* self) {
        int position;
        // The map count is at offset 12. An empty map gives a null position.
        if (*(int*)((nint)self + 12) == 0) {
            position = 0;
        } else {
            // A non-empty map gives an all-bits-set position. That value is only a non-null
            // marker, and LoadDataSource only tests it for null.
            position = -1;
        }
        __POSITION* result = (__POSITION*)position;
        return result;
    }
    internal static unsafe int GetMapCount(CMapWordToOb* self) {
        int result = *(int*)((nint)self + 12);
        return result;
    }
    internal static unsafe CDataBase* GetDataBaseInstance(CDataBase* self) {
        // The pointer returned by Instance() is discarded, and self is returned unchanged.
        sidle.Singleton.Instance();
        return self;
    }
    internal static unsafe void ReleaseDataBaseInstance(CDataBase* self) {
        sidle.Singleton.DeleteIntance();
    }
    internal static unsafe umm_AddressBookDataSource* AssignAddressBookSource(umm_AddressBookDataSource* self, umm_AddressBookDataSource* rhs) {
        // The shared base part (records at +4, field names at +28) is copied first. Then the
        // record at +52 and the int list at +76 are copied, all under one self-assignment check.
        if ((nint)self != (nint)rhs) {
            AssignDataSourceBase((umm_DataSource*)self, (umm_DataSource*)rhs);
            AssignRecords((DataSourceSizeView*)((nint)self + 52), (DataSourceSizeView*)((nint)rhs + 52));
            AssignIntList((IntList*)((nint)self + 76), (IntList*)((nint)rhs + 76));
        }
        umm_AddressBookDataSource* result = self;
        return result;
    }
    internal static unsafe IntList* AssignIntList(IntList* self, IntList* _Right) {
        int* middle;
        IntList* result;
        if ((nint)self != (nint)_Right) {
            // Ints are 4 bytes each. The same begin, end and capacity offsets (12, 16, 20) are
            // used as in AssignRecords.
            if (GetIntCount(_Right) == 0u) {
                ClearInts(self);
            } else if (GetIntCount(_Right) <= GetIntCount(self)) {
                // The source fits in the existing ints. They are overwritten, the tail is
                // released, and the end becomes start + count × 4.
                int* newLast = CopyInts(*(int*)((nint)_Right + 12), *(int*)((nint)_Right + 16), *(int*)((nint)self + 12));
                FreeIntRange(self, newLast, (int*)*(int*)((nint)self + 16));
                *(int*)((nint)self + 16) = *(int*)((nint)self + 12) + (int)GetIntCount(_Right) * 4;
            } else if (GetIntCount(_Right) <= GetIntCapacity(self)) {
                // The source fits within capacity. The first self-count ints are copied over the
                // old ones, and the rest are built after the old end. With 2 existing ints, middle
                // is the source start + 8.
                middle = (int*)(*(int*)((nint)_Right + 12) + (int)(GetIntCount(self) * 4u));
                CopyInts(*(int*)((nint)_Right + 12), middle, *(int*)((nint)self + 12));
                *(int*)((nint)self + 16) = (int)AssignIntRange(self, middle, (int*)*(int*)((nint)_Right + 16), (int*)*(int*)((nint)self + 16));
            } else {
                // Reallocation path. The buffer size in ints is the byte span from start to the
                // capacity end shifted right by 2, so 40 bytes means 10 ints.
                if (*(int*)((nint)self + 12) != 0) {
                    FreeIntRange(self, (int*)*(int*)((nint)self + 12), (int*)*(int*)((nint)self + 16));
                    FreeIntStorage((PointerAdvancer*)((nint)self + 8), (int*)*(int*)((nint)self + 12), (uint)(*(int*)((nint)self + 20) - *(int*)((nint)self + 12) >> 2));
                }
                // The end pointer is set only if the reservation succeeds.
                if (ReserveInts(self, GetIntCount(_Right))) {
                    *(int*)((nint)self + 16) = (int)AssignIntRange(self, (int*)*(int*)((nint)_Right + 12), (int*)*(int*)((nint)_Right + 16), (int*)*(int*)((nint)self + 12));
                }
            }
        }
        result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CursorNotEqual(RecordCursor* self, RecordCursor* _Right) {
        int notEqual;
        // This is the negation of CursorEqualChecked, so the same container checks apply.
        if (!CursorEqualChecked(self, _Right)) {
            notEqual = 1;
        } else {
            notEqual = 0;
        }
        bool result = notEqual != 0;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListCursorNotEqual(ListCursor* self, ListCursor* _Right) {
        int notEqual;
        // This is the negation of ListCursorEqualChecked, including its container checks.
        if (!ListCursorEqualChecked(self, _Right)) {
            notEqual = 1;
        } else {
            notEqual = 0;
        }
        bool result = notEqual != 0;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CursorEqualChecked(RecordCursor* self, RecordCursor* _Right) {
        // Comparing cursors from different containers is reported before their positions are
        // compared.
        if (!IteratorHasContainer((std._Iterator_base_aux*)self) || !IteratorsShareContainer((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        int equal;
        // Equal means the same raw position at offset 4.
        if (*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) {
            equal = 1;
        } else {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListCursorEqualChecked(ListCursor* self, ListCursor* _Right) {
        // Same checks as CursorEqualChecked, applied to list cursors.
        if (!IteratorHasContainer((std._Iterator_base_aux*)self) || !IteratorsShareContainer((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right)) {
            _invalid_parameter_noinfo();
        }
        int equal;
        if (*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) {
            equal = 1;
        } else {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }
    internal static unsafe int* AssignIntRange(IntList* self, int* _First, int* _Last, int* _Ptr) {
        // The allocator embedded at offset 8 of the list constructs ints into uninitialized space
        // at _Ptr.
        int* result = CopyIntsUninitialized(_First, _Last, _Ptr, (PointerAdvancer*)((nint)self + 8));
        return result;
    }
    internal static unsafe int* CopyIntBlock(int* _First, int* _Last, int* _Dest, std.random_access_iterator_tag iteratorCategory, std._Scalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck) {
        // The byte span shifted right by 2 gives the int count. For example, 12 bytes give 3 ints.
        int count = (int)((nint)_Last - (nint)_First >> 2);
        int* result;
        int* end = (int*)((nint)_Dest + count * 4);
        // memmove_s handles overlapping ranges. It is skipped for an empty or reversed range, but
        // the end pointer is still computed from count.
        if (count > 0) {
            memmove_s((void*)_Dest, (uint)(count * 4), (void*)_First, (uint)(count * 4));
        }
        result = end;
        return result;
    }
    internal static unsafe DataSourceSizeView* CopyRecordRange(DataSourceSizeView* _First, DataSourceSizeView* _Last, DataSourceSizeView* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck) {
        // Each record is assigned with AssignRecords, which reuses the destination's storage where
        // it can. The stride is 24 bytes, and the destination end is returned.
        while ((nint)_First != (nint)_Last) {
            AssignRecords(_Dest, _First);
            _Dest = (DataSourceSizeView*)((nint)_Dest + 24);
            _First = (DataSourceSizeView*)((nint)_First + 24);
        }
        DataSourceSizeView* result = _Dest;
        return result;
    }
    internal static unsafe umm_ClearObjectOperator* AssignClearOperator(umm_ClearObjectOperator* self, umm_ClearObjectOperator* value) {
        // The merge-operator base is assigned even on self-assignment. Only the GUID at offset 44
        // is protected by the check.
        AssignMergeOperator((umm_MergeOperator*)self, (umm_MergeOperator*)value);
        if ((nint)value != (nint)self) {
            AssignGuid((typ_GUID*)((nint)self + 44), (typ_GUID*)((nint)value + 44));
        }
        umm_ClearObjectOperator* result = self;
        return result;
    }
    internal static unsafe void ReleaseSharedCount(boost.SharedPtrHolder* self) {
        // Only the shared count at offset 4 is released. The holder itself is not freed here.
        DestroySharedCount((boost.detail.shared_count*)((nint)self + 4));
    }
    internal static unsafe void ClearObjectIfMatch(umm_ClearObjectOperator* self, prs_PersistentObject* pObject) {
        // A null object is ignored entirely.
        if (pObject != null) {
            typ_GUID* objectGuid = GetObjectGuid(pObject);
            // ClearObject runs only when the object's GUID equals the one stored at offset 44.
            if (GuidsEqual(objectGuid, (typ_GUID*)((nint)self + 44))) {
                ClearObject(self, GetMergeDocument((umm_MergeOperator*)self), pObject);
            }
            // ProcessMergeObject runs for every non-null object, whether or not it matched, and
            // always after any clearing.
            ProcessMergeObject((umm_MergeOperator*)self, pObject);
        }
    }
    internal static unsafe void DisposeSharedCounted(boost.detail.SharedCountedImpl* self) {
        // Deletes the object whose pointer is held at offset 12.
        DeleteOwnedObject(*(int*)((nint)self + 12));
    }
    internal static unsafe void* GetSharedTypeTag(boost.detail.SharedCountedImpl* self, type_info* typeInfo) {
        // Returns null for any type_info, so no deleter lookup ever succeeds.
        void* result = null;
        return result;
    }
    internal static unsafe void ReleaseSharedBase(boost.detail.SharedCountedImpl* self) {
        DestroyCountedBase((boost.detail.sp_counted_base*)self);
    }
    internal static unsafe umm_ClipboardDataSource* AssignClipboardSource(umm_ClipboardDataSource* self, umm_ClipboardDataSource* rhs) {
        if ((nint)self != (nint)rhs) {
            // The clipboard source adds nothing to copy beyond the delimited-text base.
            AssignDelimitedSource((umm_DelimitedTextDataSource*)self, (umm_DelimitedTextDataSource*)rhs);
        }
        umm_ClipboardDataSource* result = self;
        return result;
    }
    internal static unsafe umm_DataSource* AssignDataSourceBase(umm_DataSource* self, umm_DataSource* rhs) {
        if ((nint)self != (nint)rhs) {
            // Records are copied before field names. Both use the copy-and-reuse assignment
            // helpers.
            AssignRecordStorage((ItemList*)((nint)self + 4), (ItemList*)((nint)rhs + 4));
            AssignRecords((DataSourceSizeView*)((nint)self + 28), (DataSourceSizeView*)((nint)rhs + 28));
        }
        umm_DataSource* result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryGetFieldValue(umm_DataSource* self, int nRecord, int nField, typ_String* strField) {
        bool result;
        // The bounds are signed comparisons. A negative index passes them, and after the uint cast
        // it is caught by the checks in GetRecordAt or GetFieldNameAt.
        if (nField < GetDataSourceCount(self) && nRecord < GetDataSourceItemCount(self)) {
            // The value is the nField-th string of the nRecord-th record, copied into strField.
            AssignText(strField, GetFieldNameAt(GetRecordAt((ItemList*)((nint)self + 4), (uint)nRecord), (uint)nField));
            result = true;
        } else {
            result = false;
        }
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryGetFieldName(umm_DataSource* self, int nField, typ_String* strName) {
        bool result;
        // Looks up the name in the field-name list at offset 28.
        if (nField < GetDataSourceCount(self)) {
            AssignText(strName, GetItemAt((DataSourceSizeView*)((nint)self + 28), (uint)nField));
            result = true;
        } else {
            result = false;
        }
        return result;
    }
    internal static unsafe void ClearDataSourceState(umm_DataSource* self) {
        // Clears both records and field names. Buffer sizes are not changed by this call.
        ClearRecords((ItemList*)((nint)self + 4));
        ClearItems((DataSourceSizeView*)((nint)self + 28));
    }
    internal static unsafe ItemList* AssignRecordStorage(ItemList* self, ItemList* _Right) {
        DataSourceSizeView* middle;
        ItemList* result;
        if ((nint)self != (nint)_Right) {
            // Records are 24 bytes each and follow the same begin, end and capacity layout as
            // above.
            if (GetItemListCount(_Right) == 0u) {
                ClearRecords(self);
            } else if (GetItemListCount(_Right) <= GetItemListCount(self)) {
                // The source fits in the existing records. They are reassigned, the leftover tail
                // is destroyed, and the end becomes start + count × 24.
                DataSourceSizeView* newLast = CopyRecords(*(int*)((nint)_Right + 12), *(int*)((nint)_Right + 16), *(int*)((nint)self + 12));
                FreeEntryRange(self, newLast, (DataSourceSizeView*)*(int*)((nint)self + 16));
                *(int*)((nint)self + 16) = *(int*)((nint)self + 12) + (int)GetItemListCount(_Right) * 24;
            } else if (GetItemListCount(_Right) <= GetRecordCapacity(self)) {
                // The source fits within capacity. With 1 existing record and 3 in the source,
                // middle is the source start + 24. One record is assigned, and two are constructed
                // after the old end.
                middle = (DataSourceSizeView*)(*(int*)((nint)_Right + 12) + (int)(GetItemListCount(self) * 24u));
                CopyRecords(*(int*)((nint)_Right + 12), middle, *(int*)((nint)self + 12));
                *(int*)((nint)self + 16) = (int)CopyRecordRangeAlloc(self, middle, (DataSourceSizeView*)*(int*)((nint)_Right + 16), (DataSourceSizeView*)*(int*)((nint)self + 16));
            } else {
                // Reallocation path. All old records are destroyed, then the buffer of (offset 20
                // − start) / 24 records is freed.
                if (*(int*)((nint)self + 12) != 0) {
                    FreeEntryRange(self, (DataSourceSizeView*)*(int*)((nint)self + 12), (DataSourceSizeView*)*(int*)((nint)self + 16));
                    FreeEntryBuffer((PointerSwapper*)((nint)self + 8), (DataSourceSizeView*)*(int*)((nint)self + 12), (uint)((*(int*)((nint)self + 20) - *(int*)((nint)self + 12)) / 24));
                }
                // New storage is reserved for the full source count before copy-constructing into
                // it.
                if (ReserveEntries(self, GetItemListCount(_Right))) {
                    *(int*)((nint)self + 16) = (int)CopyRecordRangeAlloc(self, (DataSourceSizeView*)*(int*)((nint)_Right + 12), (DataSourceSizeView*)*(int*)((nint)_Right + 16), (DataSourceSizeView*)*(int*)((nint)self + 12));
                }
            }
        }
        result = self;
        return result;
    }
    internal static unsafe DataSourceSizeView* GetRecordAt(ItemList* self, uint _Pos) {
        // The index must be below the used count. The record address is the start plus 24 × index.
        if (_Pos >= GetItemListCount(self)) {
            _invalid_parameter_noinfo();
        }
        DataSourceSizeView* result = (DataSourceSizeView*)(*(int*)((nint)self + 12) + (int)(_Pos * 24u));
        return result;
    }
    internal static unsafe typ_String* GetFieldNameAt(DataSourceSizeView* self, uint _Pos) {
        // Field index 2 resolves to the record's string start + 56.
        if (_Pos >= GetItemCount(self)) {
            _invalid_parameter_noinfo();
        }
        typ_String* result = (typ_String*)(*(int*)((nint)self + 12) + (int)(_Pos * 28u));
        return result;
    }
    internal static unsafe DataSourceSizeView* CopyRecordRangeAlloc(ItemList* self, DataSourceSizeView* _First, DataSourceSizeView* _Last, DataSourceSizeView* _Ptr) {
        // The list's allocator at offset 8 constructs records into uninitialized memory starting
        // at _Ptr.
        DataSourceSizeView* result = CopyRecordsUninitialized(_First, _Last, _Ptr, (PointerSwapper*)((nint)self + 8));
        return result;
    }
    internal static unsafe umm_DelimitedTextDataSource* AssignDelimitedSource(umm_DelimitedTextDataSource* self, umm_DelimitedTextDataSource* rhs) {
        if ((nint)self != (nint)rhs) {
            // Only the shared data-source base is copied here.
            AssignDataSourceBase((umm_DataSource*)self, (umm_DataSource*)rhs);
        }
        umm_DelimitedTextDataSource* result = self;
        return result;
    }
    internal static unsafe void DisposeObjectHandle(ObjectHandle* self) {
        // Disposal is handed to the object base.
        DisposeObjectBase((ObjectBase*)self);
    }
}
