/*
 * Low-level helpers that read and write native objects through fixed byte offsets, in four groups.
 * First, single-pointer holders for a command controller and a report, plus flag and document
 * accessors. Second, two range-checked vector layouts sharing one shape: allocator at 0x8, begin
 * at 0xc, end at 0x10 and capacity end at 0x14, with 8-byte elements in one and 24-byte records in
 * the other; their iterators keep a container link and a position at 0x4 and are checked against
 * begin and end. Third, fixed application values and a rotation-aware rectangle rescale. Fourth,
 * copying printer settings between a PrinterSetting and locked global DEVMODEW and DEVNAMES
 * handles.
 */
using MonetData.Struct;

unsafe static partial class Module1
{
    /// <summary>
    /// Stores 1 or 0 in the single byte at offset 0x88; neighbouring bytes are left unchanged.
    /// </summary>
    internal static void SetRuntimeEnabled(pa_RuntimeDocContainer* self, bool bEnabled)
    {
        *(byte*)((int)self + 0x88) = (bEnabled ? (byte)1 : (byte)0);
    }
    internal static bool IsRuntimeActive(pa_RuntimeDocContainer* self)
    {
        // Any positive int at offset 0x84 counts as active; zero or a negative value reads as
        // inactive.
        bool isActive = (*(int*)((int)self + 0x84) > 0);

        return ((bool)isActive);
    }
    internal static doc_DocDocument* GetDocument2(DocumentHolder* self)
    {
        // Passes straight through to GetRawPointer, so null handling is whatever that call does.
        doc_DocDocument* result = GetRawPointer(self);

        return (result);
    }
    /// <summary>
    /// Overwrites the pointer slot at offset 0 directly and returns the holder so calls can be
    /// chained; nothing is done here with the pointer the slot held before.
    /// </summary>
    internal static std.gy* SetCommandController(std.gy* self, doc_CommandController* _Ptr)
    {
        *(doc_CommandController**)((uint)self+0x0) = _Ptr;

        return ((std.gy*)self);
    }
    internal static std.gy* AssignCommandController(std.gy* self, std.gy* _Right)
    {
        // TakeCommandController hands over _Right's pointer and leaves _Right null, so afterwards
        // only self refers to that controller through these holders.
        qmz(self, TakeCommandController(_Right));

        return ((std.gy*)self);
    }
    internal static doc_CommandController* GetCommandController(std.gy* self)
    {
        // Reads the slot without clearing it, unlike TakeCommandController, so the holder keeps
        // its pointer.
        doc_CommandController* result = *(doc_CommandController**)((uint)self+0x0);

        return (result);
    }
    /// <summary>
    /// Stores the pointer at offset 0 without touching whatever the slot held before; ReleaseReport
    /// is what frees a stored report.
    /// </summary>
    internal static std.gz* SetReport(std.gz* self, pa_Report* _Ptr)
    {
        *(pa_Report**)((uint)self+0x0) = _Ptr;

        return ((std.gz*)self);
    }
    internal static void ReleaseReport(std.gz* self)
    {
        pa_Report* _Ptr = *(pa_Report**)((uint)self+0x0);

        // An empty slot is skipped. Otherwise DeleteReport is called with flag 1, so qkf runs on
        // the report and its memory is also freed. The slot itself is not cleared, so it still
        // holds the freed address afterwards.
        if ((_Ptr != null))
        {
            DeleteReport(_Ptr, 1);
        }
    }
    internal static pa_Report* GetReportValue(std.gz* self)
    {
        // Same result as ReadReport; this only forwards to it.
        pa_Report* result = ReadReport(self);

        return (result);
    }
    internal static pa_Report* ReadReport(std.gz* self)
    {
        pa_Report* result = *(pa_Report**)((uint)self+0x0);

        return (result);
    }
    /// <summary>
    /// Builds a checked iterator at the begin pointer (offset 0xc); InitIterator validates it
    /// against the same container.
    /// </summary>
    internal static std.nz* AssignFromBegin(std.ny* self, std.nz* iterator)
    {
        InitVectorIterator(iterator, *(std.oa**)((uint)self+0xc), (std._Container_base_aux*)self);

        return ((std.nz*)iterator);
    }
    internal static std.nz* AssignFromEnd(std.ny* self, std.nz* iterator)
    {
        // Builds the iterator at the end pointer (offset 0x10), which is one past the last element
        // and must not be dereferenced.
        InitVectorIterator(iterator, *(std.oa**)((uint)self+0x10), (std._Container_base_aux*)self);

        return ((std.nz*)iterator);
    }
    internal static uint GetVectorSize(std.ny* self)
    {
        // Byte distance from begin to end shifted right by 3, since each element is 8 bytes. For
        // example, begin 0x1000 and end 0x1018 give 0x18 >> 3 = 3 elements.
        uint result = (uint)((*(int*)((uint)self+0x10) - *(int*)((uint)self+0xc)) >> 3);

        return ((uint)result);
    }
    internal static bool IsVectorEmpty(std.ny* self)
    {
        bool isEmpty = (GetVectorSize(self) == 0);

        return ((bool)isEmpty);
    }
    internal static void PopBackVector(std.ny* self)
    {
        // An empty vector is left unchanged rather than moving end below begin.
        if (!IsVectorEmpty(self))
        {
            // The last element starts 8 bytes before end. It is destroyed first and only then is
            // end pulled back by 8, so the size drops by exactly one.
            EraseVectorRange(self, (std.oa*)(*(int*)((uint)self+0x10)-0x8), *(std.oa**)((uint)self+0x10));
            *(int*)((uint)self+0x10) = *(int*)((uint)self+0x10)-(0x8);
        }
    }
    internal static std.oa* DereferenceVectorIterator(std.nz* self)
    {
        // Bounds checks are done in DereferenceIterator; this casts to the shared iterator layout
        // and forwards.
        std.oa* result = DereferenceIterator((std.nx*)self);

        return ((std.oa*)result);
    }
    internal static bool IteratorNotEqual(std.nx* self, std.nx* _Right)
    {
        bool notEqual = !IteratorEquals(self, _Right);

        return ((bool)notEqual);
    }
    internal static void* DeleteReport(pa_Report* self, uint flags)
    {
        qkf(self);
        // Bit 0 of flags decides whether the memory is also freed. With 0 only qkf runs, for
        // objects whose storage belongs to someone else; with 1 (as ReleaseReport passes) the
        // object is deleted too.
        if (((flags & 0x00000001) != 0))
        {
            delete(self);
        }

        return (self);
    }
    internal static void ReleaseVectorBase(std.oe* self)
    {
        qne((std.of*)self);
    }
    internal static doc_CommandController* TakeCommandController(std.gy* self)
    {
        // Read then null, so the controller moves out of this holder. Calling it a second time
        // yields null.
        doc_CommandController* result = *(doc_CommandController**)((uint)self+0x0);

        *(doc_CommandController**)((uint)self+0x0) = null;

        return (result);
    }
    /// <summary>
    /// Must run before anything else uses the vector: all three pointers are nulled first, so any
    /// earlier buffer is forgotten, not freed. A capacity of 0 returns false and allocates nothing.
    /// </summary>
    internal static bool ReserveVector(std.ny* self, uint _Capacity)
    {
        *(std.oa**)((uint)self+0xc) = null;
        *(std.oa**)((uint)self+0x10) = null;
        *(std.oa**)((uint)self+0x14) = null;
        bool reserved;

        // For a valid request, begin and end both point at the new buffer and capacity end is
        // begin + capacity*8. For example, 4 elements place capacity end 32 bytes past begin.
        if ((_Capacity == 0))
        {
            reserved = false;
        }
        else
        {
            // When the request exceeds GetVectorCapacity (0x1fffffff elements), qnl is called and
            // nothing is allocated, yet the method still returns true.
            if ((GetVectorCapacity(self) < _Capacity))
            {
                qnl();
            }
            else
            {
                *(std.oa**)((uint)self+0xc) = AllocateVectorBuffer((CopyableRefOb*)((uint)self+0x8), _Capacity);
                *(std.oa**)((uint)self+0x10) = *(std.oa**)((uint)self+0xc);
                *(int*)((uint)self+0x14) = *(int*)((uint)self+0xc)+((int)_Capacity << 3);
            }

            reserved = true;
        }

        return ((bool)reserved);
    }
    internal static void EraseVectorRange(std.ny* self, std.oa* _First, std.oa* _Last)
    {
        // The nonscalar tag selects the element-by-element DestroyVectorRange loop.
        DestroyVectorRange(_First, _Last, (CopyableRefOb*)((uint)self+0x8), new std._Nonscalar_ptr_iterator_tag());
    }
    internal static void ClearVector(std.ny* self)
    {
        // A null begin means no buffer, so only the three pointers are nulled. Otherwise live
        // elements from begin to end are destroyed before the buffer is freed.
        if ((*(std.oa**)((uint)self+0xc) != null))
        {
            EraseVectorRange(self, *(std.oa**)((uint)self+0xc), *(std.oa**)((uint)self+0x10));
            // The count passed is the full capacity ((capacity end − begin) >> 3), not the live
            // size; FreeVectorBuffer ignores it and deletes the block as a whole.
            FreeVectorBuffer((CopyableRefOb*)((uint)self+0x8), *(std.oa**)((uint)self+0xc), (uint)((*(int*)((uint)self+0x14) - *(int*)((uint)self+0xc)) >> 3));
        }

        *(std.oa**)((uint)self+0xc) = null;
        *(std.oa**)((uint)self+0x10) = null;
        *(std.oa**)((uint)self+0x14) = null;
    }
    /// <summary>
    /// The allocator carries no state, so both getting and assigning it just return self.
    /// </summary>
    internal static CopyableRefOb* GetAllocator(CopyableRefOb* self)
    {
        return ((CopyableRefOb*)self);
    }
    /// <summary>
    /// Assignment copies nothing from other; with a stateless allocator there is nothing to copy.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static CopyableRefOb* SetAllocator(CopyableRefOb* self, CopyableRefOb* other)
    {
        return ((CopyableRefOb*)self);
    }
    /// <summary>
    /// Casts to the shared iterator layout so that InitIterator's range check applies to both begin
    /// and end iterators.
    /// </summary>
    internal static std.nz* InitVectorIterator(std.nz* self, std.oa* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitIterator((std.nx*)self, _Ptr, _Pvector);

        return ((std.nz*)self);
    }
    internal static std.nz* AdvanceVectorIterator(std.nz* self)
    {
        IncrementIterator((std.nx*)self);

        return ((std.nz*)self);
    }
    internal static std.oa* DereferenceIterator(std.nx* self)
    {
        // ngl is checked first, then the position is checked against the container's end. Either
        // failure goes to the CRT invalid-parameter handler before the element address is read.
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }

