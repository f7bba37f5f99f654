/*
 * Pointer-level helpers that read and write native objects at fixed byte offsets: color bytes and
 * a color vector, stepping iterators over contiguous blocks (colors every 4 bytes, e-card faces
 * every 64, strings every 28), node-based list, set and map containers, and Win32 GDI drawing and
 * printing calls. The contiguous iterators share one checking pattern. ngl must accept the
 * iterator, then its element pointer at offset 4 is compared with the begin and end pointers at
 * offsets 12 and 16 of the container that ngj returns, and _invalid_parameter_noinfo is called on
 * a failure. The node iterators instead refuse to read the node stored at offset 24 of the
 * container, and the End helpers build exactly that node. Begin/End/Construct helpers fill a
 * caller-provided iterator and return that same pointer, so calls can be nested. Many Clear
 * methods only recast the pointer and forward it down a chain to one final call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using MonetData;

internal partial class Module1
{
    /// <summary>
    /// Tears down the node's contents but keeps its storage, because flags 0 leave bit 0 clear and
    /// DestroyListNode frees memory only when that bit is set.
    /// </summary>
    internal static unsafe void ReleaseListNode(std.ef._Node* _Ptr)
    {
        DestroyListNode(_Ptr, 0u);
    }

    internal static unsafe void AllocateNodePointer(std.ef._Node** _Ptr, std.ef._Node** _Val)
    {
        std.ef._Node** slot;
        void* pv = (void*)_Ptr;
        // Calls @new with a size of 4 and _Ptr as the location. When the result is non-null, the
        // 32-bit value at _Val (a node pointer on this 32-bit layout) is copied into it. A null
        // result skips the write.
        slot = (std.ef._Node**)@new((uint)4, pv);
        if (slot != null)
        {
            *(int*)slot = *(int*)_Val;
        }
    }

    internal static unsafe std.AllocatorRebind* IdentityContainer(std.AllocatorRebind* rebind, std.CopyableRefQw* _Right)
    {
        // Returns rebind unchanged; _Right is never read.
        return rebind;
    }

    /// <summary>
    /// DestroyNodeContents always runs first. Bit 0 of _Flags then decides whether the memory is
    /// released, and other bits are ignored. The pointer is returned in both cases, so after a call
    /// with flags 1 it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyListNode(std.ef._Node* node, uint _Flags)
    {
        DestroyNodeContents(node);
        if ((_Flags & 1U) != 0U)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    internal static unsafe void DestroyNodeContents(std.ef._Node* node)
    {
        // The node's payload starts 16 bytes in, and scw receives that address rather than the
        // node itself.
        scw((std.NodeHeader*)((int)node + 16));
    }

    internal static unsafe void ClearOleVariant(COleVariant* variant)
    {
        // COleVariant is cast straight to tagVARIANT, so the VARIANT data must sit at the very
        // start of the object for VariantClear to act on it.
        VariantClear((tagVARIANT*)variant);
    }

    /// <summary>
    /// The four channel setters each write a single byte, at offsets 0, 1, 2 and 3, and leave the
    /// other bytes alone. A color therefore spans 4 bytes, which matches the 4-byte stride used by
    /// GetColorAt and OffsetColorIterator.
    /// </summary>
    internal static unsafe void SetColorRed(typ_Color* color, byte red)
    {
        *(byte*)color = red;
    }

    internal static unsafe void SetColorGreen(typ_Color* color, byte green)
    {
        *(byte*)((int)color + 1) = green;
    }

    internal static unsafe void SetColorBlue(typ_Color* color, byte blue)
    {
        *(byte*)((int)color + 2) = blue;
    }

    internal static unsafe void SetColorAlpha(typ_Color* color, byte alpha)
    {
        *(byte*)((int)color + 3) = alpha;
    }

    internal static unsafe typ_ColorTable* InitColorTable(typ_ColorTable* table)
    {
        // nhx initializes the table viewed as a color vector, so typ_ColorTable must begin with
        // that vector layout. The same table pointer is returned.
        nhx((std.ColorVector*)table);
        return table;
    }

    internal static unsafe typ_Color* GetColorAt(std.ColorVector* colors, uint _Pos)
    {
        // _Pos is compared unsigned against what nio returns for the vector. A value at or above
        // it is reported to _invalid_parameter_noinfo.
        if (_Pos >= nio(colors))
        {
            _invalid_parameter_noinfo();
        }

        // The element address is the base pointer stored at offset 12 plus 4 bytes per color.
        // Example: base 0x2000 and _Pos 3 give 0x200C.
        return (typ_Color*)(*(int*)((int)colors + 12) + (int)(_Pos * 4u));
    }

    internal static unsafe std.ColorIterator* GetColorsBegin(std.ColorVector* colors, std.ColorIterator* _Result)
    {
        // The new iterator starts at the pointer stored at offset 12 of the vector and is bound to
        // the vector as its container.
        ConstructColorIterator(_Result, (typ_Color*)*(int*)((int)colors + 12), (std._Container_base_aux*)colors);
        return _Result;
    }

    internal static unsafe std.ColorRange* IdentityColorRange(std.ColorRange* range)
    {
        return range;
    }

    internal static unsafe std.ColorPointerIterator* GetColorMapBegin(std.ColorMap* map, std.ColorPointerIterator* _Result)
    {
        // Follows the same begin pattern as GetColorsBegin, but the pointer at offset 12 of the
        // map is treated as ushort elements and handed to SetUshortIterator.
        SetUshortIterator(_Result, (ushort*)*(int*)((int)map + 12), (std._Container_base_aux*)map);
        return _Result;
    }

    internal static unsafe typ_Color* DereferenceColor(std.ColorIterator* iterator)
    {
        // Forwards to the checked DereferenceColorIterator. The cast assumes ColorIterator begins
        // with the ColorIteratorBase layout.
        typ_Color* retval = DereferenceColorIterator((std.ColorIteratorBase*)iterator);
        return retval;
    }

    internal static unsafe ushort* GetColorPointer(std.ColorPointerIterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // The element pointer at offset 4 must be strictly below the end pointer at offset 16 of
        // the owning container. An iterator sitting exactly at end cannot be read, and no lower
        // bound is tested here.
        if ((uint)*(int*)((int)iterator + 4) >= (uint)*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        // Returns the stored element address itself, not a copy of the value.
        return (ushort*)*(int*)((int)iterator + 4);
    }

    internal static unsafe std.ColorIterator* ConstructColorIterator(std.ColorIterator* iterator, typ_Color* _Ptr, std._Container_base_aux* _Pvector)
    {
        // njn does the binding; the iterator pointer is returned so the call can be chained.
        njn((std.ColorIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe std.ColorIterator* AdvanceColorIterator(std.ColorIterator* iterator, int _Off)
    {
        // Moves by _Off colors, and a negative value moves backwards. The bounds are checked
        // inside OffsetColorIterator before the stored pointer changes.
        OffsetColorIterator((std.ColorIteratorBase*)iterator, _Off);
        return iterator;
    }

    internal static unsafe typ_Color* DereferenceColorIterator(std.ColorIteratorBase* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // Only positions in [begin, end) can be read: ngl is checked first, then the pointer at
        // offset 4 must be below the end at offset 16.
        if ((uint)*(int*)((int)iterator + 4) >= (uint)*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        return (typ_Color*)*(int*)((int)iterator + 4);
    }

    internal static unsafe std.ColorIteratorBase* OffsetColorIterator(std.ColorIteratorBase* iterator, int _Off)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // _Off counts elements and is scaled by 4 bytes. The target may equal end (one past the
        // last color) but not exceed it, and may not drop below begin at offset 12; all
        // comparisons are unsigned. The pointer moves only after both checks. Example: begin
        // 0x1000, end 0x1010, current 0x100C; _Off 1 gives 0x1010 and passes, _Off 2 gives 0x1014
        // and fails, _Off -4 gives 0x0FFC and fails.
        if ((uint)(*(int*)((int)iterator + 4) + _Off * 4) > (uint)(*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((int)iterator + 4) + _Off * 4) < (uint)(*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 12)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((int)iterator + 4) += _Off * 4;
        return iterator;
    }

    /// <summary>
    /// zou receives the id viewed as a typ_GUID, so the id must start with that layout.
    /// ClearCustomColorId does the same for the custom-color id.
    /// </summary>
    internal static unsafe void ClearColorBrokerId(ColorBrokerId* id)
    {
        zou((typ_GUID*)id);
    }

    internal static unsafe eff_ColorEffectBroker* GetColorEffectBroker(ColorBrokerId* id)
    {
        return tgt(id);
    }

    internal static unsafe void ClearCustomColorId(CustomColorId* id)
    {
        zou((typ_GUID*)id);
    }

    internal static unsafe eff_ColorCustom* GetColorEffectCustom(CustomColorId* id)
    {
        return tgu(id);
    }

    /// <summary>
    /// MarshalAs U1 makes the bool cross to native callers as one byte. The id counts as empty when
    /// the 32-bit value at offset 20 is zero; no other bytes are examined.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsColorBrokerIdEmpty(ColorBrokerId* id)
    {
        return *(int*)((int)id + 20) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCustomColorIdEmpty(CustomColorId* id)
    {
        // Same test as IsColorBrokerIdEmpty, at the same offset 20, applied to the custom-color
        // id.
        return *(int*)((int)id + 20) == 0;
    }

    /// <summary>
    /// Reads the tagRECT fields left, top, right and bottom at offsets 0, 4, 8 and 12. It builds
    /// two closed figures into a path and fills them with a solid crColor brush; nothing is
    /// stroked.
    /// </summary>
    internal static unsafe void DrawBeveledRectPath(HDC__* hDC, tagRECT* rc, uint crColor)
    {
        // delta is one eighth of the width, truncated toward zero. Example: left 0 and right 80
        // give delta 10. A width under 8 gives 0, and the figures collapse to lines with no area
        // to fill.
        var delta = (*(int*)((int)rc + 8) - *(int*)rc) / 8;
        BeginPath(hDC);
        // First figure, for left 0, top 0, right 80, bottom 40 and delta 10: (0,0) to (10,0) to
        // (80,40) to (70,40) and back to (0,0). This forms a band from the top-left to the
        // bottom-right corner.
        MoveToEx(hDC, *(int*)rc, *(int*)((int)rc + 4), null);
        LineTo(hDC, *(int*)rc + delta, *(int*)((int)rc + 4));
        LineTo(hDC, *(int*)((int)rc + 8), *(int*)((int)rc + 12));
        LineTo(hDC, *(int*)((int)rc + 8) - delta, *(int*)((int)rc + 12));
        LineTo(hDC, *(int*)rc, *(int*)((int)rc + 4));
        // Second figure, mirrored: (70,0) to (80,0) to (10,40) to (0,40) and back to (70,0). This
        // band runs from top-right to bottom-left and crosses the first one in the middle.
        MoveToEx(hDC, *(int*)((int)rc + 8) - delta, *(int*)((int)rc + 4), null);
        LineTo(hDC, *(int*)((int)rc + 8), *(int*)((int)rc + 4));
        LineTo(hDC, *(int*)rc + delta, *(int*)((int)rc + 12));
        LineTo(hDC, *(int*)rc, *(int*)((int)rc + 12));
        LineTo(hDC, *(int*)((int)rc + 8) - delta, *(int*)((int)rc + 4));
        EndPath(hDC);
        // The new brush is selected only for FillPath. The previous brush is selected back before
        // DeleteObject, so the device context never holds a deleted brush.
        var brush = CreateSolidBrush(crColor);
        var hOldBrush = (HBRUSH__*)SelectObject(hDC, (void*)brush);
        // Mode 2 is WINDING in Win32. Both figures wind the same way, so their overlap has winding
        // number 2 and is still filled, whereas ALTERNATE would leave the crossing empty. The
        // prior mode is restored straight after the fill.
        var oldFillMode = SetPolyFillMode(hDC, 2);
        FillPath(hDC);
        SetPolyFillMode(hDC, oldFillMode);
        SelectObject(hDC, (void*)hOldBrush);
        DeleteObject((void*)brush);
    }

    internal static unsafe int AbortPrintJob(CDC* dc)
    {
        // Each print helper reads the HDC stored at offset 4 of the CDC and returns the GDI result
        // unchanged. A Win32 job runs StartPrintDocument, then StartPrintPage and EndPrintPage for
        // each page, then EndPrintDocument, or AbortPrintJob to cancel.
        return AbortDoc((HDC__*)*(int*)((int)dc + 4));
    }

    internal static unsafe int EndPrintDocument(CDC* dc)
    {
        return EndDoc((HDC__*)*(int*)((int)dc + 4));
    }

    internal static unsafe int EndPrintPage(CDC* dc)
    {
        return EndPage((HDC__*)*(int*)((int)dc + 4));
    }

    internal static unsafe int StartPrintPage(CDC* dc)
    {
        return StartPage((HDC__*)*(int*)((int)dc + 4));
    }

    internal static unsafe int StartPrintDocument(CDC* dc, _DOCINFOW* lpDocInfo)
    {
        return StartDocW((HDC__*)*(int*)((int)dc + 4), lpDocInfo);
    }

    internal static unsafe void* DestroyEcardData(eml_EcardData* data, uint _Flags)
    {
        // Uses the same scheme as DestroyListNode: xyy tears down the contents, bit 0 of _Flags
        // adds a delete, and the pointer is returned either way.
        xyy(data);
        if ((_Flags & 1U) != 0U)
        {
            delete((void*)data);
        }

        return (void*)data;
    }

    internal static unsafe uint GetEcardCount(std.EcardList* list)
    {
        // The count is (end − begin) / 64, with begin at offset 12 and end at offset 16, matching
        // the 64-byte stride in OffsetEcardFace. Example: 0x3000 to 0x30C0 is 192 bytes, giving 3
        // faces. Equal pointers give 0.
        return (uint)((*(int*)((int)list + 16) - *(int*)((int)list + 12)) / 64);
    }

    internal static unsafe std.EcardFaceIterator* GetEcardFacesBegin(std.EcardList* list, std.EcardFaceIterator* _Result)
    {
        ConstructEcardFaceIterator(_Result, (eml_EcardFaceData*)*(int*)((int)list + 12), (std._Container_base_aux*)list);
        return _Result;
    }

    internal static unsafe eml_EcardFaceData* DereferenceEcardFace(std.EcardFaceIterator* iterator)
    {
        eml_EcardFaceData* retval = DereferenceEcardFaceData((std.EcardFaceIteratorBase*)iterator);
        return retval;
    }

    internal static unsafe std.EcardFaceIterator* ConstructEcardFaceIterator(std.EcardFaceIterator* iterator, eml_EcardFaceData* _Ptr, std._Container_base_aux* _Pvector)
    {
        // Binding and the range check both happen in SetEcardFaceTarget.
        SetEcardFaceTarget((std.EcardFaceIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe std.EcardFaceIterator* AdvanceEcardFace(std.EcardFaceIterator* iterator, int _Off)
    {
        // Moves by _Off faces of 64 bytes each, with bounds checked in OffsetEcardFace.
        OffsetEcardFace((std.EcardFaceIteratorBase*)iterator, _Off);
        return iterator;
    }

    internal static unsafe eml_EcardFaceData* DereferenceEcardFaceData(std.EcardFaceIteratorBase* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // Same read rule as the color iterator: after ngl, the pointer at offset 4 must lie below
        // the end at offset 16.
        if ((uint)*(int*)((int)iterator + 4) >= (uint)*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        return (eml_EcardFaceData*)*(int*)((int)iterator + 4);
    }

    internal static unsafe std.EcardFaceIteratorBase* SetEcardFaceTarget(std.EcardFaceIteratorBase* iterator, eml_EcardFaceData* _Ptr, std._Container_base_aux* _Pvector)
    {
        // The wrapper is reset first, so any earlier binding is dropped before the range test.
        // _Pvector must be non-null, and _Ptr must lie within [begin at 12, end at 16] inclusive,
        // so the end address itself is an accepted start.
        ResetFaceWrapper((std.FaceIteratorWrapper*)iterator);
        if (_Pvector == null || (uint)*(int*)((int)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((int)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }

        // ngi attaches the container before the element pointer is stored at offset 4. That stored
        // pointer is what the dereference and offset methods read.
        ngi((std._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((int)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    internal static unsafe std.EcardFaceIteratorBase* OffsetEcardFace(std.EcardFaceIteratorBase* iterator, int _Off)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // Same window rule as OffsetColorIterator, but with a 64-byte stride. Example: from
        // begin+64, _Off -1 lands on begin and passes, while _Off -2 falls below begin and is
        // rejected.
        if ((uint)(*(int*)((int)iterator + 4) + _Off * 64) > (uint)(*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((int)iterator + 4) + _Off * 64) < (uint)(*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 12)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((int)iterator + 4) += _Off * 64;
        return iterator;
    }

    internal static unsafe std.FaceIteratorWrapper* ResetFaceWrapper(std.FaceIteratorWrapper* wrapper)
    {
        // The reset passes through IteratorCore down to ngh, and each level returns the pointer it
        // was given.
        ResetIteratorCore((std.IteratorCore*)wrapper);
        return wrapper;
    }

    internal static unsafe std.IteratorCore* ResetIteratorCore(std.IteratorCore* core)
    {
        ngh((std._Iterator_base_aux*)core);
        return core;
    }

    internal static unsafe void DisposeDoubleRatio(DoubleRatio* ratio)
    {
    }

    internal static unsafe double GetRatioValue(DoubleRatio* ratio)
    {
        // Divides the unsigned 64-bit value at offset 0 by the one at offset 8, after converting
        // both to double. Example: 3 and 4 give 0.75. A zero denominator yields infinity, or NaN
        // when both are zero, with no exception. Values above 2^53 lose precision in the
        // conversion.
        return (double)*(ulong*)ratio / (double)*(ulong*)((int)ratio + 8);
    }

    internal static unsafe int GetDataSourceCount(umm_DataSource* source)
    {
        // The view 28 bytes into the source is measured by rsz, and the result is narrowed to int.
        return (int)rsz((std.DataSourceSizeView*)((int)source + 28));
    }

    internal static unsafe int GetDataSourceItemCount(umm_DataSource* source)
    {
        // The item list sits 4 bytes into the source; its size comes from GetItemListCount's
        // 24-byte stride.
        return (int)GetItemListCount((std.ItemList*)((int)source + 4));
    }

    internal static unsafe void ClearListHolder(std.ListHolderA* holder)
    {
        // Each of these Clear methods makes a single call with the holder reinterpreted, so the
        // holder must begin with that container's layout.
        vij((std.ListContainer2*)holder);
    }

    internal static unsafe void ClearSetHolder(std.SetHolderA* holder)
    {
        vir((std.SetContainer*)holder);
    }

    internal static unsafe void ClearStringPair(std.StringPair* pair)
    {
        // Only the string at offset 4 is cleared. The int at offset 0, written by InitStringPair,
        // is left as it is.
        zlb((typ_String*)((int)pair + 4));
    }

    internal static unsafe void ClearSbHolder(std.SbHolder* holder)
    {
        vje((std.MapContainer*)holder);
    }

    /// <summary>
    /// Adds refPt's x (offset 0) and y (offset 4) into point in place and returns point, leaving
    /// refPt unchanged. Example: (3,4) plus (10,-2) gives (13,2).
    /// </summary>
    internal static unsafe IntPoint* AddPoint(IntPoint* point, IntPoint* refPt)
    {
        *(int*)point += *(int*)refPt;
        *(int*)((int)point + 4) += *(int*)((int)refPt + 4);
        return point;
    }

    internal static unsafe uint GetItemListCount(std.ItemList* list)
    {
        // Computes (end − begin) / 24, with the pointers at offsets 12 and 16. Example: 72 bytes
        // give 3 items.
        return (uint)((ulong)((*(int*)((int)list + 16) - *(int*)((int)list + 12)) / 24));
    }

    internal static unsafe umm_DataSource* GetDataSourcePointer(std.ko* source)
    {
        return ReadDataSource(source);
    }

    internal static unsafe std.ListContainer2.iterator* GetListBegin(std.ListContainer2* list, std.ListContainer2.iterator* _Result)
    {
        // Begin is the node reached through the left link (offset 0) of the node stored at offset
        // 24 of the list.
        ConstructListIterator(_Result, *GetListNodeLeft((std.ListNodeTypeA._Node*)*(int*)((int)list + 24)), list);
        return _Result;
    }

    internal static unsafe std.ListContainer2.iterator* ResetListIterator(std.ListContainer2.iterator* iterator)
    {
        // Delegates to InitListConstIterator, which resets the base part through vnh and zeroes
        // the node pointer, so the iterator refers to no node.
        InitListConstIterator((std.ListContainer2.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe std.ListValueRef* DereferenceListIterator(std.ListContainer2.iterator* iterator)
    {
        return DereferenceListConst((std.ListContainer2.const_iterator*)iterator);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListIteratorNotEqual(std.ListContainer2.const_iterator* iterator, std.ListContainer2.const_iterator* _Right)
    {
        // Not-equal is the negation of IsListConstEqual, so the same validation runs first.
        return !IsListConstEqual(iterator, _Right);
    }

    internal static unsafe std.SetContainer.iterator* GetSetBegin(std.SetContainer* set, std.SetContainer.iterator* _Result)
    {
        // Begin is the left link of the node stored at offset 24 of the set. GetSetEnd uses that
        // stored node itself, which is also the node DereferenceSetConst refuses to read.
        ConstructSetIterator(_Result, *GetSetHead(set), set);
        return _Result;
    }

    internal static unsafe std.SetContainer.iterator* GetSetEnd(std.SetContainer* set, std.SetContainer.iterator* _Result)
    {
        ConstructSetIterator(_Result, (std.SetNodeType._Node*)*(int*)((int)set + 24), set);
        return _Result;
    }

    internal static unsafe std.SetContainer.iterator* ResetSetIterator(std.SetContainer.iterator* iterator)
    {
        InitSetConstIterator((std.SetContainer.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe std.SetValueRef* DereferenceSetIterator(std.SetContainer.iterator* iterator)
    {
        return DereferenceSetConst((std.SetContainer.const_iterator*)iterator);
    }

    internal static unsafe std.SetContainer.iterator* IncrementSetIterator(std.SetContainer.iterator* iterator)
    {
        // Stepping is done by vor through IncrementSetConst, and the same iterator is returned.
        IncrementSetConst((std.SetContainer.const_iterator*)iterator);
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSetIteratorEqual(std.SetContainer.const_iterator* iterator, std.SetContainer.const_iterator* _Right)
    {
        // ngl must accept the left iterator and ngk must accept the pair before any comparison.
        // Equality then means the node pointers at offset 4 are identical, not that the stored
        // values match.
        if (!ngl((std._Iterator_base_aux*)iterator) || !ngk((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((int)iterator + 4) == *(int*)((int)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSetIteratorNotEqual(std.SetContainer.const_iterator* iterator, std.SetContainer.const_iterator* _Right)
    {
        return !IsSetIteratorEqual(iterator, _Right);
    }

    /// <summary>
    /// The int at _Val1 goes to offset 0 and the string is set at offset 4 through zky.
    /// ClearStringPair and AssignStringPair use the same layout.
    /// </summary>
    internal static unsafe std.StringPair* InitStringPair(std.StringPair* pair, int* _Val1, typ_String* _Val2)
    {
        *(int*)pair = *_Val1;
        zky((typ_String*)((int)pair + 4), _Val2);
        return pair;
    }

    internal static unsafe std.MapContainer.iterator* GetMapBegin(std.MapContainer* map, std.MapContainer.iterator* _Result)
    {
        // Map begin and end follow the set scheme: the left link of the node at offset 24 for
        // begin, and that node itself for end.
        ConstructMapIterator(_Result, *GetMapHead(map), map);
        return _Result;
    }

    internal static unsafe std.MapContainer.iterator* GetMapEnd(std.MapContainer* map, std.MapContainer.iterator* _Result)
    {
        ConstructMapIterator(_Result, (std.MapNodeType._Node*)*(int*)((int)map + 24), map);
        return _Result;
    }

    internal static unsafe typ_String* DereferenceMapIterator(std.MapContainer.iterator* iterator)
    {
        // DereferenceMapConst performs the checks and refuses the end node.
        return DereferenceMapConst((std.MapContainer.const_iterator*)iterator);
    }

    internal static unsafe std.MapContainer.iterator* IncrementMapIterator(std.MapContainer.iterator* iterator)
    {
        IncrementMapConst((std.MapContainer.const_iterator*)iterator);
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMapIteratorNotEqual(std.MapContainer.const_iterator* iterator, std.MapContainer.const_iterator* _Right)
    {
        return !IsMapConstEqual(iterator, _Right);
    }

    internal static unsafe typ_String* GetStringBufferValue(std.StringBuffer* buffer)
    {
        // A StringBuffer is reinterpreted as a StringIterator, so it must begin with that layout.
        // The read is checked in DereferenceStringIterator.
        return DereferenceStringIterator((std.StringIterator*)buffer);
    }

    internal static unsafe std.StringBuffer* AdvanceStringBuffer(std.StringBuffer* buffer)
    {
        // Steps one 28-byte string forward, with the check made in AdvanceStringIterator.
        AdvanceStringIterator((std.StringIterator*)buffer);
        return buffer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringIteratorNotEqual(std.StringIterator* iterator, std.StringIterator* _Right)
    {
        return !IsStringIteratorEqual(iterator, _Right);
    }

    internal static unsafe std.SiIterator* GetSiBegin(std.SiContainer* container, std.SiIterator* _Result)
    {
        // Si begin and end both go through vnd, with the pointer read from offset 12 (begin) or
        // offset 16 (end) of the container.
        vnd(_Result, (std.sd*)*(int*)((int)container + 12), (std._Container_base_aux*)container);
        return _Result;
    }

    internal static unsafe std.SiIterator* GetSiEnd(std.SiContainer* container, std.SiIterator* _Result)
    {
        vnd(_Result, (std.sd*)*(int*)((int)container + 16), (std._Container_base_aux*)container);
        return _Result;
    }

    internal static unsafe std.sd* DereferenceSi(std.SiIterator* iterator)
    {
        return vne(iterator);
    }

    internal static unsafe std.SiIterator* IncrementSi(std.SiIterator* iterator)
    {
        // The iterator is passed to vnf as an RtIterator, so SiIterator must share that layout.
        // IsRtIteratorNotEqual likewise negates vng.
        vnf((std.RtIterator*)iterator);
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRtIteratorNotEqual(std.RtIterator* iterator, std.RtIterator* _Right)
    {
        return !vng(iterator, _Right);
    }

    internal static unsafe GsPair* DisposeGsPair(GsPair* pair)
    {
        // AsPoint is applied to two items, the first at offset 0 and the second 16 bytes in. The
        // pair pointer is returned.
        AsPoint((GsItem*)pair);
        AsPoint((GsItem*)((int)pair + 16));
        return pair;
    }

    internal static unsafe std.ReplaceTagsHolder* InitReplaceTagsHolder(std.ReplaceTagsHolder* holder, umm_ReplaceTagsOperator* _Ptr)
    {
        *(int*)holder = (int)_Ptr;
        return holder;
    }

    internal static unsafe void ClearNodeHolderA(std.NodeHolderA* holder)
    {
        // The chain runs A to B to ListNodeTypeA to G and ends at vkz. Each step only recasts the
        // pointer, so every type along it must share the layout vkz expects.
        ClearNodeHolderB((std.NodeHolderB*)holder);
    }

    internal static unsafe void ClearNodeHolderC(std.NodeHolderC* holder)
    {
        // The chain runs C to F to SetNodeType to H and ends at vlr.
        ClearNodeHolderF((std.NodeHolderF*)holder);
    }

    [SpecialName]
    internal static unsafe std.StringPair* AssignStringPair(std.StringPair* pair, std.StringPair* _Right)
    {
        *(int*)pair = *(int*)_Right;
        // Copies the int at offset 0 first, then assigns the string at offset 4 through zky,
        // mirroring InitStringPair.
        zky((typ_String*)((int)pair + 4), (typ_String*)((int)_Right + 4));
        return pair;
    }

    internal static unsafe void ClearNodeHolderD(std.NodeHolderD* holder)
    {
        ClearNodeHolderE((std.NodeHolderE*)holder);
    }

    [SpecialName]
    internal static unsafe std.SbHolder* AssignSbHolder(std.SbHolder* holder, std.SbHolder* _Right)
    {
        // vmd carries out the assignment with both holders viewed as map containers, and holder is
        // returned for chaining.
        vmd((std.MapContainer*)holder, (std.MapContainer*)_Right);
        return holder;
    }

    internal static unsafe void ClearStHolder(std.StHolder* holder)
    {
        vnb((std.tv*)holder);
    }

    internal static unsafe void ClearNodeHolderB(std.NodeHolderB* holder)
    {
        ClearListNodeTypeA((std.ListNodeTypeA*)holder);
    }

    internal static unsafe void ClearNodeHolderF(std.NodeHolderF* holder)
    {
        ClearSetNodeType((std.SetNodeType*)holder);
    }

    internal static unsafe void ClearNodeHolderE(std.NodeHolderE* holder)
    {
        ClearMapNodeType((std.MapNodeType*)holder);
    }

    internal static unsafe void ClearListNodeTypeA(std.ListNodeTypeA* holder)
    {
        ClearNodeHolderG((std.NodeHolderG*)holder);
    }

    internal static unsafe void ClearSetNodeType(std.SetNodeType* holder)
    {
        ClearNodeHolderH((std.NodeHolderH*)holder);
    }

    internal static unsafe void ClearMapNodeType(std.MapNodeType* holder)
    {
        ClearNodeHolderI((std.NodeHolderI*)holder);
    }

    internal static unsafe void ClearNodeHolderG(std.NodeHolderG* holder)
    {
        // End of the list-side chain: vkz receives the same address that was passed to
        // ClearNodeHolderA.
        vkz((std.NodeHolderJ*)holder);
    }

    internal static unsafe void ClearNodeHolderH(std.NodeHolderH* holder)
    {
        vlr((std.NodeHolderK*)holder);
    }

    internal static unsafe void ClearNodeHolderI(std.NodeHolderI* holder)
    {
        pkh((std.LdHolder*)holder);
    }

    internal static unsafe std.KnIterator* GetKqBegin(std.EntryList* list, std.KnIterator* _Result)
    {
        // Entry-list begin and end read the pointers at offsets 12 and 16 and bind them to the
        // list through InitRecordIteratorPtr.
        InitRecordIteratorPtr(_Result, (int*)*(int*)((int)list + 12), (std._Container_base_aux*)list);
        return _Result;
    }

    internal static unsafe std.KnIterator* GetKqEnd(std.EntryList* list, std.KnIterator* _Result)
    {
        InitRecordIteratorPtr(_Result, (int*)*(int*)((int)list + 16), (std._Container_base_aux*)list);
        return _Result;
    }

    internal static unsafe int* FillIntRange(std.EntryList* list, int* _Ptr, uint _Count, int* _Val)
    {
        // vsc receives the destination, the count, the fill value and the relocator stored 8 bytes
        // into the list. The result is _Ptr advanced by _Count ints. Example: _Count 3 moves 12
        // bytes, and _Count 0 returns _Ptr itself.
        vsc(_Ptr, _Count, _Val, (std.PointerRelocator*)((int)list + 8));
        return _Ptr + _Count;
    }

    internal static unsafe sbyte* GetListNodeFlags(std.ListNodeTypeA._Node* _Pnode)
    {
        // Returns the address of the byte at offset 73 of the node, so callers can read or change
        // it in place.
        return (sbyte*)((int)_Pnode + 73);
    }

    internal static unsafe typ_String* GetListNodeValue(std.ListNodeTypeA._Node* _Pnode)
    {
        // vno yields the value reference, which CastToListValue reinterprets as a typ_String
        // without any conversion.
        return CastToListValue(vno(_Pnode));
    }

    internal static unsafe std.ListNodeTypeA._Node** GetListNodeLeft(std.ListNodeTypeA._Node* _Pnode)
    {
        // The left link sits at offset 0 of a node and the right link at offset 8.
        return (std.ListNodeTypeA._Node**)_Pnode;
    }

    internal static unsafe std.ListNodeTypeA._Node** GetListNodeRight(std.ListNodeTypeA._Node* _Pnode)
    {
        return (std.ListNodeTypeA._Node**)((int)_Pnode + 8);
    }

    internal static unsafe std.ListContainer2.iterator* GetListFirst(std.ListContainer2* list, std.ListContainer2.iterator* _Result)
    {
        // The node pointer is read from the address that vnt returns for the list.
        ConstructListIterator(_Result, (std.ListNodeTypeA._Node*)*(int*)vnt(list), list);
        return _Result;
    }

    internal static unsafe std.ListContainer2.iterator* FindListKey(std.ListContainer2* list, std.ListContainer2.iterator* _Result, typ_String* _Keyval)
    {
        // Whatever node vns returns for _Keyval is wrapped in the result iterator unchanged.
        ConstructListIterator(_Result, vns(list, _Keyval), list);
        return _Result;
    }

    internal static unsafe std.ListNodeTypeA._Node** GetListHead(std.ListContainer2* list)
    {
        return vnn((std.ListNodeTypeA._Node*)*(int*)((int)list + 24));
    }

    internal static unsafe typ_String* CastToListValue(std.ListValueRef* _Val)
    {
        // Only the pointer type changes; nothing is copied.
        return (typ_String*)_Val;
    }

    internal static unsafe std.CopyableRefTe* IdentityTe(std.CopyableRefTe* value)
    {
        return value;
    }

    internal static unsafe std.ListContainer2.iterator* ConstructListIterator(std.ListContainer2.iterator* iterator, std.ListNodeTypeA._Node* _Pnode, std.ListContainer2* _Plist)
    {
        vlc((std.ListContainer2.const_iterator*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe std.ListContainer2.iterator* ClearListIterator(std.ListContainer2.iterator* iterator)
    {
        vob((std.ListContainer2.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe std.ListContainer2.const_iterator* InitListConstIterator(std.ListContainer2.const_iterator* iterator)
    {
        // vnh resets the base part, and the node pointer at offset 4 is then zeroed so the
        // iterator refers to no node.
        vnh((std.ListIteratorBase*)iterator);
        *(int*)((int)iterator + 4) = 0;
        return iterator;
    }

    internal static unsafe std.ListValueRef* DereferenceListConst(std.ListContainer2.const_iterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // Reading is refused when the node pointer equals the node stored at offset 24 of the
        // owning container, which is the end position.
        if (*(int*)((int)iterator + 4) == *(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 24))
        {
            _invalid_parameter_noinfo();
        }

        return vno((std.ListNodeTypeA._Node*)*(int*)((int)iterator + 4));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListConstEqual(std.ListContainer2.const_iterator* iterator, std.ListContainer2.const_iterator* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)iterator) || !ngk((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        // Equality compares node pointers only, and only after ngl and ngk accept the iterators.
        return *(int*)((int)iterator + 4) == *(int*)((int)_Right + 4);
    }

    internal static unsafe std.ListNodeTypeA._Node* GetListNode(std.ListContainer2.const_iterator* iterator)
    {
        // Reads the node pointer at offset 4 with no validation, unlike DereferenceListConst.
        return (std.ListNodeTypeA._Node*)*(int*)((int)iterator + 4);
    }

    internal static unsafe sbyte* GetSetNodeFlags(std.SetNodeType._Node* _Pnode)
    {
        // Set nodes keep the same byte at offset 73; map nodes use offset 41, as GetMapNodeFlags
        // shows.
        return (sbyte*)((int)_Pnode + 73);
    }

    internal static unsafe typ_String* GetSetNodeValue(std.SetNodeType._Node* _Pnode)
    {
        return CastToSetValue(voe(_Pnode));
    }

    internal static unsafe std.SetNodeType._Node** GetSetNodeLeft(std.SetNodeType._Node* _Pnode)
    {
        return (std.SetNodeType._Node**)_Pnode;
    }

    internal static unsafe std.SetNodeType._Node** GetSetNodeRight(std.SetNodeType._Node* _Pnode)
    {
        return (std.SetNodeType._Node**)((int)_Pnode + 8);
    }

    internal static unsafe std.SetContainer.iterator* FindSetKey(std.SetContainer* set, std.SetContainer.iterator* _Result, typ_String* _Keyval)
    {
        // Whatever node voi returns for _Keyval is wrapped unchanged.
        ConstructSetIterator(_Result, voi(set, _Keyval), set);
        return _Result;
    }

    internal static unsafe std.SetNodeType._Node** GetSetHead(std.SetContainer* set)
    {
        // The head is the left link of the node stored at offset 24 of the set, which is the node
        // GetSetBegin starts from.
        return GetSetNodeLeft((std.SetNodeType._Node*)*(int*)((int)set + 24));
    }

    internal static unsafe std.SetNodeType._Node** GetSetEndNode(std.SetContainer* set)
    {
        return vod((std.SetNodeType._Node*)*(int*)((int)set + 24));
    }

    internal static unsafe typ_String* CastToSetValue(std.SetValueRef* _Val)
    {
        return (typ_String*)_Val;
    }

    internal static unsafe std.CopyableRefTn* IdentityTn(std.CopyableRefTn* value)
    {
        return value;
    }

    internal static unsafe std.SetContainer.iterator* ConstructSetIterator(std.SetContainer.iterator* iterator, std.SetNodeType._Node* _Pnode, std.SetContainer* _Plist)
    {
        vlu((std.SetContainer.const_iterator*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe std.SetContainer.iterator* ClearSetIterator(std.SetContainer.iterator* iterator)
    {
        voq((std.SetContainer.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe std.SetContainer.const_iterator* InitSetConstIterator(std.SetContainer.const_iterator* iterator)
    {
        vni((std.SetIteratorBase*)iterator);
        *(int*)((int)iterator + 4) = 0;
        return iterator;
    }

    internal static unsafe std.SetValueRef* DereferenceSetConst(std.SetContainer.const_iterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // Same end rule as the list: the node stored at offset 24 of the container cannot be read.
        if (*(int*)((int)iterator + 4) == *(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 24))
        {
            _invalid_parameter_noinfo();
        }

        return voe((std.SetNodeType._Node*)*(int*)((int)iterator + 4));
    }

    internal static unsafe std.SetContainer.const_iterator* IncrementSetConst(std.SetContainer.const_iterator* iterator)
    {
        vor(iterator);
        return iterator;
    }

    internal static unsafe std.SetNodeType._Node* GetSetNode(std.SetContainer.const_iterator* iterator)
    {
        // Returns the raw node pointer with no checks.
        return (std.SetNodeType._Node*)*(int*)((int)iterator + 4);
    }

    internal static unsafe sbyte* GetMapNodeFlags(std.MapNodeType._Node* _Pnode)
    {
        return (sbyte*)((int)_Pnode + 41);
    }

    internal static unsafe typ_String* GetMapNodeValue(std.MapNodeType._Node* _Pnode)
    {
        // The value from vou passes through IdentityString unchanged.
        return IdentityString(vou(_Pnode));
    }

    internal static unsafe std.MapNodeType._Node** GetMapNodeLeft(std.MapNodeType._Node* _Pnode)
    {
        return (std.MapNodeType._Node**)_Pnode;
    }

    internal static unsafe std.MapNodeType._Node** GetMapNodeRight(std.MapNodeType._Node* _Pnode)
    {
        return (std.MapNodeType._Node**)((int)_Pnode + 8);
    }

    internal static unsafe std.MapNodeType._Node** GetMapHead(std.MapContainer* map)
    {
        // The head is the left link of the node at offset 24; GetMapEndNode hands that same node
        // to vot instead.
        return GetMapNodeLeft((std.MapNodeType._Node*)*(int*)((int)map + 24));
    }

    internal static unsafe std.MapNodeType._Node** GetMapEndNode(std.MapContainer* map)
    {
        return vot((std.MapNodeType._Node*)*(int*)((int)map + 24));
    }

    internal static unsafe typ_String* IdentityString(typ_String* _Val)
    {
        return _Val;
    }

    internal static unsafe std.MapContainer.iterator* ConstructMapIterator(std.MapContainer.iterator* iterator, std.MapNodeType._Node* _Pnode, std.MapContainer* _Plist)
    {
        vpi((std.MapContainer.const_iterator*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe std.MapContainer.iterator* ClearMapIterator(std.MapContainer.iterator* iterator)
    {
        vpj((std.MapContainer.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe typ_String* DereferenceMapConst(std.MapContainer.const_iterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // The node stored at offset 24 of the map is the end position and cannot be read.
        if (*(int*)((int)iterator + 4) == *(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 24))
        {
            _invalid_parameter_noinfo();
        }

        return vou((std.MapNodeType._Node*)*(int*)((int)iterator + 4));
    }

    internal static unsafe std.MapContainer.const_iterator* IncrementMapConst(std.MapContainer.const_iterator* iterator)
    {
        vpk(iterator);
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMapConstEqual(std.MapContainer.const_iterator* iterator, std.MapContainer.const_iterator* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)iterator) || !ngk((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        // Identity of node pointers after ngl and ngk validation, as for sets and lists.
        return *(int*)((int)iterator + 4) == *(int*)((int)_Right + 4);
    }

    internal static unsafe std.MapNodeType._Node* GetMapNode(std.MapContainer.const_iterator* iterator)
    {
        return (std.MapNodeType._Node*)*(int*)((int)iterator + 4);
    }

    internal static unsafe typ_String* DereferenceStringIterator(std.StringIterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // Reading requires the pointer to lie below the end at offset 16.
        if ((uint)*(int*)((int)iterator + 4) >= (uint)*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        return (typ_String*)*(int*)((int)iterator + 4);
    }

    internal static unsafe std.StringIterator* AdvanceStringIterator(std.StringIterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // The check is on the current position, not the target, so a string just below end may
        // step to exactly end. Example: begin 0x4000 and end 0x4038 hold two strings; advancing
        // goes 0x4000, 0x401C, 0x4038, and a third advance is refused.
        if ((uint)*(int*)((int)iterator + 4) >= (uint)*(int*)((int)ngj((std._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((int)iterator + 4) += 28;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringIteratorEqual(std.StringIterator* iterator, std.StringIterator* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)iterator) || !ngk((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((int)iterator + 4) == *(int*)((int)_Right + 4);
    }

    internal static unsafe uint GetSiCount(std.SiContainer* container)
    {
        // Returns 0 when the begin pointer at offset 12 is null. Otherwise the pointer at offset
        // 20 minus begin is divided by 56. Example: 0x5000 and 0x5070 give 112 / 56 = 2.
        return (uint)(*(int*)((int)container + 12) == 0 ? 0 : (*(int*)((int)container + 20) - *(int*)((int)container + 12)) / 56);
    }
}
