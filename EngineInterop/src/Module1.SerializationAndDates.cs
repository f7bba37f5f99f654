/*
 * Gives flat, pointer-and-offset access to native merge operators, MFC-style archive objects,
 * scratch buffers, Julian-day date arithmetic, and standard-container iterators. The
 * merge-operator assignment helpers form a chain: each level copies its base first, then its own
 * fields. Each archive Serialize* method runs its base step first, then takes a storing branch and
 * a loading branch that must move the same fields in the same order. The byte and wide buffers
 * share one layout: the first 32-bit slot points either at inline storage four bytes later or at a
 * malloc block. The date helpers convert month/day/year to a day number and back.
 */
using System;
using System.Runtime.InteropServices;
using ATL;
using std;

internal partial class Module1
{
    /// <summary>
    /// The operator counts as unset when the 32-bit field at offset 40 is zero; IsSet further down
    /// returns the negation of this check.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsUnset(umm_MergeOperator* b) => 0 == *(int*)(checked(unchecked((nint)b) + 40));
    internal unsafe static void SerializeCanvas(umm_MergeOperator* b, prs_PersistentObject* rCanvas)
    {
    }
    internal unsafe static void SerializeFace(umm_MergeOperator* b, prs_PersistentObject* rFace)
    {
    }
    internal unsafe static void SerializeLayer(umm_MergeOperator* b, prs_PersistentObject* rLayer)
    {
    }
    internal unsafe static void SerializeText(umm_MergeOperator* b, prs_PersistentObject* rText)
    {
    }
    internal unsafe static void DeserializeText(umm_MergeOperator* b, prs_PersistentObject* rText)
    {
    }
    /// <summary>
    /// Offset 32 holds the original document and offset 36 holds the merge document, each as a
    /// 32-bit value; SetDocuments writes both slots together.
    /// </summary>
    internal unsafe static doc_DocDocument* GetOriginalDocument(umm_MergeOperator* b) => (doc_DocDocument*)*(int*)(checked(unchecked((nint)b) + 32));
    internal unsafe static doc_DocDocument* GetMergeDocument(umm_MergeOperator* b) => (doc_DocDocument*)*(int*)(checked(unchecked((nint)b) + 36));
    internal unsafe static void SetDocuments(umm_MergeOperator* b, doc_DocDocument* rOriginalDocument, doc_DocDocument* rMergeDocument)
    {
        *(int*)(checked(unchecked((nint)b) + 32)) = (int)rOriginalDocument;
        *(int*)(checked(unchecked((nint)b) + 36)) = (int)rMergeDocument;
    }
    /// <summary>
    /// The dispose, deleter-lookup and release helpers for each handle type follow one pattern:
    /// dispose passes the 32-bit value at offset 12 to a per-type routine, and release casts the
    /// object to sp_counted_base and hands it to xui.
    /// </summary>
    internal unsafe static void DisposeHandle(boost.detail.abr* b) => yuw(*(int*)(checked(unchecked((nint)b) + 12)));
    internal unsafe static void* GetDeleterHandle(boost.detail.abr* b, type_info* c) => null;
    internal unsafe static void ReleaseHandleCount(boost.detail.abr* b) => xui((boost.detail.sp_counted_base*)b);
    /// <summary>
    /// Assigns a range-of-faces operator, returning b so calls can be chained.
    /// </summary>
    internal unsafe static umm_RangeOfFacesOperator* AssignRangeOfFaces(umm_RangeOfFacesOperator* b, umm_RangeOfFacesOperator* value)
    {
        // The per-face base, and through it the tag base, is copied first, so every inherited
        // field is set before the range bounds.
        AssignReplacePerFace((umm_ReplacePerFaceOperator*)b, (umm_ReplacePerFaceOperator*)value);
        // Skipping self-assignment leaves the range start (offset 88) and end (offset 92)
        // unchanged when b and value are the same object.
        if ((nint)value != (nint)b)
        {
            *(int*)(checked(unchecked((nint)b) + 88)) = *(int*)(checked(unchecked((nint)value) + 88));
            *(int*)(checked(unchecked((nint)b) + 92)) = *(int*)(checked(unchecked((nint)value) + 92));
        }
        return b;
    }
    /// <summary>
    /// An empty range reports no previous tag without calling ywl; otherwise the answer comes from
    /// ywl on the tag-operator view.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasPreviousTag(umm_RangeOfFacesOperator* b) => !IsEmptyRange(b) ? ywl((umm_ReplaceTagsOperator*)b) : false;
    /// <summary>
    /// An empty range reports no next tag; otherwise HasMoreTags decides, from the data source and
    /// the selection index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasNextTag(umm_RangeOfFacesOperator* b) => !IsEmptyRange(b) ? HasMoreTags((umm_ReplaceTagsOperator*)b) : false;
    /// <summary>
    /// Empty means the start at 88 is greater than the end at 92, so the bounds are inclusive:
    /// start 5 and end 5 is not empty, while start 6 and end 5 is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyRange(umm_RangeOfFacesOperator* b) => 1 == ((*(int*)(checked(unchecked((nint)b) + 88)) > *(int*)(checked(unchecked((nint)b) + 92))) ? 1 : 0);
    internal unsafe static void DisposeRangeHandle(boost.detail.abu* b) => yvm(*(int*)(checked(unchecked((nint)b) + 12)));
    internal unsafe static void* GetRangeDeleterHandle(boost.detail.abu* b, type_info* c) => null;
    internal unsafe static void ReleaseRangeHandleCount(boost.detail.abu* b) => xui((boost.detail.sp_counted_base*)b);
    /// <summary>
    /// Copies the tag base first, then the per-face fields, returning b.
    /// </summary>
    internal unsafe static umm_ReplacePerFaceOperator* AssignReplacePerFace(umm_ReplacePerFaceOperator* b, umm_ReplacePerFaceOperator* value)
    {
        AssignReplaceTags((umm_ReplaceTagsOperator*)b, (umm_ReplaceTagsOperator*)value);
        // Bytes at 52, 68 and 69 and ints at 56, 60 and 64 are copied unchanged. The ints at 72
        // and 76 are zeroed rather than copied, so the target starts those two fields fresh. The
        // two counter slots at 80 and 84 are copied.
        if ((nint)value != (nint)b)
        {
            *(byte*)(checked(unchecked((nint)b) + 52)) = *(byte*)(checked(unchecked((nint)value) + 52));
            *(int*)(checked(unchecked((nint)b) + 56)) = *(int*)(checked(unchecked((nint)value) + 56));
            *(int*)(checked(unchecked((nint)b) + 60)) = *(int*)(checked(unchecked((nint)value) + 60));
            *(int*)(checked(unchecked((nint)b) + 64)) = *(int*)(checked(unchecked((nint)value) + 64));
            *(byte*)(checked(unchecked((nint)b) + 68)) = *(byte*)(checked(unchecked((nint)value) + 68));
            *(byte*)(checked(unchecked((nint)b) + 69)) = *(byte*)(checked(unchecked((nint)value) + 69));
            *(int*)(checked(unchecked((nint)b) + 72)) = 0;
            *(int*)(checked(unchecked((nint)b) + 76)) = 0;
            *(int*)(checked(unchecked((nint)b) + 80)) = *(int*)(checked(unchecked((nint)value) + 80));
            *(int*)(checked(unchecked((nint)b) + 84)) = *(int*)(checked(unchecked((nint)value) + 84));
        }
        return b;
    }
    /// <summary>
    /// Treats offset 80 as an int array indexed by the value at 64, and offset 56 as the limit.
    /// With limit 3 the selected counter goes 1, 2, then reaches 3, is reset to 0, and ywq is
    /// called on the tag-operator view.
    /// </summary>
    internal unsafe static void AdvanceFaceCounter(umm_ReplacePerFaceOperator* b)
    {
        *(int*)(checked(unchecked((nint)b) + 80 + *(int*)(checked(unchecked((nint)b) + 64)) * 4)) = *(int*)(checked(unchecked((nint)b) + 80 + *(int*)(checked(unchecked((nint)b) + 64)) * 4)) + 1;
        // The comparison is limit <= counter, so ywq runs on the increment that reaches the limit,
        // not the one after it.
        if (*(int*)(checked(unchecked((nint)b) + 56)) <= *(int*)(checked(unchecked((nint)b) + 80 + *(int*)(checked(unchecked((nint)b) + 64)) * 4)))
        {
            *(int*)(checked(unchecked((nint)b) + 80 + *(int*)(checked(unchecked((nint)b) + 64)) * 4)) = 0;
            ywq((umm_ReplaceTagsOperator*)b);
        }
    }
    internal unsafe static void DisposeTagHandle(boost.detail.abv* b) => ywf(*(int*)(checked(unchecked((nint)b) + 12)));
    internal unsafe static void* GetTagDeleterHandle(boost.detail.abv* b, type_info* c) => null;
    internal unsafe static void ReleaseTagHandleCount(boost.detail.abv* b) => xui((boost.detail.sp_counted_base*)b);
    /// <summary>
    /// The lowest level of the assignment chain: yub handles the merge-operator base, then this
    /// level copies the data source pointer (offset 44) and the selection index (offset 48).
    /// </summary>
    internal unsafe static umm_ReplaceTagsOperator* AssignReplaceTags(umm_ReplaceTagsOperator* b, umm_ReplaceTagsOperator* value)
    {
        yub((umm_MergeOperator*)b, (umm_MergeOperator*)value);
        if ((nint)value != (nint)b)
        {
            *(int*)(checked(unchecked((nint)b) + 44)) = *(int*)(checked(unchecked((nint)value) + 44));
            *(int*)(checked(unchecked((nint)b) + 48)) = *(int*)(checked(unchecked((nint)value) + 48));
        }
        return b;
    }
    /// <summary>
    /// With a data source at 44, a tag remains while the source's entry count exceeds the index at
    /// 48; count 3 with index 2 gives true, and index 3 gives false. With no source, the result is
    /// true only while the index is zero or negative.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasMoreTags(umm_ReplaceTagsOperator* b) => 0 != *(int*)(checked(unchecked((nint)b) + 44)) ? GetSourceEntryCount((add_DataSource*)*(int*)(checked(unchecked((nint)b) + 44))) > *(int*)(checked(unchecked((nint)b) + 48)) : 0 >= *(int*)(checked(unchecked((nint)b) + 48));
    /// <summary>
    /// The selection index at offset 48 is the same field HasMoreTags compares against the entry
    /// count.
    /// </summary>
    internal unsafe static int GetSelectionIndex(umm_ReplaceTagsOperator* b) => *(int*)(checked(unchecked((nint)b) + 48));
    internal unsafe static void SetSelectionIndex(umm_ReplaceTagsOperator* b, int nSelectionIndex) => *(int*)(checked(unchecked((nint)b) + 48)) = nSelectionIndex;
    internal unsafe static void DisposeSelectionHandle(boost.detail.abx* b) => yxa(*(int*)(checked(unchecked((nint)b) + 12)));
    internal unsafe static void* GetSelectionDeleterHandle(boost.detail.abx* b, type_info* c) => null;
    internal unsafe static void ReleaseSelectionHandleCount(boost.detail.abx* b) => xui((boost.detail.sp_counted_base*)b);
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSet(umm_TranslateObjectOperator* b) => !IsUnset((umm_MergeOperator*)b);
    /// <summary>
    /// Each float coordinate is cast to int, which truncates toward zero: 2.7 becomes 2 and -2.7
    /// becomes -2. Same-address calls are skipped.
    /// </summary>
    internal unsafe static IntPoint* CopyFloatPointAsInt(IntPoint* b, FloatPoint* refPt)
    {
        if ((nint)refPt != (nint)b)
        {
            *(int*)b = (int)(*(float*)refPt);
            *(int*)(checked(unchecked((nint)b) + 4)) = (int)(*(float*)(checked(unchecked((nint)refPt) + 4)));
        }
        return b;
    }
    internal unsafe static void DisposeObjectHandle(boost.detail.aby* b) => yxr(*(int*)(checked(unchecked((nint)b) + 12)));
    internal unsafe static void* GetObjectDeleterHandle(boost.detail.aby* b, type_info* c) => null;
    internal unsafe static void ReleaseObjectHandleCount(boost.detail.aby* b) => xui((boost.detail.sp_counted_base*)b);
    internal unsafe static CRuntimeClass* GetDescriptorOfFrame() => abox();
    /// <summary>
    /// Offsets 0, 8 and 16 are treated as three consecutive CTime values, each cleared by
    /// ClearTime; b is returned for chaining.
    /// </summary>
    internal unsafe static CFileStatus* ResetFileTimes(CFileStatus* b)
    {
        ClearTime((CTime*)b);
        ClearTime((CTime*)(checked(unchecked((nint)b) + 8)));
        ClearTime((CTime*)(checked(unchecked((nint)b) + 16)));
        return b;
    }
    /// <summary>
    /// Returns 1 or 0 rather than bool, based on the count field at offset 12.
    /// </summary>
    internal unsafe static int IsMapEmpty(CMapWordToOb* b) => (0 == *(int*)(checked(unchecked((nint)b) + 12))) ? 1 : 0;
    /// <summary>
    /// Registers pNewClass through AfxClassInit as a side effect and returns b unchanged.
    /// </summary>
    internal unsafe static AFX_CLASSINIT* InitClassInit(AFX_CLASSINIT* b, CRuntimeClass* pNewClass)
    {
        AfxClassInit(pNewClass);
        return b;
    }
    internal unsafe static CRuntimeClass* GetDescriptorOfAddress() => abox();
    /// <summary>
    /// nlw runs first for the CObject base. The storing branch then writes the seven strings at
    /// offsets 4 through 28, in order, through WriteDbString.
    /// </summary>
    internal unsafe static void SerializeAddress(EventPlanner.CAddress* b, CArchive* ar)
    { 
        nlw((CObject*)b, ar);
        if (pye(ar) != 0)
        {
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 4)));
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 8)));
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 12)));
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 16)));
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 20)));
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 24)));
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 28)));
        }
        else if (IsLoadingArchive(ar) != 0)
        {
            // Loading reads the same slots in the same order with yys; a stored archive always
            // contains seven strings.
            yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 4)));
            yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 8)));
            yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 12)));
            yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 16)));
            yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 20)));
            yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 24)));
            // The seventh string, at offset 28, is read only while the static mmk is zero;
            // otherwise that slot keeps its previous contents.
            if (mmk == 0)
            { 
                yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 28)));
            }
        }
    }
    /// <summary>
    /// Copies each of the seven string slots with zoi; self-assignment is skipped, and b is
    /// returned for chaining.
    /// </summary>
    internal unsafe static EventPlanner.CAddress* AssignAddress(EventPlanner.CAddress* b, EventPlanner.CAddress* Address)
    {
        if ((nint)Address != (nint)b)
        {
            zoi((AtlSlot*)(checked(unchecked((nint)b) + 4)), (AtlSlot*)(checked(unchecked((nint)Address) + 4)));
            zoi((AtlSlot*)(checked(unchecked((nint)b) + 8)), (AtlSlot*)(checked(unchecked((nint)Address) + 8)));
            zoi((AtlSlot*)(checked(unchecked((nint)b) + 12)), (AtlSlot*)(checked(unchecked((nint)Address) + 12)));
            zoi((AtlSlot*)(checked(unchecked((nint)b) + 16)), (AtlSlot*)(checked(unchecked((nint)Address) + 16)));
            zoi((AtlSlot*)(checked(unchecked((nint)b) + 20)), (AtlSlot*)(checked(unchecked((nint)Address) + 20)));
            zoi((AtlSlot*)(checked(unchecked((nint)b) + 24)), (AtlSlot*)(checked(unchecked((nint)Address) + 24)));
            zoi((AtlSlot*)(checked(unchecked((nint)b) + 28)), (AtlSlot*)(checked(unchecked((nint)Address) + 28)));
        }
        return b;
    }
    /// <summary>
    /// The value from zpa is written as the length with the wide flag 1, then doubled to give the
    /// byte count for the character data, so a length of 5 writes 10 bytes after the length prefix.
    /// </summary>
    internal unsafe static CArchive* WriteDbString(CArchive* b, AtlSlot* str)
    {
        AfxWriteStringLength(b, (uint)zpa((dd*)str), 1);
        aalw(b, (void*)zot((dd*)str), (uint)(zpa((dd*)str) * 2));
        return b;
    }
    /// <summary>
    /// The pointer slot is zeroed before allocation, so a later release never sees stale data.
    /// </summary>
    internal unsafe static aca* InitByteBuffer(aca* b, uint nElements)
    {
        *(int*)b = 0;
        AllocByteBuffer(b, nElements);
        return b;
    }
    /// <summary>
    /// The block is freed only when the pointer slot does not point at the inline storage at offset
    /// 4. A zero pointer still reaches free, which does nothing for null under the C standard.
    /// </summary>
    internal unsafe static void ReleaseByteBuffer(aca* b)
    {
        if (!(*(int*)b == (checked(unchecked((nint)b) + 4))))
        {
            FreeByteBuffer(b);
        }
    }
    /// <summary>
    /// Returns whichever storage the pointer slot currently refers to, inline or heap.
    /// </summary>
    internal unsafe static sbyte* GetByteBufferPointer(aca* b) => (sbyte*)*(int*)b;
    internal unsafe static acb* InitWideBuffer(acb* b, uint nElements)
    {
        *(int*)b = 0;
        AllocWideBuffer(b, nElements);
        return b;
    }
    internal unsafe static void ReleaseWideBuffer(acb* b)
    {
        if (!(*(int*)b == (checked(unchecked((nint)b) + 4))))
        {
            FreeWideBuffer(b);
        }
    }
    internal unsafe static char* GetWideBufferPointer(acb* b) => (char*)*(int*)b;
    /// <summary>
    /// yzh combines the element count with element size 1 here and 2 in AllocWideBuffer before the
    /// size test.
    /// </summary>
    internal unsafe static sbyte* AllocByteBuffer(aca* b, uint nElements) => AllocSmallOrHeapBytes(b, yzh(nElements, 1u));
    internal unsafe static void FreeByteBuffer(aca* b) => FreeMemory((void*)*(int*)b);
    internal unsafe static char* AllocWideBuffer(acb* b, uint nElements) => AllocSmallOrHeapChars(b, yzh(nElements, 2u));
    internal unsafe static void FreeWideBuffer(acb* b) => FreeMemory((void*)*(int*)b);
    /// <summary>
    /// Requests of up to 128 bytes point the slot at the inline area at offset 4 and avoid malloc;
    /// larger ones go to the heap. Either way the returned pointer is read back from the slot.
    /// </summary>
    internal unsafe static sbyte* AllocSmallOrHeapBytes(aca* b, uint nBytes)
    {
        if (nBytes <= 128)
        {
            *(int*)b = (int)(checked(unchecked((nint)b) + 4));
        }
        else
        {
            HeapAllocBytes(b, nBytes);
        }
        return (sbyte*)*(int*)b;
    }
    internal unsafe static char* AllocSmallOrHeapChars(acb* b, uint nBytes)
    {
        if (nBytes <= 128)
        {
            *(int*)b = (int)(checked(unchecked((nint)b) + 4));
        }
        else
        {
            HeapAllocChars(b, nBytes);
        }
        return (char*)*(int*)b;
    }
    /// <summary>
    /// The slot is written only after malloc succeeds; on null, ThrowHResult is raised with the
    /// fixed code and the slot keeps its earlier value.
    /// </summary>
    internal unsafe static void HeapAllocBytes(aca* b, uint nBytes)
    {
        sbyte* buffer = (sbyte*)MallocBytes(nBytes);
        if (buffer == null)
        {
            ThrowHResult(-2147024882);
        }
        *(int*)b = (int)buffer;
    }
    internal unsafe static void HeapAllocChars(acb* b, uint nBytes)
    {
        char* buffer = (char*)MallocBytes(nBytes);
        if (buffer == null)
        {
            ThrowHResult(-2147024882);
        }
        *(int*)b = (int)buffer;
    }
    /// <summary>
    /// Multiplies in 64 bits so overflow can be detected. 65535 × 65537 = 4294967295 fits and is
    /// stored with a return of 0. 65536 × 65536 exceeds the range, so the error code is returned
    /// and *piResult is left unwritten.
    /// </summary>
    internal unsafe static int MultiplyUintChecked(uint* piResult, uint iLeft, uint iRight)
    {
        var product = (ulong)iLeft * (ulong)iRight;
        if (product > 4294967295uL)
        {
            return -2147024809;
        }
        *piResult = (uint)product;
        return 0;
    }
    internal unsafe static void* MallocBytes(uint nBytes) => malloc(nBytes);
    internal unsafe static void FreeMemory(void* p) => free(p);
    /// <summary>
    /// Loading is indicated by bit 0 of the 32-bit mode field at offset 24.
    /// </summary>
    internal unsafe static int IsLoadingArchive(CArchive* b) => (*(int*)(checked(unchecked((nint)b) + 24)) & 1) != 0 ? 1 : 0;
    /// <summary>
    /// Counts days from the fixed base day number and reduces modulo 7. C# % keeps the sign of the
    /// dividend, so an offset of -1 gives -1, which the adjustment turns into 6; results are always
    /// in 0..6.
    /// </summary>
    internal static short GetDayOfWeek(short month, short day, short year)
    {
        int offset = unchecked((int)((long)ToJulianDay(month, day, year) - 2445127L));
        int dayOfWeek = unchecked(offset % 7);
        if (0 != dayOfWeek && 0 != ((offset < 0) ? 1 : 0))
        {
            dayOfWeek = unchecked(dayOfWeek + 7);
        }
        return checked((short)dayOfWeek);
    }
    /// <summary>
    /// Works like rounding day/7 upward: day 1 to 7 gives 1, day 8 gives 2 (8 → 1 → -6, counter 1 →
    /// 2 → 3, minus 1). Zero or negative days return 0.
    /// </summary>
    internal static short GetWeekNumber(short day)
    {
        short weekNumber = 1;
        while (day > 0)
        {
            day = checked((short)unchecked(day - 7));
            weekNumber = checked((short)unchecked(weekNumber + 1));
        }
        return checked((short)unchecked(weekNumber - 1));
    }
    /// <summary>
    /// The month length is the difference between the day numbers of this month's first day and the
    /// next month's first day, which covers leap years without a separate rule.
    /// </summary>
    internal static short GetDaysInMonth(int month, int year)
    {
        uint julian = ToJulianDay(month, 1, year);
        month = unchecked(month + 1);
        // December rolls over to January of the following year, so the next first-of-month is
        // still valid.
        if (month > 12)
        {
            month = 1;
            year = unchecked(year + 1);
        }
        return checked((short)unchecked((long)ToJulianDay(month, 1, year) - (long)julian));
    }
    /// <summary>
    /// Months are shifted so March is 0 and February is 11 of the previous year, which puts the
    /// leap day at the end of the shifted year. Each term adds whole days: (month*153+2)/5 gives 0
    /// for month 0, 31 for month 1 and 337 for month 11. For month 3, day 1, year 100: century 1,
    /// year 0, giving 36524 + 0 + 0 + 1721120 = 1757644.
    /// </summary>
    internal static uint ToJulianDay(int month, int day, int year)
    {
        if (month > 2)
        {
            month = month - 3;
        }
        else
        {
            month = month + 9;
            year = year - 1;
        }
        int century = year / 100;
        year = year - century * 100;
        // Century and year-in-century are handled separately so the 146097/4 term applies the
        // century leap rule and the 1461/4 term applies the four-year rule.
        uint julian = (uint)(century * 146097 / 4);
        julian = julian + (uint)(year * 1461 / 4);
        julian = julian + (uint)((month * 153 + 2) / 5);
        julian = julian + (uint)(day + 1721119);
        return julian;
    }
    /// <summary>
    /// Same reduction as GetDayOfWeek but starting from a ready day number. Here the cast is
    /// checked, so day numbers far enough above the base to exceed the int range throw
    /// OverflowException.
    /// </summary>
    internal static short GetDayOfWeekFromJulian(uint julian)
    {
        int offset = checked((int)(unchecked((long)julian - 2445127L)));
        int dayOfWeek = unchecked(offset % 7);
        if (0 != dayOfWeek && 0 != ((offset < 0) ? 1 : 0))
        {
            dayOfWeek = unchecked(dayOfWeek + 7);
        }
        return checked((short)dayOfWeek);
    }
    /// <summary>
    /// Inverts ToJulianDay with the same March-based months. 1757644 traces to century 1,
    /// year-in-century 0, shifted month 0 and day 1, which gives month 3, day 1, year 100. The
    /// arithmetic is unsigned, so inputs below 1721119 wrap around.
    /// </summary>
    internal unsafe static void FromJulianDay(uint julian, short* pMonth, short* pDay, short* pYear)
    {
        julian = julian - 1721119u;
        uint year = (julian * 4u - 1u) / 146097u;
        julian = julian * 4u - 1u - year * 146097u;
        uint day = julian / 4u;
        julian = (day * 4u + 3u) / 1461u;
        day = day * 4u + 3u - julian * 1461u;
        day = (day + 4u) / 4u;
        uint month = (day * 5u - 3u) / 153u;
        day = day * 5u - 3u - month * 153u;
        day = (day + 5u) / 5u;
        year = year * 100u + julian;
        // Shifted months 0..9 are March through December; 10 and 11 are January and February of
        // the next year, hence the year increment.
        if (month < 10u)
        {
            month = month + 3u;
        }
        else
        {
            month = month - 9u;
            year = year + 1u;
        }
        *pMonth = unchecked((short)month);
        *pDay = unchecked((short)day);
        *pYear = unchecked((short)year);
    }
    /// <summary>
    /// Returns the address of an array embedded at offset 24, not a pointer read from the object.
    /// </summary>
    internal unsafe static EventPlanner.CPersonIDArray* GetPersonIds(EventPlanner.CReminder* b) => (EventPlanner.CPersonIDArray*)((checked(unchecked((nint)b) + 24)));
    internal unsafe static ushort GetReminderFlags(EventPlanner.CReminder* b) => *(ushort*)(checked(unchecked((nint)b) + 46));
    /// <summary>
    /// Type values 1 and 2 at offset 44 both count as timed.
    /// </summary>
    internal unsafe static int IsTimedReminder(EventPlanner.CReminder* b) => (*(ushort*)(checked(unchecked((nint)b) + 44)) == 1 || *(ushort*)(checked(unchecked((nint)b) + 44)) == 2) ? 1 : 0;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryResetState()
    {
        mrc = false;
        return zaj();
    }
    /// <summary>
    /// Stores the raw pointer without destroying any previous one; ReplaceEngineData is the call
    /// that destroys the old pointer.
    /// </summary>
    internal unsafe static ach* SetEngineData(ach* b, EventPlanner.EngineData* _Ptr)
    {
        *(int*)b = (int)_Ptr;
        return b;
    }
    /// <summary>
    /// Destroys the owned object but leaves the slot holding the old pointer, so the slot must be
    /// overwritten or discarded afterwards.
    /// </summary>
    internal unsafe static void ReleaseEngineData(ach* b)
    {
        EventPlanner.EngineData* engineData = (EventPlanner.EngineData*)*(int*)b;
        if (engineData != null)
        {
            DestroyEngineData(engineData, 1u);
        }
    }
    /// <summary>
    /// The old object is destroyed only when it differs from _Ptr, so re-installing the same
    /// pointer does not destroy what is being stored.
    /// </summary>
    internal unsafe static void ReplaceEngineData(ach* b, EventPlanner.EngineData* _Ptr)
    {
        if (!((nint)_Ptr == (nint)(*(int*)b)))
        {
            EventPlanner.EngineData* engineData = (EventPlanner.EngineData*)*(int*)b;
            if (engineData != null)
            {
                DestroyEngineData(engineData, 1u);
            }
        }
        *(int*)b = (int)_Ptr;
    }
    /// <summary>
    /// zah always runs; the memory is released with delete only when bit 0 of c is set. Both
    /// callers here pass 1.
    /// </summary>
    internal unsafe static void* DestroyEngineData(EventPlanner.EngineData* b, uint c)
    {
        zah(b);
        if ((c & 1u) != 0u)
        {
            delete((void*)b);
        }
        return (void*)b;
    }
    internal unsafe static void CleanupExceptionLink(AFX_EXCEPTION_LINK* b) => AfxTryCleanup();
    internal unsafe static void DisposeException(CException* b) => nls((CObject*)b);
    internal unsafe static CRuntimeClass* GetEventClass() => abox();
    /// <summary>
    /// Storing writes the ushort at 4, the string at 8, then eight ushorts from 12 to 26; loading
    /// below reads exactly the same sequence, so the two lists must change together.
    /// </summary>
    internal unsafe static void SerializeEvent(EventPlanner.CEvent* b, CArchive* ar)
    {
        nlw((CObject*)b, ar);
        if (pye(ar) != 0)
        {
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 4)));
            WriteDbString(ar, (AtlSlot*)(checked(unchecked((nint)b) + 8)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 12)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 14)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 16)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 18)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 20)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 22)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 24)));
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 26)));
        }
        else if (IsLoadingArchive(ar) != 0)
        {
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 4)));
            yys(ar, (AtlSlot*)(checked(unchecked((nint)b) + 8)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 12)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 14)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 16)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 18)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 20)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 22)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 24)));
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 26)));
        }
    }
    internal unsafe static ushort GetEventId(EventPlanner.CEvent* b) => *(ushort*)(checked(unchecked((nint)b) + 4));
    internal unsafe static CRuntimeClass* GetEventClassAlt() => abpq();
    /// <summary>
    /// Writes newValue into the slot that abpk returns for key.
    /// </summary>
    internal unsafe static void SetMapEntry(CMapWordToOb* b, ushort key, CObject* newValue)
    {
        *(int*)abpk(b, key) = (int)newValue;
    }
    /// <summary>
    /// Returns the element of the node at *rPosition and moves the position to the pointer held in
    /// the node's first field. Starting from GetHeadPosition and repeating until the position is
    /// null visits each element once. A null position throws.
    /// </summary>
    internal unsafe static CObject** GetNextListElement(CObList* b, __POSITION** rPosition)
    {
        CObList.CNode* pOldNode = (CObList.CNode*)*(int*)rPosition;
        if (pOldNode == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = (int)(*(int*)pOldNode);
        // The element pointer lives 8 bytes into the node.
        return checked((CObject**)(unchecked((nint)pOldNode) + 8));
    }
    internal unsafe static __POSITION* GetHeadPosition(CObList* b) => (__POSITION*)*(int*)(checked(unchecked((nint)b) + 4));
    internal unsafe static int IsListEmpty(CObList* b) => (0 == *(int*)(checked(unchecked((nint)b) + 12))) ? 1 : 0;
    /// <summary>
    /// Points the buffer at its inline area before converting, so ResizeBuffer can start from the
    /// inline storage.
    /// </summary>
    internal unsafe static xw* InitFromSz(xw* b, sbyte* psz)
    {
        *(int*)b = (int)(checked(unchecked((nint)b) + 4));
        ConvertMultiByteToWide(b, psz, GetDefaultCodePage());
        return b;
    }
    /// <summary>
    /// Passes the inline address and its 128 capacity so FreeBuffer can tell inline storage from a
    /// heap block.
    /// </summary>
    internal unsafe static void ReleaseWideString(xw* b) => FreeBuffer((char*)*(int*)b, (char*)(checked(unchecked((nint)b) + 4)), 128);
    internal unsafe static char* GetWideChars(xw* b) => (char*)*(int*)b;
    /// <summary>
    /// A null source leaves the pointer slot zero. Otherwise the length includes the terminator, so
    /// the converted text is terminated as well.
    /// </summary>
    internal unsafe static void ConvertMultiByteToWide(xw* b, sbyte* psz, uint nCodePage)
    {
        if (psz == null)
        {
            *(int*)b = 0;
        }
        else
        {
            int sourceLength = lstrlenA(psz) + 1;
            int bufferLength = sourceLength;
            ResizeBuffer((char**)b, bufferLength, (char*)(checked(unchecked((nint)b) + 4)), 128);
            int failed;
            if (0 == MultiByteToWideChar(nCodePage, 0u, psz, sourceLength, *(int*)b, bufferLength))
            {
                failed = 1;
            }
            else
            {
                failed = 0;
            }
            // On error 122 the converter is called with a zero output size, which returns the
            // required character count; the buffer is resized to that count and the conversion is
            // retried once.
            if (failed != 0 && GetLastError() == 122u)
            {
                bufferLength = MultiByteToWideChar(nCodePage, 0u, psz, sourceLength, 0, 0);
                ResizeBuffer((char**)b, bufferLength, (char*)(checked(unchecked((nint)b) + 4)), 128);
                if (0 == MultiByteToWideChar(nCodePage, 0u, psz, sourceLength, *(int*)b, bufferLength))
                {
                    failed = 1;
                }
                else
                {
                    failed = 0;
                }
            }
            // Any failure remaining after the retry is raised through ThrowLastError.
            if (failed != 0)
            {
                ThrowLastError();
            }
        }
    }
    /// <summary>
    /// Returns the masked value, 512 or 0, rather than 1 or 0.
    /// </summary>
    internal unsafe static int HasPersonFlag512(EventPlanner.CPerson* b) => *(ushort*)(checked(unchecked((nint)b) + 20)) & 512;
    internal unsafe static CRuntimeClass* GetPersonClass() => abox();
    internal unsafe static CRuntimeClass* GetPersonListClass() => abps();
    /// <summary>
    /// abpr handles the map base first, then the ushort at offset 28 is written or read in the
    /// matching branch; SerializePersonList and SerializeReminderList use the same layout.
    /// </summary>
    internal unsafe static void SerializeFamilyList(EventPlanner.CFamilyList* b, CArchive* ar)
    { 
        abpr((CMapWordToOb*)b, ar);
        if (pye(ar) != 0)
        {
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 28)));
        }
        else if (IsLoadingArchive(ar) != 0)
        {
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 28)));
        }
    }
    internal unsafe static CRuntimeClass* GetFamilyListClass() => abox();
    internal unsafe static CRuntimeClass* GetPersonListDescriptor() => abps();
    internal unsafe static CRuntimeClass* GetPersonIdArrayClass() => abpx();
    internal unsafe static void SerializePersonIds(EventPlanner.CPersonIDArray* b, CArchive* ar)
    { 
        abpu((CWordArray*)b, ar);
        if (pye(ar) != 0)
        {
        }
        else
        {
            IsLoadingArchive(ar);
        }
    }
    internal unsafe static void SerializePersonList(EventPlanner.CPersonList* b, CArchive* ar)
    { 
        abpr((CMapWordToOb*)b, ar);
        if (pye(ar) != 0)
        {
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 28)));
        }
        else if (IsLoadingArchive(ar) != 0)
        {
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 28)));
        }
    }
    internal unsafe static int GetWordArraySize(CWordArray* b) => *(int*)(checked(unchecked((nint)b) + 8));
    internal unsafe static AtlSlot* GetEventDbPointer(EventPlanner.CEvent* b) => (AtlSlot*)((checked(unchecked((nint)b) + 8)));
    internal unsafe static short GetReminderOffset(EventPlanner.CReminder* b) => *(short*)(checked(unchecked((nint)b) + 64));
    /// <summary>
    /// True for type 1 or 2 at offset 44, or when bit 8192 is set in the flags at offset 46.
    /// </summary>
    internal unsafe static int IsReminderSuppressed(EventPlanner.CReminder* b) => (*(ushort*)(checked(unchecked((nint)b) + 44)) == 1 || *(ushort*)(checked(unchecked((nint)b) + 44)) == 2 || (*(ushort*)(checked(unchecked((nint)b) + 46)) & 8192) != 0) ? 1 : 0;
    internal unsafe static CRuntimeClass* GetReminderClass() => abox();
    internal unsafe static ushort GetReminderType(EventPlanner.CReminder* b) => *(ushort*)(checked(unchecked((nint)b) + 44));
    internal unsafe static CRuntimeClass* GetReminderListClass() => abps();
    internal unsafe static void SerializeReminderList(EventPlanner.CReminderList* b, CArchive* ar)
    { 
        abpr((CMapWordToOb*)b, ar);
        if (pye(ar) != 0)
        {
            zbm(ar, *(ushort*)(checked(unchecked((nint)b) + 28)));
        }
        else if (IsLoadingArchive(ar) != 0)
        {
            zbl(ar, (ushort*)(checked(unchecked((nint)b) + 28)));
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPropertyNameLess(tbl_PropertyName* b, tbl_PropertyName* rhs) => *(int*)b < *(int*)rhs;
    internal unsafe static void ClearMapBase(acm* b) => zgn((ack*)b);
    /// <summary>
    /// The first node is taken from the link held by the head node whose pointer is stored at
    /// offset 24.
    /// </summary>
    internal unsafe static TreeList.const_iterator* GetBeginIterator(TreeList* b, TreeList.const_iterator* c)
    {
        InitConstIterator(c, (std.jd._Node*)*(int*)*(int*)(checked(unchecked((nint)b) + 24)), b);
        return c;
    }
    internal unsafe static TreeValue* GetIteratorTarget(TreeList.const_iterator* b) => GetHashIteratorTarget(b);
    internal unsafe static std.aco.const_iterator* GetFirstConstIterator(std.aco* b, std.aco.const_iterator* c)
    {
        InitConstIterator(c, (std.acy._Node*)*(int*)(GetListHeadLink(b)), b);
        return c;
    }
    /// <summary>
    /// The end iterator wraps the head node at offset 24 itself, which is the node the target
    /// checks below reject.
    /// </summary>
    internal unsafe static std.aco.const_iterator* GetEndConstIterator(std.aco* b, std.aco.const_iterator* c)
    {
        InitConstIterator(c, (std.acy._Node*)*(int*)(checked(unchecked((nint)b) + 24)), b);
        return c;
    }
    internal unsafe static acq* DereferenceConstIterator(std.aco.const_iterator* b) => GetConstIteratorTarget(b);
    internal unsafe static std.aco.const_iterator* AdvanceConstIterator(std.aco.const_iterator* b)
    {
        zhl(b);
        return b;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsConstIteratorNotEqual(std.aco.const_iterator* b, std.aco.const_iterator* _Right) => !zhk(b, _Right);
    /// <summary>
    /// A position at or beyond the count from zhn triggers _invalid_parameter_noinfo. Otherwise the
    /// address is the data pointer at offset 12 plus two bytes per character.
    /// </summary>
    internal unsafe static char* GetCharAtPosition(acr* b, uint _Pos)
    {
        if (_Pos >= zhn(b))
        {
            _invalid_parameter_noinfo();
        }
        return (char*)(*(int*)(checked(unchecked((nint)b) + 12)) + unchecked((int)(_Pos * 2u)));
    }
    /// <summary>
    /// Forwards through the list, vector and leaf levels to zhg.
    /// </summary>
    internal unsafe static void ReleaseNodeChain(act* b) => ReleaseListBase((acv*)b);
    internal unsafe static void ReleaseTreeNodes(acu* b) => zhq((std.adi*)b);
    internal unsafe static void ReleaseListBase(acv* b) => ReleaseVectorBase((std.acw*)b);
    internal unsafe static void ReleaseVectorBase(std.acw* b) => ReleaseTreeLeaf((std.acx*)b);
    internal unsafe static void ReleaseTreeLeaf(std.acx* b) => zhg((std.adh*)b);
    internal unsafe static tbl_PropertyName* GetNodeKey(std.jd._Node* _Pnode) => zhu(GetTreeNodeValuePtr(_Pnode));
    internal unsafe static TreeList.const_iterator* FindHashEntry(TreeList* b, TreeList.const_iterator* c, tbl_PropertyName* _Keyval)
    {
        InitConstIterator(c, zht(b, _Keyval), b);
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareKeys(std.ip* b, tbl_PropertyName* _Left, tbl_PropertyName* _Right) => IsPropertyNameLess(_Left, _Right);
    /// <summary>
    /// Rejects an iterator that fails the ngl check or that sits on its container's head node, so
    /// the end iterator is never dereferenced.
    /// </summary>
    internal unsafe static TreeValue* GetHashIteratorTarget(TreeList.const_iterator* b)
    {
        if (!ngl((std._Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)(checked(unchecked((nint)b) + 4)) == *(int*)(checked(unchecked((nint)ngj((std._Iterator_base_aux*)b)) + 24)))
        {
            _invalid_parameter_noinfo();
        }
        return GetTreeNodeValuePtr((std.jd._Node*)*(int*)(checked(unchecked((nint)b) + 4)));
    }
    internal unsafe static std.acy._Node** GetListHeadLink(std.aco* b) => zhw(*(int*)(checked(unchecked((nint)b) + 24)));
    internal unsafe static NativeHandleEight* GetSelf(NativeHandleEight* b) => b;
    /// <summary>
    /// The node at offset 4 is set before the container is checked. A null container raises
    /// _invalid_parameter_noinfo before ngi binds the iterator to it.
    /// </summary>
    internal unsafe static std.aco.const_iterator* InitConstIterator(std.aco.const_iterator* b, std.acy._Node* _Pnode, std.aco* _Plist)
    {
        zhr((std.adj*)b);
        *(int*)(checked(unchecked((nint)b) + 4)) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        ngi((std._Iterator_base_aux*)b, (std._Container_base_aux*)_Plist);
        return b;
    }
    /// <summary>
    /// Applies the same two checks as GetHashIteratorTarget before handing the node to zhz.
    /// </summary>
    internal unsafe static acq* GetConstIteratorTarget(std.aco.const_iterator* b)
    {
        if (!ngl((std._Iterator_base_aux*)b))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)(checked(unchecked((nint)b) + 4)) == *(int*)(checked(unchecked((nint)ngj((std._Iterator_base_aux*)b)) + 24)))
        {
            _invalid_parameter_noinfo();
        }
        return zhz(*(int*)(checked(unchecked((nint)b) + 4)));
    }
}