        // Comparison is unsigned, and a position equal to end fails, because end is one past the
        // last element.
        if ((uint)(*(int*)((uint)self+0x4)) >= (uint)(*(int*)((uint)ngj((std._Iterator_base_aux*)self)+0x10)))
        {
            _invalid_parameter_noinfo();
        }

        std.oa* result = *(std.oa**)((uint)self+0x4);

        return ((std.oa*)result);
    }
    internal static bool IteratorEquals(std.nx* self, std.nx* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)self) || !ngk((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        // ngl and ngk are checked before comparing. Two iterators are equal only when their
        // positions at offset 0x4 are the same address.
        bool isEqual = (*(int*)((uint)self+0x4) == *(int*)((uint)_Right+0x4));

        return ((bool)isEqual);
    }
    internal static uint GetVectorCapacity(std.ny* self)
    {
        // Returns the allocator's maximum element count, 0x1fffffff, rather than the size of the
        // current buffer; ReserveVector uses it as its upper limit.
        uint result = GetMaxVectorSize((CopyableRefOb*)((uint)self+0x8));

        return ((uint)result);
    }
    internal static void FreeVectorBuffer(CopyableRefOb* self, std.oa* _Ptr, uint count)
    {
        // The count is not used; the whole block is released in one delete.
        delete(_Ptr);
    }
    internal static std.oa* AllocateVectorBuffer(CopyableRefOb* self, uint _Count)
    {
        // qnz gets _Count; the null pointer argument only carries the element type.
        std.oa* result = qnz(_Count, (std.oa*)null);

        return ((std.oa*)result);
    }
    internal static std.nz* OffsetVectorIterator(std.nz* self, int _Off)
    {
        std.nz* result = self;

        // The offset is negated, so a positive _Off moves the iterator back by _Off elements. For
        // example, _Off = 2 moves 16 bytes toward begin, with the range check in AdvanceIterator.
        AdvanceVectorIteratorBy(result, -_Off);

        return ((std.nz*)result);
    }
    internal static std.nx* InitIterator(std.nx* self, std.oa* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetIteratorBase((std.og*)self);
        // The iterator base is reset before validation. A null container, or a pointer outside
        // begin..end inclusive, goes to the invalid-parameter handler. Equality with end is
        // allowed so that end iterators can be built.
        if (((_Pvector == null) || ((uint)(*(int*)((uint)_Pvector+0xc)) > (uint)(_Ptr)) || ((uint)(_Ptr) > (uint)(*(int*)((uint)_Pvector+0x10)))))
        {
            _invalid_parameter_noinfo();
        }

        // ngi links the iterator to its container before the position is stored; later checks
        // reach the container's bounds through ngj.
        ngi((std._Iterator_base_aux*)self, _Pvector);
        *(std.oa**)((uint)self+0x4) = _Ptr;

        return ((std.nx*)self);
    }
    internal static std.nx* IncrementIterator(std.nx* self)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }

        // Stepping forward from end is rejected (unsigned compare against end), so an iterator
        // never goes past one-past-last. Each step then adds 8 bytes.
        if ((uint)(*(int*)((uint)self+0x4)) >= (uint)(*(int*)((uint)ngj((std._Iterator_base_aux*)self)+0x10)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((uint)self+0x4) = *(int*)((uint)self+0x4)+(0x8);

        return ((std.nx*)self);
    }
    internal static std.og* ResetIteratorBase(std.og* self)
    {
        // Two layers of reset end in ngh on the shared iterator base.
        ResetIteratorCore((std.oh*)self);

        return ((std.og*)self);
    }
    internal static std.oh* ResetIteratorCore(std.oh* self)
    {
        ngh((std._Iterator_base_aux*)self);

        return ((std.oh*)self);
    }
    internal static uint GetMaxVectorSize(CopyableRefOb* self)
    {
        uint result = 0x1fffffff;
        // The fallback of 1 is never taken because the constant is nonzero, so the result is
        // 0x1fffffff. Times 8 bytes that is 0xFFFFFFF8, which still fits in 32 bits.
        uint maxSize = (result > 0) ? result : 1;

        return ((uint)maxSize);
    }
    internal static std.nz* AdvanceVectorIteratorBy(std.nz* self, int _Off)
    {
        // Casts and forwards to AdvanceIterator, which does the bounds check.
        AdvanceIterator((std.nx*)self, _Off);

        return ((std.nz*)self);
    }
    internal static std.nx* AdvanceIterator(std.nx* self, int _Off)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }

        // The target is the position plus _Off*8 bytes, checked unsigned against both end and
        // begin. For example, position begin+8 with _Off = −1 lands on begin and passes, while
        // _Off = −2 falls below begin and is rejected.
        if (((uint)(*(int*)((uint)self+0x4)+(_Off << 3)) > (uint)(*(int*)((uint)ngj((std._Iterator_base_aux*)self)+0x10))) || ((uint)(*(int*)((uint)self+0x4)+(_Off << 3)) < (uint)(*(int*)((uint)ngj((std._Iterator_base_aux*)self)+0xc))))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((uint)self+0x4) = *(int*)((uint)self+0x4)+(_Off << 3);

        return ((std.nx*)self);
    }
    internal static AllocatorRebind* CopyAllocatorBase(AllocatorRebind* self, CopyableRefOb* other)
    {
        return ((AllocatorRebind*)self);
    }
    internal static std._Nonscalar_ptr_iterator_tag SelectPointerIteratorTag(std.oa** first, std.oa** last)
    {
        // Returns a fresh tag only; no arguments are read.
        std._Nonscalar_ptr_iterator_tag result = new std._Nonscalar_ptr_iterator_tag();

        return ((std._Nonscalar_ptr_iterator_tag)result);
    }
    internal static void DestroyVectorRange(std.oa* _First, std.oa* _Last, CopyableRefOb* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        // Walks in 8-byte steps until _First reaches _Last; equal pointers do nothing.
        while (_First != _Last)
        {
            DestroyVectorElement(_Al, _First);
            _First = (std.oa*)((uint)_First + 0x8);
        }
    }
    internal static void DestroyVectorElement(CopyableRefOb* self, std.oa* _Ptr)
    {
        // Element destruction does nothing for this element type, so destroying a range only
        // advances a pointer.
        NoOpDestroy(_Ptr);
    }
    internal static void NoOpDestroy(std.oa* _Ptr)
    {
    }
    internal static AFX_MSGMAP* GetMessageMap(PANet_Application* self)
    {
        // The map comes from qof; self is not read.
        AFX_MSGMAP* result = qof();

        return ((AFX_MSGMAP*)result);
    }
    internal static bool IsIdleEnabled(PANet_Application* self)
    {
        // Fixed values: idle handling enabled, no main window.
        bool result = true;

        return ((bool)result);
    }
    internal static CDialog* GetMainWindow(PANet_Application* self)
    {
        // Always null; self is ignored.
        CDialog* result = null;

        return ((CDialog*)result);
    }
    internal static CDialog* SetMainWindow(PANet_Application* self, CDialog* pDialog)
    {
        // pDialog is ignored and null is returned; nothing is stored.
        CDialog* result = null;

        return ((CDialog*)result);
    }
    internal static bool CanRunInstance(PANet_Application* self)
    {
        // Always allows running; nothing is checked.
        bool result = true;

        return ((bool)result);
    }
    internal static int RunApplication(PANet_Application* self)
    {
        // zns(zof()), aaqc, aaqb and aaqa run in this order before znq is given the application as
        // a CWinApp; its return value becomes the result.
        zns(zof());
        aaqc();
        aaqb();
        aaqa();
        int result = znq((CWinApp*)self);

        return ((int)result);
    }
    internal static uint GetFirstCommandId(PANet_Application* self)
    {
        // The four command id getters each return a fixed number and never read self.
        uint result = 91;

        return ((uint)result);
    }
    internal static uint GetSecondCommandId(PANet_Application* self)
    {
        uint result = 92;

        return ((uint)result);
    }
    internal static uint GetThirdCommandId(PANet_Application* self)
    {
        uint result = 2315;

        return ((uint)result);
    }
    internal static uint GetFourthCommandId(PANet_Application* self)
    {
        uint result = 2000;

        return ((uint)result);
    }
    internal static void GetVersionParts(PANet_Application* self, short* nMajor, short* nMinor, short* nFix, short* nBuild)
    {
        *nMajor = 24;
        *nMinor = 0;
        *nFix = 0;
        *nBuild = 1;
    }
    /// <summary>
    /// Writes the handle into the MFC module state at offset 0xc; the previous handle is
    /// overwritten.
    /// </summary>
    internal static void AfxSetResourceHandle(HINSTANCE__* hInstResource)
    {
        *(HINSTANCE__**)((uint)AfxGetModuleState()+0xc) = hInstResource;
    }
    internal static void InitRotationScale()
    {
        // ScaleRectForRotation multiplies by dxu, so this must run beforehand for dxu to hold 180
        // divided by dxw.
        dxu = (double)((180.0 / dxw));
    }
    /// <summary>
    /// Scales the centre of a rectangle, picks width and height factors by the rounded rotation,
    /// then recomputes the top-left from the new size. For example, x 10, width 100 and dChangeW 2
    /// give centre (10+50)*2 = 120; at 0° the width becomes 200, so x = 120 − 100 = 20.
    /// </summary>
    internal static void ScaleRectForRotation(int* plWidth, int* plHeight, int* plXPos, int* plYPos, float fRotation, double dChangeW, double dChangeH)
    {
        *plXPos = (int)((double)((*plXPos + *plWidth / 2)*(dChangeW)));
        *plYPos = (int)((double)((*plYPos + *plHeight / 2)*(dChangeH)));

        // Rounding goes away from zero: +0.5 for positive rotations and −0.5 otherwise, before
        // truncation. For example, 89.7 becomes 90 and −180.2 becomes −180.
        double rounding = (fRotation > 0) ? 0.5 : -0.5;

        // C# % keeps the sign, so negative angles stay negative. The later tests use % 180 and %
        // 90, which treat −90 and 90 the same way.
        int iRotation = ((int)((double)(fRotation*dxu) + rounding))%360;

        // At 0° or 180° the axes keep their direction, so width is scaled by dChangeW and height
        // by dChangeH.
        if ((0 == (iRotation%180)))
        {
            *plWidth = (int)((double)(*plWidth*(dChangeW)));
            *plHeight = (int)((double)(*plHeight*(dChangeH)));
        }
        else
        {
            // At 90° or 270° the rectangle lies sideways, so the factors are swapped: width takes
            // dChangeH and height takes dChangeW.
            if ((0 == (iRotation%90)))
            {
                *plWidth = (int)((double)(*plWidth*(dChangeH)));
                *plHeight = (int)((double)(*plHeight*(dChangeW)));
            }
            else
            {
                // At any other angle both sides use the smaller factor, keeping the aspect ratio.
                // For example, factors 2 and 1.5 scale both sides by 1.5.
                double scal = (dChangeW < dChangeH) ? dChangeW : dChangeH;

                *plWidth = (int)((double)(*plWidth*(scal)));
                *plHeight = (int)((double)(*plHeight*(scal)));
            }
        }

        *plXPos = *plXPos-(*plWidth / 2);
        *plYPos = *plYPos-(*plHeight / 2);
    }
    internal static int TryApplyPaperStock(doc_DocDocument* pDocDocument, PAPERSTOCK_INFO* stockInfo)
    {
        int result;

        // Returns 0 without calling rpr when there is no document, or when qbk on the member at
        // offset 0x58 of stockInfo reports zero or fewer entries. Otherwise rpr's result is passed
        // through.
        if ((pDocDocument == null) || (qbk((std.mu*)((uint)stockInfo+0x58)) <= 0))
        {
            result = 0;
        }
        else
        {
            result = rpr(pDocDocument, stockInfo);
        }

        return ((int)result);
    }
    internal static uint GetRecordCount(std.ok* self)
    {
        // Records are 24 bytes each, so (end − begin) / 24. For example, 72 bytes give 3 records.
        uint result = (uint)((*(int*)((uint)self+0x10) - *(int*)((uint)self+0xc)) / 24);

        return ((uint)result);
    }
    internal static BrokerGuid* GetRecordAt(std.ok* self, uint _Pos)
    {
        // A position equal to or past the count goes to the invalid-parameter handler. The address
        // is computed afterwards either way.
        if ((_Pos >= GetRecordCount(self)))
        {
            _invalid_parameter_noinfo();
        }

        // Record address = begin + _Pos*24. For example, _Pos 2 is 48 bytes past begin.
        BrokerGuid* result = (BrokerGuid*)(*(int*)((uint)self+0xc) + (int)(_Pos*24));

        return ((BrokerGuid*)result);
    }
    internal static void ReleaseRecordBase(std.os* self)
    {
        // Forwards to rqh on the container base.
        rqh((std.ot*)self);
    }
    internal static CopyableRefOl* GetRecordAllocator(CopyableRefOl* self)
    {
        // The record allocator is stateless as well, so getting or assigning it returns self and
        // copies nothing.
        return ((CopyableRefOl*)self);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static CopyableRefOl* SetRecordAllocator(CopyableRefOl* self, CopyableRefOl* other)
    {
        return ((CopyableRefOl*)self);
    }
    /// <summary>
    /// This returns capacity-end minus begin, divided by 24, and 0
    /// when no buffer exists.
    /// </summary>
    internal static uint GetRecordCapacity(std.ok* self)
    {
        int capacity;

        if ((*(int*)((uint)self+FirstOffset) == 0))
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((uint)self+EndOffset) - *(int*)((uint)self+FirstOffset)) / 24;
        }

        return ((uint)capacity);
    }
    internal static std.ou* CreateRecordRangeEnd(std.ok* self, std.ou* iterator)
    {
        // End iterator at offset 0x10, validated by InitRecordIteratorRange like a begin iterator.
        InitRecordIterator(iterator, *(BrokerGuid**)((uint)self+0x10), (std._Container_base_aux*)self);

        return ((std.ou*)iterator);
    }
    internal static bool ReserveRecords(std.ok* self, uint _Capacity)
    {
        *(BrokerGuid**)((uint)self+0xc) = null;
        *(BrokerGuid**)((uint)self+0x10) = null;
        *(BrokerGuid**)((uint)self+0x14) = null;
        bool reserved;

        if ((_Capacity == 0))
        {
            reserved = false;
        }
        else
        {
            // Same steps as ReserveVector with 24-byte records. The pointers are nulled first, 0
            // returns false, and a request above 0xaaaaaaa calls rqx without allocating but still
            // returns true. Otherwise capacity end = begin + capacity*24; for example, 3 records
            // span 72 bytes.
            if ((GetRecordMaxSize(self) < _Capacity))
            {
                rqx();
            }
            else
            {
                *(BrokerGuid**)((uint)self+0xc) = AllocateRecordBuffer((CopyableRefOl*)((uint)self+0x8), _Capacity);
                *(BrokerGuid**)((uint)self+0x10) = *(BrokerGuid**)((uint)self+0xc);
                *(int*)((uint)self+0x14) = *(int*)((uint)self+0xc)+((int)_Capacity*24);
            }

            reserved = true;
        }

        return ((bool)reserved);
    }
    internal static void ClearRecords(std.ok* self)
    {
        // Destroys only the live records (begin to end) and then frees the whole buffer. All three
        // pointers end null even when there was no buffer.
        if ((*(BrokerGuid**)((uint)self+0xc) != null))
        {
            DestroyRecordRange(self, *(BrokerGuid**)((uint)self+0xc), *(BrokerGuid**)((uint)self+0x10));
            // The count passed is the capacity in records ((capacity end − begin) / 24);
            // FreeRecordBuffer ignores it.
            FreeRecordBuffer((CopyableRefOl*)((uint)self+0x8), *(BrokerGuid**)((uint)self+0xc), (uint)((*(int*)((uint)self+0x14) - *(int*)((uint)self+0xc)) / 24));
        }

        *(BrokerGuid**)((uint)self+0xc) = null;
        *(BrokerGuid**)((uint)self+0x10) = null;
        *(BrokerGuid**)((uint)self+0x14) = null;
    }
    internal static BrokerGuid* UninitializedFillRecords(std.ok* self, BrokerGuid* _Ptr, uint _Count, BrokerGuid* _Val)
    {
        // rri fills the uninitialised slots with copies of _Val using the allocator at offset 0x8.
        rri(_Ptr, _Count, _Val, (CopyableRefOl*)((uint)self+0x8));

        // Returns the address just past the filled slots. For example, 3 records from _Ptr end at
        // _Ptr + 72.
        BrokerGuid* result = (BrokerGuid*)((uint)_Ptr + (_Count*24));

        return ((BrokerGuid*)result);
    }
    internal static void FreeRecordBuffer(CopyableRefOl* self, BrokerGuid* _Ptr, uint count)
    {
        // The count is unused; one delete releases the block.
        delete(_Ptr);
    }
    internal static BrokerGuid* AllocateRecordBuffer(CopyableRefOl* self, uint _Count)
    {
        // rrk allocates; the null pointer argument only carries the record type.
        BrokerGuid* result = rrk(_Count, (BrokerGuid*)null);

        return ((BrokerGuid*)result);
    }
    internal static std.ou* CreateRecordRangeBegin(std.ok* self, std.ou* iterator)
    {
        // Begin iterator at offset 0xc.
        InitRecordIterator(iterator, *(BrokerGuid**)((uint)self+0xc), (std._Container_base_aux*)self);

        return ((std.ou*)iterator);
    }
    internal static uint GetRecordMaxSize(std.ok* self)
    {
        // Returns 0xaaaaaaa via the allocator at offset 0x8. Times 24 that is 0xFFFFFFF0, which
        // still fits in 32 bits.
        uint result = GetRecordMaxCount((CopyableRefOl*)((uint)self+0x8));

        return ((uint)result);
    }
    internal static void DestroyRecordRange(std.ok* self, BrokerGuid* _First, BrokerGuid* _Last)
    {
        // Record destruction runs per element through DestroyRecords.
        DestroyRecords(_First, _Last, (CopyableRefOl*)((uint)self+0x8), new std._Nonscalar_ptr_iterator_tag());
    }
    internal static std.ou* InitRecordIterator(std.ou* self, BrokerGuid* _Ptr, std._Container_base_aux* _Pvector)
    {
        // Casts to the shared record iterator layout so the range check is applied.
        InitRecordIteratorRange((std.oj*)self, _Ptr, _Pvector);

        return ((std.ou*)self);
    }
    internal static int RecordIteratorDifference(std.oj* self, std.oj* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)self) || !ngk((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        // Both iterators must pass ngl and ngk first. The byte gap is divided by 24, and the
        // result is positive when self lies after _Right. For example, a gap of 72 bytes gives 3.
        int result = (*(int*)((uint)self+0x4) - *(int*)((uint)_Right+0x4)) / 24;

        return ((int)result);
    }
    internal static uint GetRecordMaxCount(CopyableRefOl* self)
    {
        uint result = 0xaaaaaaa;
        // The fallback is never used because the constant is nonzero.
        uint maxCount = (result > 0) ? result : 1;

        return ((uint)maxCount);
    }
    internal static std.ou* OffsetRecordIterator(std.ou* self, int _Off)
    {
        // Unlike OffsetVectorIterator, the offset is not negated, so a positive _Off moves
        // forward.
        AdvanceRecordIterator((std.oj*)self, _Off);

        return ((std.ou*)self);
    }
    internal static std.oj* InitRecordIteratorRange(std.oj* self, BrokerGuid* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetRecordIteratorBase((std.ov*)self);
        // Same rule as InitIterator: the container must be non-null and the pointer must lie
        // within begin..end inclusive, so end iterators are accepted.
        if (((_Pvector == null) || ((uint)(*(int*)((uint)_Pvector+0xc)) > (uint)(_Ptr)) || ((uint)(_Ptr) > (uint)(*(int*)((uint)_Pvector+0x10)))))
        {
            _invalid_parameter_noinfo();
        }

        ngi((std._Iterator_base_aux*)self, _Pvector);
        *(BrokerGuid**)((uint)self+0x4) = _Ptr;

        return ((std.oj*)self);
    }
    internal static std.ov* ResetRecordIteratorBase(std.ov* self)
    {
        ResetRecordIteratorCore((std.ow*)self);

        return ((std.ov*)self);
    }
    internal static std.ow* ResetRecordIteratorCore(std.ow* self)
    {
        ngh((std._Iterator_base_aux*)self);

        return ((std.ow*)self);
    }
    internal static std.oj* AdvanceRecordIterator(std.oj* self, int _Off)
    {
        if (!ngl((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }

        // The target is position + _Off*24, which must lie within begin..end inclusive (unsigned
        // compare). For example, from begin+24 an offset of −1 reaches begin, but −2 is rejected.
        if (((uint)(*(int*)((uint)self+0x4)+(_Off*24)) > (uint)(*(int*)((uint)ngj((std._Iterator_base_aux*)self)+0x10))) || ((uint)(*(int*)((uint)self+0x4)+(_Off*24)) < (uint)(*(int*)((uint)ngj((std._Iterator_base_aux*)self)+0xc))))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((uint)self+0x4) = *(int*)((uint)self+0x4)+(_Off*24);

        return ((std.oj*)self);
    }
    internal static AllocatorRebind* CopyRecordAllocatorBase(AllocatorRebind* self, CopyableRefOl* other)
    {
        return ((AllocatorRebind*)self);
    }
    internal static BrokerGuid* UninitCopyRecords(std.ok* self, BrokerGuid* _First, BrokerGuid* _Last, BrokerGuid* _Ptr)
    {
        // rrr copies the records from _First up to _Last into uninitialised storage at _Ptr and
        // returns what rrr returns.
        BrokerGuid* result = rrr(_First, _Last, _Ptr, (CopyableRefOl*)((uint)self+0x8));

        return ((BrokerGuid*)result);
    }
    internal static std._Nonscalar_ptr_iterator_tag SelectRecordIteratorTag(BrokerGuid** first, BrokerGuid** last)
    {
        std._Nonscalar_ptr_iterator_tag result = new std._Nonscalar_ptr_iterator_tag();

        return ((std._Nonscalar_ptr_iterator_tag)result);
    }
    internal static void DestroyRecords(BrokerGuid* _First, BrokerGuid* _Last, CopyableRefOl* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        // Steps 24 bytes at a time; each record is handed to DestroyRecord, which resets it
        // without freeing its memory.
        while (_First != _Last)
        {
            DestroyRecord(_Al, _First);
            _First = (BrokerGuid*)((uint)_First + 24);
        }
    }
    internal static BrokerGuid* GetUncheckedRecordIterator(BrokerGuid** _It)
    {
        // Reads the raw pointer stored at _It; the tag only picks the overload.
        std._Unchanged_checked_iterator_base_type_tag tag = new std._Unchanged_checked_iterator_base_type_tag();
        BrokerGuid* result = GetRecordIteratorBase(_It, tag);

        return ((BrokerGuid*)result);
    }
    internal static void FillRecords(BrokerGuid* _First, BrokerGuid* _Last, BrokerGuid* _Val)
    {
        // Assigns _Val into each already-constructed slot through AssignBrokerGuid; an empty range
        // does nothing.
        while (_First != _Last)
        {
            AssignBrokerGuid(_First, _Val);
            _First = (BrokerGuid*)((uint)_First + 24);
        }
    }
    internal static std.random_access_iterator_tag* ResolveRecordIteratorTag(std.random_access_iterator_tag* tag, BrokerGuid** first, BrokerGuid** last)
    {
        // Returns the given tag pointer unchanged; first and last are not read.
        std.random_access_iterator_tag* result = tag;

        return ((std.random_access_iterator_tag*)result);
    }
    internal static std._Undefined_move_tag SelectMoveTag(BrokerGuid** iterator)
    {
        // A fresh tag; the iterator argument is not read.
        std._Undefined_move_tag result = new std._Undefined_move_tag();

        return ((std._Undefined_move_tag)result);
    }
    internal static void ConstructRecord(CopyableRefOl* self, BrokerGuid* _Ptr, BrokerGuid* _Val)
    {
        // rsb builds the record in place from _Val.
        rsb(_Ptr, _Val);
    }
    internal static void DestroyRecord(CopyableRefOl* self, BrokerGuid* _Ptr)
    {
        DestroyRecordAt(_Ptr);
    }
    internal static BrokerGuid* MoveRecordsUninit(BrokerGuid* _First, BrokerGuid* _Last, BrokerGuid* _Dest, CopyableRefOl* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        // The tag arguments are not read; rse does the move into uninitialised storage.
        BrokerGuid* result = rse(_First, _Last, _Dest, _Al);

        return ((BrokerGuid*)result);
    }
    internal static BrokerGuid* GetRecordIteratorBase(BrokerGuid** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        BrokerGuid* result = *(BrokerGuid**)((uint)_It+0x0);

        return ((BrokerGuid*)result);
    }
    internal static void DestroyRecordAt(BrokerGuid* _Ptr)
    {
        // Flag 0 resets the record but keeps its memory, because the record lives inside a buffer
        // that FreeRecordBuffer releases later.
        DeleteRecordStorage(_Ptr, 0);
    }
    internal static void* DeleteRecordStorage(BrokerGuid* self, uint flags)
    {
        ResetGuidHolder(self);
        // Bit 0 decides whether the record's own memory is also deleted after ResetGuidHolder.
        if (((flags & 0x00000001) != 0))
        {
            delete(self);
        }

        return (self);
    }
    internal static BrokerGuid* MoveRecordsBackward(BrokerGuid* _First, BrokerGuid* _Last, BrokerGuid* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        while (_First != _Last)
        {
            // Copies from the last record toward the first, so a destination overlapping the later
            // part of the source is read before it is overwritten. Returns the new start of the
            // destination; for example, two records placed at _Dest yield _Dest − 48.
            _Last = (BrokerGuid*)((uint)_Last - 24);
            _Dest = (BrokerGuid*)((uint)_Dest - 24);
            AssignBrokerGuid(_Dest, _Last);
        }

        BrokerGuid* result = _Dest;

        return ((BrokerGuid*)result);
    }
    /// <summary>
    /// Locks both global handles and copies each PrinterSetting field into the DEVMODEW
    /// wide-character layout, starting at dmSpecVersion (0x40). A negative field means the existing
    /// value is kept.
    /// </summary>
    internal static int WritePrinterSetting(PrinterSetting printerSetting, void** phDevNames, void** phDevMode)
    {
        _devicemodeW *pDevMode;
        void* pDevModeInPtr;
        void* pDevNamesInPtr = (void*)printerSetting.DevNamesPtr;

        pDevModeInPtr = (void*)printerSetting.DevModePtr;
        pDevMode = (_devicemodeW *)GlobalLock(pDevModeInPtr);
        tagDEVNAMES *pDevNames = (tagDEVNAMES *)GlobalLock(pDevNamesInPtr);

        int result;

        // If either lock fails, only the handle that did lock is unlocked, 0 is returned and
        // neither output is written.
        if (((pDevMode == null) || (pDevNames == null)))
        {
            if (pDevMode != null)
            {
                GlobalUnlock(pDevModeInPtr);
            }

            if (pDevNames != null)
            {
                GlobalUnlock(pDevNamesInPtr);
            }

            result = 0;
        }
        else
        {
            // Fields that are unsigned in DEVMODEW are cast from the setting; any value of 0 or
            // more is written, negative values are skipped.
            if ((printerSetting.SpecVersion >= 0))
            {
                *(ushort*)((uint)pDevMode+0x40) = (ushort)(printerSetting.SpecVersion);
            }

            if ((printerSetting.DriverVersion >= 0))
            {
                *(ushort*)((uint)pDevMode+0x42) = (ushort)(printerSetting.DriverVersion);
            }

            if ((printerSetting.Size >= 0))
            {
                *(ushort*)((uint)pDevMode+0x44) = (ushort)(printerSetting.Size);
            }

            if ((printerSetting.DriverExtra >= 0))
            {
                *(ushort*)((uint)pDevMode+0x46) = (ushort)(printerSetting.DriverExtra);
            }

            if ((printerSetting.Fields >= 0))
            {
                *(int*)((uint)pDevMode+0x48) = printerSetting.Fields;
            }

            if ((printerSetting.Orientation >= 0))
            {
                *(short*)((uint)pDevMode+0x4c) = printerSetting.Orientation;
            }

            if ((printerSetting.PaperSize >= 0))
            {
                *(short*)((uint)pDevMode+0x4e) = printerSetting.PaperSize;
            }

            if ((printerSetting.PaperLength >= 0))
            {
                *(short*)((uint)pDevMode+0x50) = printerSetting.PaperLength;
            }

            if ((printerSetting.PaperWidth >= 0))
            {
                *(short*)((uint)pDevMode+0x52) = printerSetting.PaperWidth;
            }

            if ((printerSetting.Scale >= 0))
            {
                *(short*)((uint)pDevMode+0x54) = printerSetting.Scale;
            }

            if ((printerSetting.Copies >= 0))
            {
                *(short*)((uint)pDevMode+0x56) = printerSetting.Copies;
            }

            if ((printerSetting.DefaultSource >= 0))
            {
                *(short*)((uint)pDevMode+0x58) = printerSetting.DefaultSource;
            }

            if ((printerSetting.PrintQuality >= 0))
            {
                *(short*)((uint)pDevMode+0x5a) = printerSetting.PrintQuality;
            }

            if ((printerSetting.Color >= 0))
            {
                *(short*)((uint)pDevMode+0x5c) = printerSetting.Color;
            }

            if ((printerSetting.Duplex >= 0))
            {
                *(short*)((uint)pDevMode+0x5e) = printerSetting.Duplex;
            }

            if ((printerSetting.YResolution >= 0))
            {
                *(short*)((uint)pDevMode+0x60) = printerSetting.YResolution;
            }

            if ((printerSetting.TTOption >= 0))
            {
                *(short*)((uint)pDevMode+0x62) = printerSetting.TTOption;
            }

            if ((printerSetting.Collate >= 0))
            {
                *(short*)((uint)pDevMode+0x64) = printerSetting.Collate;
            }

            // dmLogPixels sits at 0xa6, after the 32-character form name.
            if ((printerSetting.LogPixels >= 0))
            {
                *(ushort*)((uint)pDevMode+0xa6) = (ushort)(printerSetting.LogPixels);
            }

            if ((printerSetting.BitsPerPel >= 0))
            {
                *(int*)((uint)pDevMode+0xa8) = printerSetting.BitsPerPel;
            }

            if ((printerSetting.PelsWidth >= 0))
            {
                *(int*)((uint)pDevMode+0xac) = printerSetting.PelsWidth;
            }

            if ((printerSetting.PelsHeight >= 0))
            {
                *(int*)((uint)pDevMode+0xb0) = printerSetting.PelsHeight;
            }

            // dmDisplayFlags and dmNup share the union at 0xb4, so when both are 0 or more Nup is
            // written last and wins.
            if ((printerSetting.DisplayFlags >= 0))
            {
                *(int*)((uint)pDevMode+0xb4) = printerSetting.DisplayFlags;
            }

            if ((printerSetting.Nup >= 0))
            {
                *(int*)((uint)pDevMode+0xb4) = printerSetting.Nup;
            }

            if ((printerSetting.DisplayFrequency >= 0))
            {
                *(int*)((uint)pDevMode+0xb8) = printerSetting.DisplayFrequency;
            }

            if ((printerSetting.ICMMethod >= 0))
            {
                *(int*)((uint)pDevMode+0xbc) = printerSetting.ICMMethod;
            }

            if ((printerSetting.ICMIntent >= 0))
            {
                *(int*)((uint)pDevMode+0xc0) = printerSetting.ICMIntent;
            }

            if ((printerSetting.MediaType >= 0))
            {
                *(int*)((uint)pDevMode+0xc4) = printerSetting.MediaType;
            }

            if ((printerSetting.DitherType >= 0))
            {
                *(int*)((uint)pDevMode+0xc8) = printerSetting.DitherType;
            }

            if ((printerSetting.Reserved1 >= 0))
            {
                *(int*)((uint)pDevMode+0xcc) = printerSetting.Reserved1;
            }

            if ((printerSetting.DitherType >= 0))
            {
                *(int*)((uint)pDevMode+0xc8) = printerSetting.DitherType;
            }

            if ((printerSetting.Reserved2 >= 0))
            {
                *(int*)((uint)pDevMode+0xd0) = printerSetting.Reserved2;
            }

            if ((printerSetting.PanningWidth >= 0))
            {
                *(int*)((uint)pDevMode+0xd4) = printerSetting.PanningWidth;
            }

            if ((printerSetting.PanningHeight >= 0))
            {
                *(int*)((uint)pDevMode+0xd8) = printerSetting.PanningHeight;
            }

            // The DEVNAMES data is not modified; it is locked only so the call fails when that
            // handle cannot be locked. Both handles are unlocked before being returned as the
            // outputs.
            GlobalUnlock(pDevModeInPtr);
            GlobalUnlock(pDevNamesInPtr);
            *phDevMode = pDevModeInPtr;
            *phDevNames = pDevNamesInPtr;

            result = 1;
        }

        return ((int)result);
    }
    /// <summary>
    /// Copies the handles, the device name and the DEVMODEW fields into setting; the lock failure
    /// path matches WritePrinterSetting and returns 0 with setting untouched.
    /// </summary>
    internal static int ReadPrinterSetting(void* hDevNames, void* hDevMode, ref PrinterSetting setting)
    {
        _devicemodeW *pDevMode = (_devicemodeW *)GlobalLock(hDevMode);
        tagDEVNAMES *pDevNames = (tagDEVNAMES *)GlobalLock(hDevNames);

        int result;

        if (((pDevMode == null) || (pDevNames == null)))
        {
            if (pDevMode != null)
            {
                GlobalUnlock(hDevMode);
            }

            if (pDevNames != null)
            {
                GlobalUnlock(hDevNames);
            }

            result = 0;
        }
        else
        {
            // The handles are stored as int so that WritePrinterSetting can lock the same memory
            // again.
            setting.DevNamesPtr = (int)hDevNames;
            setting.DevModePtr = (int)hDevMode;
            // The DEVNAMES device offset at 0x2 counts characters, so it is doubled to get bytes.
            // For example, an offset of 8 points 16 bytes into the block.
            setting.PrinterName = new string((char *)((uint)pDevNames+(*(ushort*)((uint)pDevNames+0x2))*2));

            // Unsigned DEVMODEW fields are reinterpreted as short, so values above 32767 come back
            // negative, and WritePrinterSetting would then skip them.
            setting.SpecVersion = (short)(*(ushort*)((uint)pDevMode+0x40));
            setting.DriverVersion = (short)(*(ushort*)((uint)pDevMode+0x42));
            setting.Size = (short)(*(ushort*)((uint)pDevMode+0x44));
            setting.DriverExtra = (short)(*(ushort*)((uint)pDevMode+0x46));
            setting.Fields = *(int*)((uint)pDevMode+0x48);
            setting.Orientation = *(short*)((uint)pDevMode+0x4c);
            setting.PaperSize = *(short*)((uint)pDevMode+0x4e);
            setting.PaperLength = *(short*)((uint)pDevMode+0x50);
            setting.PaperWidth = *(short*)((uint)pDevMode+0x52);
            setting.Scale = *(short*)((uint)pDevMode+0x54);
            setting.Copies = *(short*)((uint)pDevMode+0x56);
            setting.DefaultSource = *(short*)((uint)pDevMode+0x58);
            setting.PrintQuality = *(short*)((uint)pDevMode+0x5a);
            setting.Color = *(short*)((uint)pDevMode+0x5c);
            setting.Duplex = *(short*)((uint)pDevMode+0x5e);
            setting.YResolution = *(short*)((uint)pDevMode+0x60);
            setting.TTOption = *(short*)((uint)pDevMode+0x62);
            setting.Collate = *(short*)((uint)pDevMode+0x64);
            setting.LogPixels = (short)(*(ushort*)((uint)pDevMode+0xa6));
            setting.BitsPerPel = *(int*)((uint)pDevMode+0xa8);
            setting.PelsWidth = *(int*)((uint)pDevMode+0xac);
            setting.PelsHeight = *(int*)((uint)pDevMode+0xb0);
            // Both DisplayFlags and Nup are read from the same union at 0xb4 and always come back
            // equal.
            setting.DisplayFlags = *(int*)((uint)pDevMode+0xb4);
            setting.Nup = *(int*)((uint)pDevMode+0xb4);
            setting.DisplayFrequency = *(int*)((uint)pDevMode+0xb8);
            setting.ICMMethod = *(int*)((uint)pDevMode+0xbc);
            setting.ICMIntent = *(int*)((uint)pDevMode+0xc0);
            setting.MediaType = *(int*)((uint)pDevMode+0xc4);
            setting.DitherType = *(int*)((uint)pDevMode+0xc8);
            setting.Reserved1 = *(int*)((uint)pDevMode+0xcc);
            setting.Reserved2 = *(int*)((uint)pDevMode+0xd0);
            setting.PanningWidth = *(int*)((uint)pDevMode+0xd4);
            setting.PanningHeight = *(int*)((uint)pDevMode+0xd8);
            // Unlocked only after every field and the name string have been copied out of the
            // locked memory.
            GlobalUnlock(hDevMode);
            GlobalUnlock(hDevNames);

            result = 1;
        }

        return ((int)result);
    }
    internal static uint GetEntryCount(DataSourceSizeView* self)
    {
        int count;

        if ((*(int*)((uint)self+0xc) == 0))
        {
            count = 0;
        }
        else
        {
            // Uses 28-byte entries measured from offset 0xc to 0x14, with 0 when the pointer at
            // 0xc is null. For example, a gap of 84 bytes gives 3.
            count = (*(int*)((uint)self+0x14) - *(int*)((uint)self+0xc)) / 28;
        }

        uint result = (uint)count;

        return ((uint)result);
    }
}
