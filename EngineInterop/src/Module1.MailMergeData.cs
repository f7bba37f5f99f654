/*
 * Reads and writes fields of native window, device-context and print-document objects at fixed
 * byte offsets, and manages the growable tag, record, entry, string and int lists those documents
 * hold. Each list is three 32-bit pointers at offsets 12, 16 and 20: the start, the end of the
 * used elements and the end of the allocation. An allocator slot sits at offset 8. SetMergeData
 * copies the caller's tag and record lists into the mail-merge document through AssignTags and
 * AssignRecords, which reserve, copy, move and destroy elements through the helpers further down.
 * It then hands the stored copies to ApplyMergeData, and TryLayoutBlankPage reapplies them through
 * RefreshMergeData after a successful layout. Iterators are bound to their list and checked
 * against its bounds when they are created and compared.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
  /// <summary>
  /// Byte offset of the native window handle inside a CWnd; ReleaseWindowDc, GetWindowBounds and
  /// GetWindowDc all read the handle from here.
  /// </summary>
  private const int WindowHandleOffset = 32;
  private const int DcHandleOffset = 4;
  private const int DcFieldOffset = 12;
  private const int DocPrintSettingsOffset = 16;
  private const int BlankPrintSettingsOffset = 32;
  /// <summary>
  /// Offsets into a PrintDocumentOnBlankMailMerge: the embedded tag list, record list, source-type
  /// field, layout op, merge op and print settings. SetMergeData and RefreshMergeData must agree on
  /// these because one writes the fields the other reads.
  /// </summary>
  private const int MergeTagListOffset = 8;
  private const int MergeRecordListOffset = 32;
  private const int MergeSourceTypeOffset = 56;
  private const int BlankLayoutOpOffset = 60;
  private const int MergeOpOffset = 76;
  private const int MergePrintSettingsOffset = 104;
  private const int AllocatorOffset = 8;
  /// <summary>
  /// Shared list layout: First is the buffer start (0 when nothing is allocated), Last is one past
  /// the final used element and End is one past the allocated capacity. Counts and capacities are
  /// byte differences divided by the element stride.
  /// </summary>
  private const int FirstOffset = 12;
  private const int LastOffset = 16;
  private const int EndOffset = 20;
  /// <summary>
  /// Where a checked iterator keeps its raw element pointer, written by the Init*Iterator methods
  /// and compared by the *IteratorEquals methods.
  /// </summary>
  private const int IteratorPointerOffset = 4;

  /// <summary>
  /// Returns the address of a 32-bit int at a byte offset from obj. Every field access in this
  /// class goes through it, and pointer-valued fields are stored and read as int, so addresses are
  /// treated as 32-bit throughout.
  /// </summary>
  private static int* Slot(void* obj, int offset)
  {
    return (int*) ((byte*) obj + offset);
  }

  /// <summary>
  /// Passes the window handle and the DC's handle (offset 4) to ReleaseDC. It pairs with
  /// GetWindowDc, whose result should be released here with the same window.
  /// </summary>
  internal static int ReleaseWindowDc(CWnd* hwnd, CDC* dc)
  {
    return ReleaseDC(*Slot(hwnd, WindowHandleOffset), *Slot(dc, DcHandleOffset));
  }

  /// <summary>
  /// Reinterprets the CRect pointer as a tagRECT pointer in place, with no copy, so writes through
  /// the result change the CRect.
  /// </summary>
  internal static tagRECT* ToRawRect(CRect* rect)
  {
    return (tagRECT*) rect;
  }

  /// <summary>
  /// Fills rect in place from the window handle read at WindowHandleOffset.
  /// </summary>
  internal static void GetWindowBounds(CWnd* hwnd, tagRECT* rect)
  {
    GetWindowRect(*Slot(hwnd, WindowHandleOffset), rect);
  }

  internal static CRect* AsRect(CRect* rect)
  {
    return rect;
  }

  /// <summary>
  /// Gets a raw device context for the window's handle and wraps it through DcFromHandle.
  /// </summary>
  internal static CDC* GetWindowDc(CWnd* hwnd)
  {
    return DcFromHandle(GetWindowDC(*Slot(hwnd, WindowHandleOffset)));
  }

  internal static int GetDcField(CDC* dc)
  {
    return *Slot(dc, DcFieldOffset);
  }

  /// <summary>
  /// The document argument is not used; only the view is refreshed through OnUpdateView.
  /// </summary>
  internal static void PrintView(PrintDocument* ell, app_BasicView* view)
  {
    OnUpdateView(view);
  }

  /// <summary>
  /// Returns a pointer into the document itself, not a copy, so changes through it alter the
  /// document's settings.
  /// </summary>
  internal static doc_PrintSettings* GetDocPrintSettings(PrintDocumentOnDocDocument* ell)
  {
    return (doc_PrintSettings*) Slot(ell, DocPrintSettingsOffset);
  }

  internal static doc_PrintSettings* GetBlankPrintSettings(PrintDocumentOnBlank* ell)
  {
    return (doc_PrintSettings*) Slot(ell, BlankPrintSettingsOffset);
  }

  internal static doc_PrintSettings* GetMergePrintSettings(PrintDocumentMailMerge* ell)
  {
    return (doc_PrintSettings*) Slot(ell, BlankPrintSettingsOffset);
  }

  /// <summary>
  /// The layout op lives inside the document at BlankLayoutOpOffset. Merge data is reapplied only
  /// when layout succeeds, so a failed layout returns false and leaves the merge state as it was.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryLayoutBlankPage(PrintDocumentOnBlankMailMerge* ell, MapDocumentOnBlankOp.BlankLayoutInfo* blankInfo, GsItem* ptDestSize, GsPair* rcMargin)
  {
    if (LayoutBlankPage((MapDocumentOnBlankOp*) Slot(ell, BlankLayoutOpOffset), blankInfo, ptDestSize, rcMargin))
    {
      RefreshMergeData(ell);
      return true;
    }
    else
      return false;
  }

  /// <summary>
  /// Stores the source type and copies both lists into the document's own fields before applying.
  /// ApplyMergeData is then given the stored copies rather than the arguments, so the op works on
  /// data the document owns. Unlike RefreshMergeData, this applies even when a list is empty.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool SetMergeData(
    PrintDocumentOnBlankMailMerge* ell,
    MailMergeDocumentOp.eMergeDataSourceType eDataStore,
    std.TagRange* tagList,
    std.EntryList* recordList)
  {
    *(MailMergeDocumentOp.eMergeDataSourceType*) Slot(ell, MergeSourceTypeOffset) = eDataStore;
    // AssignTags does nothing when the two pointers are equal, so passing the document's own list
    // back in is harmless.
    AssignTags((std.TagRange*) Slot(ell, MergeTagListOffset), tagList);
    AssignRecords((std.EntryList*) Slot(ell, MergeRecordListOffset), recordList);
    return ApplyMergeData((MailMergeDocumentOp*) Slot(ell, MergeOpOffset), *(MailMergeDocumentOp.eMergeDataSourceType*) Slot(ell, MergeSourceTypeOffset), (std.TagRange*) Slot(ell, MergeTagListOffset), (std.EntryList*) Slot(ell, MergeRecordListOffset));
  }

  /// <summary>
  /// Reapplies the stored merge data only when the source type is not kMergeSource_Merged and both
  /// lists are non-empty; otherwise it does nothing. The result of ApplyMergeData is discarded.
  /// </summary>
  internal static void RefreshMergeData(PrintDocumentOnBlankMailMerge* ell)
  {
    if (*(MailMergeDocumentOp.eMergeDataSourceType*) Slot(ell, MergeSourceTypeOffset) != MailMergeDocumentOp.eMergeDataSourceType.kMergeSource_Merged
      && GetTagCount((std.TagRange*) Slot(ell, MergeTagListOffset)) > 0U
      && GetRecordCount((std.EntryList*) Slot(ell, MergeRecordListOffset)) > 0U)
    {
      ApplyMergeData((MailMergeDocumentOp*) Slot(ell, MergeOpOffset), *(MailMergeDocumentOp.eMergeDataSourceType*) Slot(ell, MergeSourceTypeOffset), (std.TagRange*) Slot(ell, MergeTagListOffset), (std.EntryList*) Slot(ell, MergeRecordListOffset));
    }
  }

  internal static doc_PrintSettings* GetMergeSettings(PrintDocumentOnBlankMailMerge* ell)
  {
    return (doc_PrintSettings*) Slot(ell, MergePrintSettingsOffset);
  }

  /// <summary>
  /// Copy-assigns _Right into TagList, with 32-byte elements, choosing among four cases. An empty
  /// source erases everything. A source no longer than the current count overwrites in place and
  /// destroys the surplus. A source within capacity overwrites the existing elements and constructs
  /// the rest after Last. Otherwise the buffer is freed and reallocated. Example with 5 tags and
  /// capacity 8: a 3-tag source takes case two and sets Last to First+96, a 7-tag source takes case
  /// three, and a 10-tag source takes case four.
  /// </summary>
  internal static std.TagRange* AssignTags(std.TagRange* TagList, std.TagRange* _Right)
  {
    if (TagList != _Right)
    {
      if (GetTagCount(_Right) == 0U)
        EraseTags(TagList);
      else if (GetTagCount(_Right) <= GetTagCount(TagList))
      {
        // CopyTags returns the end of the overwritten range; the old elements from there up to the
        // old Last are destroyed next.
        MailMergeDocumentOp.MailMergeTag* firstPtr = CopyTags((MailMergeDocumentOp.MailMergeTag*) *Slot(_Right, FirstOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(_Right, LastOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset));
        FreeTagRange(TagList, firstPtr, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, LastOffset));
        *Slot(TagList, LastOffset) = *Slot(TagList, FirstOffset) + (int) GetTagCount(_Right) * 32;
      }
      else if (GetTagCount(_Right) <= GetTagCapacity(TagList))
      {
        // midPtr splits the source at the current count. Elements before it are assigned over live
        // tags, and elements from it onward are constructed in the uninitialized space after Last.
        MailMergeDocumentOp.MailMergeTag* midPtr = (MailMergeDocumentOp.MailMergeTag*) (*Slot(_Right, FirstOffset) + (int) (GetTagCount(TagList) * 32U));
        CopyTags((MailMergeDocumentOp.MailMergeTag*) *Slot(_Right, FirstOffset), midPtr, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset));
        *Slot(TagList, LastOffset) = (int) MoveTagRange(TagList, midPtr, (MailMergeDocumentOp.MailMergeTag*) *Slot(_Right, LastOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, LastOffset));
      }
      else
      {
        // A null First means no buffer was ever allocated, so there is nothing to destroy or free.
        if (*Slot(TagList, FirstOffset) != 0)
        {
          FreeTagRange(TagList, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, LastOffset));
          FreeTagBuffer((std.TagAllocator*) Slot(TagList, AllocatorOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset), (uint) ((*Slot(TagList, EndOffset) - *Slot(TagList, FirstOffset)) / 32));
        }
        // The count is non-zero here because the first case handles an empty source, so
        // ReserveTags either allocates or calls ThrowTagLengthError.
        if (ReserveTags(TagList, GetTagCount(_Right)))
          *Slot(TagList, LastOffset) = (int) MoveTagRange(TagList, (MailMergeDocumentOp.MailMergeTag*) *Slot(_Right, FirstOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(_Right, LastOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset));
      }
    }
    // Returns the target so calls can be chained like an assignment.
    return TagList;
  }

  /// <summary>
  /// With First 1000 and Last 1096, (96)/32 gives 3 tags. A zeroed list gives 0.
  /// </summary>
  internal static uint GetTagCount(std.TagRange* TagList)
  {
    return (uint) ((*Slot(TagList, LastOffset) - *Slot(TagList, FirstOffset)) / 32);
  }

  /// <summary>
  /// _Pos must be below the count; pos 2 yields First+64.
  /// </summary>
  internal static MailMergeDocumentOp.MailMergeTag* GetTagAt(std.TagRange* TagList, uint _Pos)
  {
    if (_Pos >= GetTagCount(TagList))
      _invalid_parameter_noinfo();
    return (MailMergeDocumentOp.MailMergeTag*) (*Slot(TagList, FirstOffset) + (int) (_Pos * 32U));
  }

  /// <summary>
  /// Same four-case copy-assignment as AssignTags, but over 4-byte int records and the record
  /// helpers.
  /// </summary>
  internal static std.EntryList* AssignRecords(std.EntryList* RecordList, std.EntryList* _Right)
  {
    if (RecordList != _Right)
    {
      if (GetRecordCount(_Right) == 0U)
        EraseRecords(RecordList);
      else if (GetRecordCount(_Right) <= GetRecordCount(RecordList))
      {
        // The overwritten range ends at the returned pointer; the leftover records after it are
        // passed to FreeRecordRange.
        int* firstPtr = CopyRecords((int*) *Slot(_Right, FirstOffset), (int*) *Slot(_Right, LastOffset), (int*) *Slot(RecordList, FirstOffset));
        FreeRecordRange(RecordList, firstPtr, (int*) *Slot(RecordList, LastOffset));
        *Slot(RecordList, LastOffset) = *Slot(RecordList, FirstOffset) + (int) GetRecordCount(_Right) * 4;
      }
      else if (GetRecordCount(_Right) <= GetRecordCapacity(RecordList))
      {
        // Records before midPtr overwrite existing slots, and records from midPtr onward are moved
        // into the spare capacity past Last.
        int* midPtr = (int*) (*Slot(_Right, FirstOffset) + (int) (GetRecordCount(RecordList) * 4U));
        CopyRecords((int*) *Slot(_Right, FirstOffset), midPtr, (int*) *Slot(RecordList, FirstOffset));
        *Slot(RecordList, LastOffset) = (int) MoveRecordRange(RecordList, midPtr, (int*) *Slot(_Right, LastOffset), (int*) *Slot(RecordList, LastOffset));
      }
      else
      {
        // A zero First means no buffer exists, so freeing is skipped and ReserveRecords starts
        // from empty.
        if (*Slot(RecordList, FirstOffset) != 0)
        {
          FreeRecordRange(RecordList, (int*) *Slot(RecordList, FirstOffset), (int*) *Slot(RecordList, LastOffset));
          FreeIntBuffer((std.PointerRelocator*) Slot(RecordList, AllocatorOffset), (int*) *Slot(RecordList, FirstOffset), (uint) ((*Slot(RecordList, EndOffset) - *Slot(RecordList, FirstOffset)) / 4));
        }
        if (ReserveRecords(RecordList, GetRecordCount(_Right)))
          *Slot(RecordList, LastOffset) = (int) MoveRecordRange(RecordList, (int*) *Slot(_Right, FirstOffset), (int*) *Slot(_Right, LastOffset), (int*) *Slot(RecordList, FirstOffset));
      }
    }
    return RecordList;
  }

  /// <summary>
  /// Byte span divided by 4: First 2000 and Last 2012 give 3 records.
  /// </summary>
  internal static uint GetRecordCount(std.EntryList* RecordList)
  {
    return (uint) ((*Slot(RecordList, LastOffset) - *Slot(RecordList, FirstOffset)) / 4);
  }

  /// <summary>
  /// Checks _Pos against the count, then returns First + _Pos*4, so _Pos 1 gives First+4.
  /// </summary>
  internal static int* GetRecordAt(std.EntryList* RecordList, uint _Pos)
  {
    if (_Pos >= GetRecordCount(RecordList))
      _invalid_parameter_noinfo();
    return (int*) (*Slot(RecordList, FirstOffset) + (int) (_Pos * 4U));
  }

  /// <summary>
  /// Writes the raw pointer into the holder's first int, overwriting whatever pointer it held.
  /// </summary>
  internal static std.DataSourceHolder* SetDataSource(std.DataSourceHolder* DataStoreList, umm_DataSource* _Ptr)
  {
    *(int*) DataStoreList = (int) _Ptr;
    return DataStoreList;
  }

  /// <summary>
  /// Moves ownership: TakeDataSource zeroes _Right after reading it, so only DataStoreList holds
  /// the pointer afterwards.
  /// </summary>
  [SpecialName]
  internal static std.DataSourceHolder* SetDataSource(std.DataSourceHolder* DataStoreList, std.DataSourceHolder* _Right)
  {
    *(int*) DataStoreList = (int) TakeDataSource(_Right);
    return DataStoreList;
  }

  /// <summary>
  /// Reads without clearing, unlike TakeDataSource, so the holder keeps the pointer.
  /// </summary>
  internal static umm_DataSource* GetDataSource(std.DataSourceHolder* DataStoreList)
  {
    return ReadDataSource(DataStoreList);
  }

  internal static umm_DataSource* ReadDataSource(std.DataSourceHolder* DataStoreList)
  {
    return (umm_DataSource*) *(int*) DataStoreList;
  }

  /// <summary>
  /// Each Clear*Nodes method reinterprets the list as its storage type and leaves the teardown to
  /// the matching Tidy routine.
  /// </summary>
  internal static void ClearKvNodes(std.KvNodeList* RecordList)
  {
    TidyKvStorage((std.KvNodeStorage*) RecordList);
  }

  internal static void ClearKxNodes(std.KxNodeList* RecordList)
  {
    TidyKxStorage((std.KxNodeStorage*) RecordList);
  }

  internal static void ClearKzNodes(std.KzNodeList* RecordList)
  {
    TidyKzStorage((std.KzNodeStorage*) RecordList);
  }

  internal static void ClearLaNodes(std.LaNodeList* LastFieldList)
  {
    TidyLdHolder((std.LdHolder*) LastFieldList);
  }

  internal static void ClearLcNodes(std.LcNodeList* RecordList)
  {
    TidyLcStorage((std.LcNodeStorage*) RecordList);
  }

  /// <summary>
  /// The allocator carries no state here: the getter returns its argument, and the setter ignores
  /// _1 and returns _0.
  /// </summary>
  internal static std.PointerRelocator* GetAllocator(std.PointerRelocator* _0)
  {
    return _0;
  }

  [SpecialName]
  internal static std.PointerRelocator* SetAllocator(std.PointerRelocator* _0, std.PointerRelocator* _1)
  {
    return _0;
  }

  /// <summary>
  /// The allocator and count are unused; the buffer is released with delete.
  /// </summary>
  internal static void FreeIntBuffer(std.PointerRelocator* AllocatorObj, int* _Ptr, uint _0)
  {
    @delete((void*) _Ptr);
  }

  internal static std.ListSizeInfo* GetStringAllocator(std.ListSizeInfo* _0)
  {
    return _0;
  }

  [SpecialName]
  internal static std.ListSizeInfo* SetStringAllocator(std.ListSizeInfo* _0, std.ListSizeInfo* _1)
  {
    return _0;
  }

  /// <summary>
  /// A null First reports capacity 0 even though End is not checked. Otherwise capacity is
  /// (End-First)/32.
  /// </summary>
  internal static uint GetTagCapacity(std.TagRange* TagList)
  {
    uint num;
    if (*Slot(TagList, FirstOffset) == 0)
    {
      num = 0U;
    }
    else
    {
      num = (uint) ((*Slot(TagList, EndOffset) - *Slot(TagList, FirstOffset)) / 32);
    }
    return num;
  }

  /// <summary>
  /// Builds a checked iterator at First, bound to this list. GetTagEnd does the same at Last.
  /// </summary>
  internal static std.ChunkIterator* GetTagBegin(std.TagRange* TagList, std.ChunkIterator* _Result)
  {
    InitTagIterator(_Result, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset), (std._Container_base_aux*) TagList);
    return _Result;
  }

  internal static std.ChunkIterator* GetTagEnd(std.TagRange* TagList, std.ChunkIterator* _Result)
  {
    InitTagIterator(_Result, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, LastOffset), (std._Container_base_aux*) TagList);
    return _Result;
  }

  /// <summary>
  /// Zeroes all three pointers first, so any existing buffer must already be freed; AssignTags does
  /// that before calling it. Zero capacity returns false and leaves the list empty. A capacity
  /// above GetTagMaxSize goes to ThrowTagLengthError. Otherwise the list is empty with room for
  /// _Capacity tags, so capacity 4 sets End to First+128.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ReserveTags(std.TagRange* TagList, uint _Capacity)
  {
    *Slot(TagList, FirstOffset) = 0;
    *Slot(TagList, LastOffset) = 0;
    *Slot(TagList, EndOffset) = 0;
    if (_Capacity == 0U)
      return false;
    if (GetTagMaxSize(TagList) < _Capacity)
      ThrowTagLengthError();
    else
    {
      *Slot(TagList, FirstOffset) = (int) AllocateTags((std.TagAllocator*) Slot(TagList, AllocatorOffset), _Capacity);
      *Slot(TagList, LastOffset) = *Slot(TagList, FirstOffset);
      *Slot(TagList, EndOffset) = *Slot(TagList, FirstOffset) + (int) _Capacity * 32;
    }
    return true;
  }

  /// <summary>
  /// Destroys the tags in [_First, _Last) without releasing their memory; the buffer is freed
  /// separately by FreeTagBuffer.
  /// </summary>
  internal static void FreeTagRange(std.TagRange* TagList, MailMergeDocumentOp.MailMergeTag* _First, MailMergeDocumentOp.MailMergeTag* _Last)
  {
    DestroyTagRange(_First, _Last, (std.TagAllocator*) Slot(TagList, AllocatorOffset));
  }

  /// <summary>
  /// Destroys the elements, frees the buffer, then zeroes the pointers. On an already-empty list
  /// only the zeroing happens.
  /// </summary>
  internal static void ClearTags(std.TagRange* TagList)
  {
    if (*Slot(TagList, FirstOffset) != 0)
    {
      FreeTagRange(TagList, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, LastOffset));
      FreeTagBuffer((std.TagAllocator*) Slot(TagList, AllocatorOffset), (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset), (uint) ((*Slot(TagList, EndOffset) - *Slot(TagList, FirstOffset)) / 32));
    }
    *Slot(TagList, FirstOffset) = 0;
    *Slot(TagList, LastOffset) = 0;
    *Slot(TagList, EndOffset) = 0;
  }

  internal static std.TagAllocator* GetTagAllocator(std.TagAllocator* _0)
  {
    return _0;
  }

  [SpecialName]
  internal static std.TagAllocator* SetTagAllocator(std.TagAllocator* _0, std.TagAllocator* _1)
  {
    return _0;
  }

  internal static void FreeTagBuffer(std.TagAllocator* AllocatorObj, MailMergeDocumentOp.MailMergeTag* _Ptr, uint _0)
  {
    @delete((void*) _Ptr);
  }

  /// <summary>
  /// Same rule as GetTagCapacity with a 4-byte stride: a null First gives 0.
  /// </summary>
  internal static uint GetRecordCapacity(std.EntryList* RecordList)
  {
    uint num1;
    if (*Slot(RecordList, FirstOffset) == 0)
    {
      num1 = 0U;
    }
    else
    {
      num1 = (uint) ((*Slot(RecordList, EndOffset) - *Slot(RecordList, FirstOffset)) / 4);
    }
    return num1;
  }

  /// <summary>
  /// Same pattern as ReserveTags for 4-byte records. The list must hold no buffer on entry, and
  /// zero capacity returns false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ReserveRecords(std.EntryList* RecordList, uint _Capacity)
  {
    *Slot(RecordList, FirstOffset) = 0;
    *Slot(RecordList, LastOffset) = 0;
    *Slot(RecordList, EndOffset) = 0;
    if (_Capacity == 0U)
      return false;
    if (GetRecordMaxSize(RecordList) < _Capacity)
      ThrowRecordLengthError();
    else
    {
      *Slot(RecordList, FirstOffset) = (int) AllocateInts((std.PointerRelocator*) Slot(RecordList, AllocatorOffset), _Capacity);
      *Slot(RecordList, LastOffset) = *Slot(RecordList, FirstOffset);
      *Slot(RecordList, EndOffset) = *Slot(RecordList, FirstOffset) + (int) _Capacity * 4;
    }
    return true;
  }

  /// <summary>
  /// DestroyIntRange has an empty body, so this does no per-element work for records.
  /// </summary>
  internal static void FreeRecordRange(std.EntryList* RecordList, int* _First, int* _Last)
  {
    DestroyIntRange(_First, _Last, (std.PointerRelocator*) Slot(RecordList, AllocatorOffset));
  }

  /// <summary>
  /// Destroys, frees, then zeroes, leaving the list in the same state ReserveRecords expects.
  /// </summary>
  internal static void ClearRecords(std.EntryList* RecordList)
  {
    if (*Slot(RecordList, FirstOffset) != 0)
    {
      FreeRecordRange(RecordList, (int*) *Slot(RecordList, FirstOffset), (int*) *Slot(RecordList, LastOffset));
      FreeIntBuffer((std.PointerRelocator*) Slot(RecordList, AllocatorOffset), (int*) *Slot(RecordList, FirstOffset), (uint) ((*Slot(RecordList, EndOffset) - *Slot(RecordList, FirstOffset)) / 4));
    }
    *Slot(RecordList, FirstOffset) = 0;
    *Slot(RecordList, LastOffset) = 0;
    *Slot(RecordList, EndOffset) = 0;
  }

  /// <summary>
  /// Reserve pattern for 24-byte entries: End = First + _Capacity*24.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ReserveEntries(std.ItemList* TableList, uint _Capacity)
  {
    *Slot(TableList, FirstOffset) = 0;
    *Slot(TableList, LastOffset) = 0;
    *Slot(TableList, EndOffset) = 0;
    if (_Capacity == 0U)
      return false;
    if (GetEntryMaxSize(TableList) < _Capacity)
      ThrowEntryLengthError();
    else
    {
      *Slot(TableList, FirstOffset) = (int) AllocateEntries((std.PointerSwapper*) Slot(TableList, AllocatorOffset), _Capacity);
      *Slot(TableList, LastOffset) = *Slot(TableList, FirstOffset);
      *Slot(TableList, EndOffset) = *Slot(TableList, FirstOffset) + (int) _Capacity * 24;
    }
    return true;
  }

  /// <summary>
  /// Destroys each 24-byte entry through DestroyEntryRange before freeing the buffer.
  /// </summary>
  internal static void ClearEntries(std.ItemList* TableList)
  {
    if (*Slot(TableList, FirstOffset) != 0)
    {
      FreeEntryRange(TableList, (std.DataSourceSizeView*) *Slot(TableList, FirstOffset), (std.DataSourceSizeView*) *Slot(TableList, LastOffset));
      FreeEntryBuffer((std.PointerSwapper*) Slot(TableList, AllocatorOffset), (std.DataSourceSizeView*) *Slot(TableList, FirstOffset), (uint) ((*Slot(TableList, EndOffset) - *Slot(TableList, FirstOffset)) / 24));
    }
    *Slot(TableList, FirstOffset) = 0;
    *Slot(TableList, LastOffset) = 0;
    *Slot(TableList, EndOffset) = 0;
  }

  internal static std.PointerSwapper* GetEntryAllocator(std.PointerSwapper* _0)
  {
    return _0;
  }

  [SpecialName]
  internal static std.PointerSwapper* SetEntryAllocator(std.PointerSwapper* _0, std.PointerSwapper* _1)
  {
    return _0;
  }

  /// <summary>
  /// Reserve pattern for 28-byte typ_String items, with the allocator slot at offset 8.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ReserveItems(std.DataSourceSizeView* NumDigits, uint _Capacity)
  {
    *Slot(NumDigits, FirstOffset) = 0;
    *Slot(NumDigits, LastOffset) = 0;
    *Slot(NumDigits, EndOffset) = 0;
    if (_Capacity == 0U)
      return false;
    if (GetItemMaxSize(NumDigits) < _Capacity)
      ThrowItemLengthError();
    else
    {
      *Slot(NumDigits, FirstOffset) = (int) AllocateStrings((std.ListSizeInfo*) Slot(NumDigits, AllocatorOffset), _Capacity);
      *Slot(NumDigits, LastOffset) = *Slot(NumDigits, FirstOffset);
      *Slot(NumDigits, EndOffset) = *Slot(NumDigits, FirstOffset) + (int) _Capacity * 28;
    }
    return true;
  }

  /// <summary>
  /// Strings are destroyed one by one before their buffer is deleted.
  /// </summary>
  internal static void ClearItems(std.DataSourceSizeView* NumDigits)
  {
    if (*Slot(NumDigits, FirstOffset) != 0)
    {
      FreeItemRange(NumDigits, (typ_String*) *Slot(NumDigits, FirstOffset), (typ_String*) *Slot(NumDigits, LastOffset));
      FreeStrings((std.ListSizeInfo*) Slot(NumDigits, AllocatorOffset), (typ_String*) *Slot(NumDigits, FirstOffset), (uint) ((*Slot(NumDigits, EndOffset) - *Slot(NumDigits, FirstOffset)) / 28));
    }
    *Slot(NumDigits, FirstOffset) = 0;
    *Slot(NumDigits, LastOffset) = 0;
    *Slot(NumDigits, EndOffset) = 0;
  }

  /// <summary>
  /// Reserve pattern for 4-byte ints using the PointerAdvancer slot.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ReserveInts(std.IntList* LastFieldList, uint _Capacity)
  {
    *Slot(LastFieldList, FirstOffset) = 0;
    *Slot(LastFieldList, LastOffset) = 0;
    *Slot(LastFieldList, EndOffset) = 0;
    if (_Capacity == 0U)
      return false;
    if (GetIntMaxSize(LastFieldList) < _Capacity)
      ThrowIntLengthError();
    else
    {
      *Slot(LastFieldList, FirstOffset) = (int) AllocateIntStorage((std.PointerAdvancer*) Slot(LastFieldList, AllocatorOffset), _Capacity);
      *Slot(LastFieldList, LastOffset) = *Slot(LastFieldList, FirstOffset);
      *Slot(LastFieldList, EndOffset) = *Slot(LastFieldList, FirstOffset) + (int) _Capacity * 4;
    }
    return true;
  }

  /// <summary>
  /// Destroys, frees, then zeroes the three pointers of the int list.
  /// </summary>
  internal static void ClearInts(std.IntList* LastFieldList)
  {
    if (*Slot(LastFieldList, FirstOffset) != 0)
    {
      FreeIntRange(LastFieldList, (int*) *Slot(LastFieldList, FirstOffset), (int*) *Slot(LastFieldList, LastOffset));
      FreeIntStorage((std.PointerAdvancer*) Slot(LastFieldList, AllocatorOffset), (int*) *Slot(LastFieldList, FirstOffset), (uint) ((*Slot(LastFieldList, EndOffset) - *Slot(LastFieldList, FirstOffset)) / 4));
    }
    *Slot(LastFieldList, FirstOffset) = 0;
    *Slot(LastFieldList, LastOffset) = 0;
    *Slot(LastFieldList, EndOffset) = 0;
  }

  /// <summary>
  /// Stateless allocator accessors: both return _0, and the setter ignores _1.
  /// </summary>
  internal static std.PointerAdvancer* GetIntAllocator(std.PointerAdvancer* _0)
  {
    return _0;
  }

  [SpecialName]
  internal static std.PointerAdvancer* SetIntAllocator(std.PointerAdvancer* _0, std.PointerAdvancer* _1)
  {
    return _0;
  }

  /// <summary>
  /// Reads the stored pointer, zeroes the holder and returns the pointer, so the holder no longer
  /// owns it.
  /// </summary>
  internal static umm_DataSource* TakeDataSource(std.DataSourceHolder* Right)
  {
    umm_DataSource* mailMergeDataSource = (umm_DataSource*) *(int*) Right;
    *(int*) Right = 0;
    return mailMergeDataSource;
  }

  /// <summary>
  /// The allocator argument is ignored; the array comes from AllocateIntArray.
  /// </summary>
  internal static int* AllocateInts(std.PointerRelocator* NumDigits, uint _Count)
  {
    return AllocateIntArray(_Count, null);
  }

  internal static void FreeStrings(std.ListSizeInfo* NumDigits, typ_String* _Ptr, uint _0)
  {
    @delete((void*) _Ptr);
  }

  internal static typ_String* AllocateStrings(std.ListSizeInfo* NumDigits, uint _Count)
  {
    return AllocateStringArray(_Count, null);
  }

  /// <summary>
  /// Same positions as the ChunkIterator overloads, built through InitTagIteratorRef for the
  /// DequeIterator type.
  /// </summary>
  internal static std.DequeIterator* GetTagBegin(std.TagRange* TagList, std.DequeIterator* _Result)
  {
    InitTagIteratorRef(_Result, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, FirstOffset), (std._Container_base_aux*) TagList);
    return _Result;
  }

  internal static std.DequeIterator* GetTagEnd(std.TagRange* TagList, std.DequeIterator* _Result)
  {
    InitTagIteratorRef(_Result, (MailMergeDocumentOp.MailMergeTag*) *Slot(TagList, LastOffset), (std._Container_base_aux*) TagList);
    return _Result;
  }

  /// <summary>
  /// The limit depends only on the allocator type; ReserveTags compares the requested capacity
  /// against it.
  /// </summary>
  internal static uint GetTagMaxSize(std.TagRange* TagList)
  {
    return GetTagMax((std.TagAllocator*) Slot(TagList, AllocatorOffset));
  }

  /// <summary>
  /// The allocator argument is ignored; the count goes straight to AllocateTagArray.
  /// </summary>
  internal static MailMergeDocumentOp.MailMergeTag* AllocateTags(std.TagAllocator* _Alvec, uint _Count)
  {
    return AllocateTagArray(_Count, null);
  }

  /// <summary>
  /// Checked record iterators at First and Last, bound to the record list.
  /// </summary>
  internal static std.RecordIterator* GetRecordBegin(std.EntryList* RecordList, std.RecordIterator* _Result)
  {
    InitRecordIterator(_Result, (int*) *Slot(RecordList, FirstOffset), (std._Container_base_aux*) RecordList);
    return _Result;
  }

  internal static std.RecordIterator* GetRecordEnd(std.EntryList* RecordList, std.RecordIterator* _Result)
  {
    InitRecordIterator(_Result, (int*) *Slot(RecordList, LastOffset), (std._Container_base_aux*) RecordList);
    return _Result;
  }

  /// <summary>
  /// Upper bound checked by ReserveRecords before it allocates.
  /// </summary>
  internal static uint GetRecordMaxSize(std.EntryList* RecordList)
  {
    return GetIntMax((std.PointerRelocator*) Slot(RecordList, AllocatorOffset));
  }

  internal static uint GetEntryMaxSize(std.ItemList* TableList)
  {
    return GetEntryMax((std.PointerSwapper*) Slot(TableList, AllocatorOffset));
  }

  /// <summary>
  /// Walks the entries in 24-byte steps, destroying each one.
  /// </summary>
  internal static void FreeEntryRange(std.ItemList* TableList, std.DataSourceSizeView* _First, std.DataSourceSizeView* _Last)
  {
    DestroyEntryRange(_First, _Last, (std.PointerSwapper*) Slot(TableList, AllocatorOffset));
  }

  internal static void FreeEntryBuffer(std.PointerSwapper* AllocatorObj, std.DataSourceSizeView* _Ptr, uint _0)
  {
    @delete((void*) _Ptr);
  }

  /// <summary>
  /// The allocator argument is ignored; the array comes from AllocateEntryArray.
  /// </summary>
  internal static std.DataSourceSizeView* AllocateEntries(std.PointerSwapper* TableList, uint _Count)
  {
    return AllocateEntryArray(_Count, null);
  }

  internal static uint GetItemMaxSize(std.DataSourceSizeView* NumDigits)
  {
    return GetMaxListSize((std.ListSizeInfo*) Slot(NumDigits, AllocatorOffset));
  }

  /// <summary>
  /// Destroys each 28-byte string in [_First, _Last).
  /// </summary>
  internal static void FreeItemRange(std.DataSourceSizeView* NumDigits, typ_String* _First, typ_String* _Last)
  {
    DestroyStringRange(_First, _Last, (std.ListSizeInfo*) Slot(NumDigits, AllocatorOffset));
  }

  internal static uint GetIntMaxSize(std.IntList* LastFieldList)
  {
    return GetIntStorageMax((std.PointerAdvancer*) Slot(LastFieldList, AllocatorOffset));
  }

  /// <summary>
  /// Goes through ClearRangeScalar for ints.
  /// </summary>
  internal static void FreeIntRange(std.IntList* LastFieldList, int* _First, int* _Last)
  {
    ClearRangeScalar(_First, _Last, (std.PointerAdvancer*) Slot(LastFieldList, AllocatorOffset));
  }

  internal static void FreeIntStorage(std.PointerAdvancer* AllocatorObj, int* _Ptr, uint _0)
  {
    @delete((void*) _Ptr);
  }

  internal static int* AllocateIntStorage(std.PointerAdvancer* LastFieldList, uint _Count)
  {
    return AllocateIntStorageArray(_Count, null);
  }

  /// <summary>
  /// Resets the iterator, then requires a non-null container with First ≤ _Ptr ≤ Last, compared as
  /// unsigned. The end position is therefore accepted: with First 1000 and Last 1096, 1096 passes
  /// but 1128 does not. The pointer is then stored at offset 4.
  /// </summary>
  internal static std.ChunkIterator* InitTagIterator(std.ChunkIterator* It, MailMergeDocumentOp.MailMergeTag* _Ptr, std._Container_base_aux* _Pvector)
  {
    ResetTagIterator((std.TagIteratorCore*) It);
    if (_Pvector == null || (uint) *Slot(_Pvector, FirstOffset) > (uint) _Ptr || (uint) _Ptr > (uint) *Slot(_Pvector, LastOffset))
      _invalid_parameter_noinfo();
    AdoptContainer((std._Iterator_base_aux*) It, _Pvector);
    *Slot(It, IteratorPointerOffset) = (int) _Ptr;
    return It;
  }

  /// <summary>
  /// Reset chains down to InitIteratorBase through the base type.
  /// </summary>
  internal static std.TagIteratorCore* ResetTagIterator(std.TagIteratorCore* It)
  {
    ResetTagIteratorBase((std.TagIteratorBase*) It);
    return It;
  }

  internal static std.TagIteratorBase* ResetTagIteratorBase(std.TagIteratorBase* It)
  {
    InitIteratorBase((std._Iterator_base_aux*) It);
    return It;
  }

  /// <summary>
  /// Returns a fixed limit. The constant is positive, so the guard always picks num1 and never the
  /// fallback 1.
  /// </summary>
  internal static uint GetIntMax(std.PointerRelocator* NumDigits)
  {
    uint num1 = 1073741823U;
    uint num2;
    if (0U < num1)
      num2 = num1;
    else
      num2 = 1U;
    uint num3 = num2;
    return num3;
  }

  /// <summary>
  /// Fixed tag limit; as in GetIntMax, the fallback branch is never taken.
  /// </summary>
  internal static uint GetTagMax(std.TagAllocator* _Leaf)
  {
    uint num1 = 134217727U;
    uint num2;
    if (0U < num1)
      num2 = num1;
    else
      num2 = 1U;
    uint num3 = num2;
    return num3;
  }

  /// <summary>
  /// Fixed entry limit, checked by ReserveEntries.
  /// </summary>
  internal static uint GetEntryMax(std.PointerSwapper* AllocatorObj)
  {
    uint num1 = 178956970U;
    uint num2;
    if (0U < num1)
      num2 = num1;
    else
      num2 = 1U;
    uint num3 = num2;
    return num3;
  }

  /// <summary>
  /// Fixed int-storage limit, checked by ReserveInts.
  /// </summary>
  internal static uint GetIntStorageMax(std.PointerAdvancer* CheckList)
  {
    uint num1 = 1073741823U;
    uint num2;
    if (0U < num1)
      num2 = num1;
    else
      num2 = 1U;
    uint num3 = num2;
    return num3;
  }

  /// <summary>
  /// Negates TagIteratorEquals, so it also goes through the same container checks.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TagIteratorNotEquals(std.ChunkIterator* _0, std.ChunkIterator* _Right)
  {
    return !TagIteratorEquals(_0, _Right);
  }

  /// <summary>
  /// Forwards to InitTagIterator through a pointer cast, so the same bounds check applies.
  /// </summary>
  internal static std.DequeIterator* InitTagIteratorRef(std.DequeIterator* It, MailMergeDocumentOp.MailMergeTag* _Ptr, std._Container_base_aux* _Pvector)
  {
    InitTagIterator((std.ChunkIterator*) It, _Ptr, _Pvector);
    return It;
  }

  /// <summary>
  /// Record counterpart of InitTagIteratorRef; the bounds check is in InitRecordIteratorPtr.
  /// </summary>
  internal static std.RecordIterator* InitRecordIterator(std.RecordIterator* It, int* _Ptr, std._Container_base_aux* _Pvector)
  {
    InitRecordIteratorPtr((std.KnIterator*) It, _Ptr, _Pvector);
    return It;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool RecordIteratorNotEquals(std.KnIterator* _0, std.KnIterator* _Right)
  {
    return !RecordIteratorEquals(_0, _Right);
  }

  /// <summary>
  /// It1 must be bound to a container, and both iterators must share it. Only then are the stored
  /// pointers compared.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TagIteratorEquals(std.ChunkIterator* It1, std.ChunkIterator* It2)
  {
    if (!HasContainer((std._Iterator_base_aux*) It1) || !SameContainer((std._Iterator_base_aux*) It1, (std._Iterator_base_aux*) It2))
      _invalid_parameter_noinfo();
    return *Slot(It1, IteratorPointerOffset) == *Slot(It2, IteratorPointerOffset);
  }

  /// <summary>
  /// Same bounds rule as InitTagIterator: _Ptr may equal Last, so an end iterator is valid.
  /// </summary>
  internal static std.KnIterator* InitRecordIteratorPtr(std.KnIterator* It, int* _Ptr, std._Container_base_aux* _Pvector)
  {
    ResetRecordIterator((std.RecordIteratorCore*) It);
    if (_Pvector == null || (uint) *Slot(_Pvector, FirstOffset) > (uint) _Ptr || (uint) _Ptr > (uint) *Slot(_Pvector, LastOffset))
      _invalid_parameter_noinfo();
    AdoptContainer((std._Iterator_base_aux*) It, _Pvector);
    *Slot(It, IteratorPointerOffset) = (int) _Ptr;
    return It;
  }

  /// <summary>
  /// The same container checks as TagIteratorEquals, then the raw pointers are compared.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool RecordIteratorEquals(std.KnIterator* It1, std.KnIterator* It2)
  {
    if (!HasContainer((std._Iterator_base_aux*) It1) || !SameContainer((std._Iterator_base_aux*) It1, (std._Iterator_base_aux*) It2))
      _invalid_parameter_noinfo();
    return *Slot(It1, IteratorPointerOffset) == *Slot(It2, IteratorPointerOffset);
  }

  internal static std.RecordIteratorCore* ResetRecordIterator(std.RecordIteratorCore* It)
  {
    ResetRecordIteratorBase((std.RecordIteratorBase*) It);
    return It;
  }

  internal static std.RecordIteratorBase* ResetRecordIteratorBase(std.RecordIteratorBase* It)
  {
    InitIteratorBase((std._Iterator_base_aux*) It);
    return It;
  }

  /// <summary>
  /// Copies the iterator range into uninitialized memory at _Ptr, using the list's allocator slot.
  /// </summary>
  internal static MailMergeDocumentOp.MailMergeTag* InsertTags(
    std.TagRange* TagList,
    std.ChunkIterator _First,
    std.ChunkIterator _Last,
    MailMergeDocumentOp.MailMergeTag* _Ptr)
  {
    return CopyTagsUninitialized(_First, _Last, _Ptr, (std.TagAllocator*) Slot(TagList, AllocatorOffset));
  }

  /// <summary>
  /// Constructs [_First, _Last) at _Ptr and returns the end of what it built; AssignTags stores
  /// that value as the new Last.
  /// </summary>
  internal static MailMergeDocumentOp.MailMergeTag* MoveTagRange(
    std.TagRange* TagList,
    MailMergeDocumentOp.MailMergeTag* _First,
    MailMergeDocumentOp.MailMergeTag* _Last,
    MailMergeDocumentOp.MailMergeTag* _Ptr)
  {
    return MoveTagsUninitialized(_First, _Last, _Ptr, (std.TagAllocator*) Slot(TagList, AllocatorOffset));
  }

  /// <summary>
  /// Int version of MoveTagRange; its result becomes the record list's Last.
  /// </summary>
  internal static int* MoveRecordRange(std.EntryList* RecordList, int* _First, int* _Last, int* _Ptr)
  {
    return MoveRecordsUninitialized(_First, _Last, _Ptr, (std.PointerRelocator*) Slot(RecordList, AllocatorOffset));
  }

  /// <summary>
  /// Each InitFrom* method copies no state and returns DataStoreList unchanged.
  /// </summary>
  internal static std.AllocatorRebind* InitFromStrings(std.AllocatorRebind* DataStoreList, std.ListSizeInfo* _Right)
  {
    return DataStoreList;
  }

  internal static std.AllocatorRebind* InitFromTags(std.AllocatorRebind* DataStoreList, std.TagAllocator* _Right)
  {
    return DataStoreList;
  }

  internal static std.AllocatorRebind* InitFromInts(std.AllocatorRebind* DataStoreList, std.PointerRelocator* _Right)
  {
    return DataStoreList;
  }

  internal static std.AllocatorRebind* InitFromEntries(std.AllocatorRebind* DataStoreList, std.PointerSwapper* _Right)
  {
    return DataStoreList;
  }

  internal static std.AllocatorRebind* InitFromIntStorage(std.AllocatorRebind* DataStoreList, std.PointerAdvancer* _Right)
  {
    return DataStoreList;
  }

  /// <summary>
  /// Stores the raw pointer without touching any other holder, unlike the moving SetDataSource.
  /// </summary>
  internal static std.DataSourceRef* SetDataSourceRef(std.DataSourceRef* _Left, umm_DataSource* _Right)
  {
    *(int*) _Left = (int) _Right;
    return _Left;
  }

  /// <summary>
  /// Passes an unchanged-base tag so that DereferenceTagPointer resolves the wrapped pointer.
  /// </summary>
  internal static MailMergeDocumentOp.MailMergeTag* UnwrapTagIterator(MailMergeDocumentOp.MailMergeTag** _It)
  {
    std._Unchanged_checked_iterator_base_type_tag iteratorBaseTypeTag = new std._Unchanged_checked_iterator_base_type_tag();
    return DereferenceTagPointer(_It, iteratorBaseTypeTag);
  }

  /// <summary>
  /// Tag helpers: the category getters return their first argument or a fresh tag value and read no
  /// data.
  /// </summary>
  internal static std.random_access_iterator_tag* GetRandomAccessTag(
    std.random_access_iterator_tag* _0,
    MailMergeDocumentOp.MailMergeTag** _1,
    MailMergeDocumentOp.MailMergeTag** _2)
  {
    return _0;
  }

  internal static std._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(
    MailMergeDocumentOp.MailMergeTag** IterCat,
    MailMergeDocumentOp.MailMergeTag** PtrCat)
  {
    return new std._Nonscalar_ptr_iterator_tag();
  }

  /// <summary>
  /// Int version of UnwrapTagIterator.
  /// </summary>
  internal static int* UnwrapIntIterator(int** _It)
  {
    std._Unchanged_checked_iterator_base_type_tag iteratorBaseTypeTag = new std._Unchanged_checked_iterator_base_type_tag();
    return DereferenceIntPointer(_It, iteratorBaseTypeTag);
  }

  internal static std.random_access_iterator_tag* GetRandomAccessIntTag(
    std.random_access_iterator_tag* _0,
    int** _1,
    int** _2)
  {
    return _0;
  }

  internal static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(int** IterCat, int** PtrCat)
  {
    return new std._Scalar_ptr_iterator_tag();
  }

  /// <summary>
  /// num is the element count from the byte span. Three ints give 12 bytes, so the copy returns
  /// _Dest+3. memmove_s copes with overlapping ranges, and an empty range copies nothing and
  /// returns _Dest.
  /// </summary>
  internal static int* CopyInts(
    int* _First,
    int* _Last,
    int* _Dest,
    std.random_access_iterator_tag _0,
    std._Scalar_ptr_iterator_tag _1,
    std._Range_checked_iterator_tag _2)
  {
    int num = (int) (((byte*) _Last - (byte*) _First) / 4);
    int* num1 = (int*) ((byte*) _Dest + num * 4);
    if (num > 0)
      memmove_s((void*) _Dest, (uint) (num * 4), (void*) _First, (uint) (num * 4));
    return num1;
  }

  /// <summary>
  /// Steps 32 bytes at a time until it reaches _Last, so the span must be a whole number of tags
  /// for the loop to stop.
  /// </summary>
  internal static void DestroyTagRange(
    MailMergeDocumentOp.MailMergeTag* _First,
    MailMergeDocumentOp.MailMergeTag* _Last,
    std.TagAllocator* _Al,
    std._Nonscalar_ptr_iterator_tag _3 = default)
  {
    while (_First != _Last)
    {
      DestroyTagElement(_Al, _First);
      _First = (MailMergeDocumentOp.MailMergeTag*) ((byte*) _First + 32);
    }
  }

  /// <summary>
  /// Ints need no teardown, so the body is empty.
  /// </summary>
  internal static void DestroyIntRange(
    int* _First,
    int* _Last,
    std.PointerRelocator* _Al,
    std._Scalar_ptr_iterator_tag _3)
  {
  }

  internal static std._Nonscalar_ptr_iterator_tag GetItemIteratorTag(
    std.DataSourceSizeView** IterCat,
    std.DataSourceSizeView** PtrCat)
  {
    return new std._Nonscalar_ptr_iterator_tag();
  }

  /// <summary>
  /// Steps 24 bytes per entry; the span must be a multiple of 24 to end exactly on _Last.
  /// </summary>
  internal static void DestroyEntryRange(
    std.DataSourceSizeView* _First,
    std.DataSourceSizeView* _Last,
    std.PointerSwapper* _Al,
    std._Nonscalar_ptr_iterator_tag _3 = default)
  {
    while (_First != _Last)
    {
      DestroyKsElement(_Al, _First);
      _First = (std.DataSourceSizeView*) ((byte*) _First + 24);
    }
  }

  internal static std._Nonscalar_ptr_iterator_tag GetStringIteratorTag(typ_String** IterCat, typ_String** PtrCat)
  {
    return new std._Nonscalar_ptr_iterator_tag();
  }

  /// <summary>
  /// Steps 28 bytes per string; the span must be a multiple of 28 to end exactly on _Last.
  /// </summary>
  internal static void DestroyStringRange(
    typ_String* _First,
    typ_String* _Last,
    std.ListSizeInfo* _Al,
    std._Nonscalar_ptr_iterator_tag _3 = default)
  {
    while (_First != _Last)
    {
      DestroyStringElement(_Al, _First);
      _First = (typ_String*) ((byte*) _First + 28);
    }
  }
}
