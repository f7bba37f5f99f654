internal partial class Module1
{
    /// <summary>
    /// Copy-constructs the 8-byte element at _Ptr from _Val through xyn. The allocator argument is
    /// never read, so any allocator pointer, including null, gives the same result.
    /// </summary>
    internal static unsafe void ConstructElement(NativeHandleThree* allocator, boost.yu* _Ptr, boost.yu* _Val)
    {
        xyn(_Ptr, _Val);
    }

    /// <summary>
    /// Pairs with ConstructElement. Tears the element down in place through DestroyPointee, which
    /// passes flag 0 to ReleaseBuffer, so the element's memory stays with whatever buffer owns it.
    /// </summary>
    internal static unsafe void DestroyElement(NativeHandleThree* allocator, boost.yu* _Ptr)
    {
        DestroyPointee(_Ptr);
    }

    internal static unsafe void ReleaseCountedG(boost.detail.zg* counted)
    {
        xyg(*(int*)((nint)counted + 12));
    }

    /// <summary>
    /// Returns null for every requested type, so callers asking a G block for a typed deleter
    /// always get nothing back. The same holds for the H, I, J and K variants below.
    /// </summary>
    internal static unsafe void* GetDeleterG(boost.detail.zg* counted, type_info* type)
    {
        void* deleter = null;
        return deleter;
    }

    internal static unsafe void ReleaseCountedH(boost.detail.zh* counted)
    {
        xyh(*(int*)((nint)counted + 12));
    }

    internal static unsafe void* GetDeleterH(boost.detail.zh* counted, type_info* type)
    {
        void* deleter = null;
        return deleter;
    }

    internal static unsafe void ReleaseCountedI(boost.detail.zi* counted)
    {
        xyi(*(int*)((nint)counted + 12));
    }

    internal static unsafe void* GetDeleterI(boost.detail.zi* counted, type_info* type)
    {
        void* deleter = null;
        return deleter;
    }

    /// <summary>
    /// Treats the 32-bit slot at offset 12 as an avm_AVIFile pointer. CloseAviFile ignores a null
    /// pointer; otherwise it both cleans the file up and frees it.
    /// </summary>
    internal static unsafe void ReleaseCountedJ(boost.detail.zj* counted)
    {
        CloseAviFile(*(avm_AVIFile**)((nint)counted + 12));
    }

    internal static unsafe void* GetDeleterJ(boost.detail.zj* counted, type_info* type)
    {
        void* deleter = null;
        return deleter;
    }

    internal static unsafe void ReleaseCountedK(boost.detail.zk* counted)
    {
        xyk(*(int*)((nint)counted + 12));
    }

    internal static unsafe void* GetDeleterK(boost.detail.zk* counted, type_info* type)
    {
        void* deleter = null;
        return deleter;
    }

    /// <summary>
    /// The G to K variants are identical. Each reinterprets its block as the common sp_counted_base
    /// and passes it to xui, so the per-type routines above run only through that shared path.
    /// </summary>
    internal static unsafe void ReleaseSharedG(boost.detail.zg* counted)
    {
        xui((boost.detail.sp_counted_base*)counted);
    }

    internal static unsafe void ReleaseSharedH(boost.detail.zh* counted)
    {
        xui((boost.detail.sp_counted_base*)counted);
    }

    internal static unsafe void ReleaseSharedI(boost.detail.zi* counted)
    {
        xui((boost.detail.sp_counted_base*)counted);
    }

    internal static unsafe void ReleaseSharedJ(boost.detail.zj* counted)
    {
        xui((boost.detail.sp_counted_base*)counted);
    }

    internal static unsafe void ReleaseSharedK(boost.detail.zk* counted)
    {
        xui((boost.detail.sp_counted_base*)counted);
    }

    /// <summary>
    /// Calls ReleaseAviFile with flag 1, so a non-null file is cleaned up by aavi and then its
    /// memory is deleted. A null file is skipped, and nothing is returned either way.
    /// </summary>
    internal static unsafe void CloseAviFile(avm_AVIFile* file)
    {
        avm_AVIFile* target = file;
        void* released;
        if (target != null)
        {
            released = ReleaseAviFile(target, 1U);
        }
        else
        {
            released = null;
        }
    }

    /// <summary>
    /// Forwards to xyr. The move and range-checked tag parameters exist only to pick this overload;
    /// their values are never read.
    /// </summary>
    internal static unsafe boost.yu* MoveRangeChecked(boost.yu* _First, boost.yu* _Last, boost.yu* _Dest, NativeHandleThree* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        boost.yu* result = xyr(_First, _Last, _Dest, _Al);
        return result;
    }

    /// <summary>
    /// Dereferences the iterator slot and returns the raw element pointer it holds. The tag only
    /// picks this overload.
    /// </summary>
    internal static unsafe boost.yu* UnwrapIterator(boost.yu** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        boost.yu* result = *_It;
        return result;
    }

    internal static unsafe void DestroyPointee(boost.yu* _Ptr)
    {
        ReleaseBuffer(_Ptr, 0U);
    }

    /// <summary>
    /// Bit 1 of flags decides ownership. Every call runs aavi, but only flags with bit 1 set, such
    /// as 1 or 3, also delete the object. The pointer is returned either way, so with bit 1 set it
    /// no longer refers to live memory.
    /// </summary>
    internal static unsafe void* ReleaseAviFile(avm_AVIFile* file, uint flags)
    {
        aavi(file);
        if ((flags & 1U) != 0U)
        {
            delete((void*)file);
        }
        void* result = (void*)file;
        return result;
    }

    /// <summary>
    /// Same flag rule as ReleaseAviFile. DestroyPointee passes 0, which runs only the xuv cleanup
    /// and leaves the memory in place; bit 1 would also delete the buffer.
    /// </summary>
    internal static unsafe void* ReleaseBuffer(boost.yu* buffer, uint flags)
    {
        xuv(buffer);
        if ((flags & 1U) != 0U)
        {
            delete((void*)buffer);
        }
        void* result = (void*)buffer;
        return result;
    }

    /// <summary>
    /// Walks the range backwards in 8-byte steps and assigns each element from its source before
    /// moving on. Going from the end keeps overlapping ranges correct when _Dest lies past _First.
    /// For example, moving two elements from 0x100..0x110 to end at 0x118 writes 0x110 from 0x108,
    /// then 0x108 from 0x100. The return value is the new start of the destination.
    /// </summary>
    internal static unsafe boost.yu* MoveBackward(boost.yu* _First, boost.yu* _Last, boost.yu* _Dest, std.forward_iterator_tag categoryTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (boost.yu*)((nint)_Last - 8);
            _Dest = (boost.yu*)((nint)_Dest - 8);
            xxe(_Dest, _Last);
        }
        boost.yu* result = _Dest;
        return result;
    }

    /// <summary>
    /// The timing mode is a 32-bit int at byte 120 of the ecard, cast straight to TimingIndex
    /// without range checking. SetTimingMode writes the same slot.
    /// </summary>
    internal static unsafe eml_EcardData.TimingIndex GetTimingMode(eml_EcardData* ecard)
    {
        eml_EcardData.TimingIndex timing = (eml_EcardData.TimingIndex)(*(int*)((nint)ecard + 120));
        return timing;
    }

    internal static unsafe void SetTimingMode(eml_EcardData* ecard, eml_EcardData.TimingIndex eTiming)
    {
        *(int*)((nint)ecard + 120) = (int)eTiming;
    }

    /// <summary>
    /// The frame rate is a fixed 25 whatever the ecard holds. Together with GetTransitionFrames
    /// this gives 5 / 25 = 0.2 seconds per transition.
    /// </summary>
    internal static unsafe uint GetFramesPerSecond(eml_EcardData* ecard)
    {
        uint frames = 25U;
        return frames;
    }

    /// <summary>
    /// Returns an address inside the ecard, at offset 24, not a separate object. It stays valid
    /// only as long as the ecard itself.
    /// </summary>
    internal static unsafe avm_IImageGenerator* GetImageGenerator(eml_EcardData* ecard)
    {
        avm_IImageGenerator* generator = (avm_IImageGenerator*)((nint)ecard + 24);
        return generator;
    }

    /// <summary>
    /// Returns null for an out-of-range index. Otherwise it configures the dissolve generator
    /// embedded in that face. abmi gets the ecard's image generator from offset 24 and the index,
    /// abmh gets the 5 transition frames, and abmg gets lza. The pointer returned lies inside the
    /// face's 64-byte slot, so it is tied to the face storage.
    /// </summary>
    internal static unsafe avm_DissolveImageGenerator* CreateFaceGenerator(eml_EcardData* ecard, uint nIndex)
    {
        avm_DissolveImageGenerator* generator, result;
        if (IsFaceIndexValid(ecard, nIndex))
        {
            generator = GetFaceGenerator(GetFaceAt((EcardList*)ecard, nIndex));
            uint frames;
            avm_IImageGenerator* source = GetImageGenerator(ecard);
            abmi(generator, source, (int)nIndex);
            frames = GetTransitionFrames(ecard);
            abmh(generator, (int)frames);
            abmg(generator, lza);
            result = generator;
        }
        else
        {
            result = null;
        }
        return result;
    }

    internal static unsafe uint GetTransitionFrames(eml_EcardData* ecard)
    {
        uint frames = 5U;
        return frames;
    }

    /// <summary>
    /// Like GetImageGenerator, this is an address inside the ecard, here at offset 76.
    /// </summary>
    internal static unsafe avm_IImageGenerator* GetOverlayGenerator(eml_EcardData* ecard)
    {
        avm_IImageGenerator* generator = (avm_IImageGenerator*)((nint)ecard + 76);
        return generator;
    }

    /// <summary>
    /// Copies rSeconds into the ratio stored at ecard offset 104 through xwe, the same helper
    /// AssignFace uses for a face's ratio.
    /// </summary>
    internal static unsafe void SetElapsedSeconds(eml_EcardData* ecard, DoubleRatio* rSeconds)
    {
        xwe((DoubleRatio*)((nint)ecard + 104), rSeconds);
    }

    /// <summary>
    /// GetSoundData and GetSoundDataRef return the same address, offset 124 of the ecard. The sound
    /// frame count read by GetSoundFrameCount sits four bytes further on, at 128.
    /// </summary>
    internal static unsafe eml_EcardSoundData* GetSoundData(eml_EcardData* ecard)
    {
        eml_EcardSoundData* sound = (eml_EcardSoundData*)((nint)ecard + 124);
        return sound;
    }

    internal static unsafe eml_EcardSoundData* GetSoundDataRef(eml_EcardData* ecard)
    {
        eml_EcardSoundData* sound = (eml_EcardSoundData*)((nint)ecard + 124);
        return sound;
    }

    internal static unsafe uint GetSoundFrameCount(eml_EcardData* ecard)
    {
        uint frames = (uint)(*(int*)((nint)ecard + 128));
        return frames;
    }

    /// <summary>
    /// Stores in the unsigned slot at offset 128 how many times the sound must repeat to cover
    /// rSeconds, rounded up. If yco reports 4000 ms and rSeconds is 10, then soundSeconds is 4.0,
    /// frames is 2.5 and ceil stores 3. A zero length from yco stores 0 instead, which avoids
    /// dividing by zero.
    /// </summary>
    internal static unsafe void SetSoundDuration(eml_EcardData* ecard, DoubleRatio* rSeconds)
    {
        int milliseconds = yco((eml_EcardSoundData*)((nint)ecard + 124));
        if (milliseconds != 0)
        {
            double frames, seconds;
            double soundSeconds = milliseconds / 1000.0;
            seconds = GetRatioValue(rSeconds);
            frames = seconds / soundSeconds;
            *(uint*)((nint)ecard + 128) = (uint)ceil(frames);
        }
        else
        {
            *(int*)((nint)ecard + 128) = 0;
        }
    }

    /// <summary>
    /// The lower-bound test always holds for an unsigned index, so the result depends only on
    /// nIndex &lt; count. The count comes from treating the ecard as an EcardList at its own
    /// address. With three faces, indexes 0 to 2 are valid and 3 is not.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFaceIndexValid(eml_EcardData* ecard, uint nIndex)
    {
        int valid;
        bool result;
        uint count = GetEcardCount((EcardList*)ecard);
        if (((uint)0) <= nIndex && nIndex < count)
        {
            valid = 1;
        }
        else
        {
            valid = 0;
        }
        result = valid != 0;
        return result;
    }

    /// <summary>
    /// Faces are 64-byte records starting at the pointer stored at list offset 12, so position 2
    /// lies 128 bytes past it. An out-of-range position calls _invalid_parameter_noinfo, and
    /// execution continues to the address calculation after that call.
    /// </summary>
    internal static unsafe eml_EcardFaceData* GetFaceAt(EcardList* list, uint _Pos)
    {
        if (_Pos >= GetEcardCount(list))
        {
            _invalid_parameter_noinfo();
        }
        eml_EcardFaceData* face = (eml_EcardFaceData*)(*(int*)((nint)list + 12) + (int)(_Pos * 64U));
        return face;
    }

    internal static unsafe void FreeFaceStorage(std.zp* storage)
    {
        yak((std.zq*)storage);
    }

    /// <summary>
    /// Counts the 64-byte slots between the pointer at offset 12 and the one at offset 20. A null
    /// buffer gives 0. For example, 0x1000 and 0x1100 give 256 &gt;&gt; 6 = 4.
    /// </summary>
    internal static unsafe uint GetFaceCount(EcardList* list)
    {
        int count;
        if (*(int*)((nint)list + 12) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)list + 20) - *(int*)((nint)list + 12) >> 6;
        }
        uint result = (uint)count;
        return result;
    }

    /// <summary>
    /// Builds the iterator from the pointer at list offset 16, which ReserveFaces first sets equal
    /// to the offset-12 pointer, and attaches it to the list as its container.
    /// </summary>
    internal static unsafe EcardFaceIterator* CopyFaceAllocator(EcardList* list, EcardFaceIterator* iterator)
    {
        ConstructEcardFaceIterator(iterator, *(eml_EcardFaceData**)((nint)list + 16), (std._Container_base_aux*)list);
        EcardFaceIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Layout used by the list code: offset 12 is the buffer start, 16 is one past the last
    /// constructed face, and 20 is the end of capacity. All three are zeroed first, so a zero
    /// capacity returns false with an empty list. When the capacity exceeds GetMaxFaces, yaq runs
    /// and the pointers stay zero. Any nonzero capacity reaches true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReserveFaces(EcardList* list, uint _Capacity)
    {
        *(int*)((nint)list + 12) = 0;
        *(int*)((nint)list + 16) = 0;
        *(int*)((nint)list + 20) = 0;
        bool reserved;
        if (_Capacity == 0U)
        {
            reserved = false;
        }
        else
        {
            if (GetMaxFaces(list) < _Capacity)
            {
                yaq();
            }
            else
            {
                *(int*)((nint)list + 12) = (int)AllocateFaces((NativeHandleFour*)((nint)list + 8), _Capacity);
                *(int*)((nint)list + 16) = *(int*)((nint)list + 12);
                *(int*)((nint)list + 20) = *(int*)((nint)list + 12) + (int)_Capacity * 64;
            }
            reserved = true;
        }
        return reserved;
    }

    /// <summary>
    /// Destroys only the constructed faces in [12, 16), then frees the whole buffer, passing its
    /// capacity in 64-byte slots. The pointers are zeroed even when the buffer was already null, so
    /// calling this twice is harmless.
    /// </summary>
    internal static unsafe void ClearFaces(EcardList* list)
    {
        if (*(int*)((nint)list + 12) != 0)
        {
            DestroyFaceRange(list, *(eml_EcardFaceData**)((nint)list + 12), *(eml_EcardFaceData**)((nint)list + 16));
            FreeFaceBuffer((NativeHandleFour*)((nint)list + 8), *(eml_EcardFaceData**)((nint)list + 12), (uint)(*(int*)((nint)list + 20) - *(int*)((nint)list + 12) >> 6));
        }
        *(int*)((nint)list + 12) = 0;
        *(int*)((nint)list + 16) = 0;
        *(int*)((nint)list + 20) = 0;
    }

    /// <summary>
    /// Fills _Count uninitialized slots from _Val through yba using the list's allocator at offset
    /// 8. It returns the address just past the last slot: with _Count 3 that is _Ptr + 192.
    /// </summary>
    internal static unsafe eml_EcardFaceData* UninitFillFaces(EcardList* list, eml_EcardFaceData* _Ptr, uint _Count, eml_EcardFaceData* _Val)
    {
        yba(_Ptr, _Count, _Val, (NativeHandleFour*)((nint)list + 8));
        eml_EcardFaceData* end = (eml_EcardFaceData*)((nint)_Ptr + (int)(_Count * 64U));
        return end;
    }

    /// <summary>
    /// Both overloads return their first argument unchanged; the second parameter is never read.
    /// </summary>
    internal static unsafe NativeHandleFour* GetAllocator(NativeHandleFour* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeHandleFour* GetAllocator(NativeHandleFour* allocator, NativeHandleFour* other)
    {
        return allocator;
    }

    internal static unsafe uint GetMaxFaces(EcardList* list)
    {
        uint max = MaxFaceAllocation((NativeHandleFour*)((nint)list + 8));
        return max;
    }

    /// <summary>
    /// Delegates destruction of [_First, _Last) to ybb with the allocator at list offset 8.
    /// </summary>
    internal static unsafe void DestroyFaceRange(EcardList* list, eml_EcardFaceData* _First, eml_EcardFaceData* _Last)
    {
        ybb(_First, _Last, (NativeHandleFour*)((nint)list + 8));
    }

    /// <summary>
    /// Frees with delete whatever the allocator and count are; count is accepted only to match the
    /// allocator interface.
    /// </summary>
    internal static unsafe void FreeFaceBuffer(NativeHandleFour* allocator, eml_EcardFaceData* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Gets storage for _Count faces from ybg. The allocator argument is not used here.
    /// </summary>
    internal static unsafe eml_EcardFaceData* AllocateFaces(NativeHandleFour* allocator, uint _Count)
    {
        eml_EcardFaceData* faces = ybg(_Count, 0);
        return faces;
    }

    /// <summary>
    /// Both iterators must pass the ngl and ngk checks, otherwise _invalid_parameter_noinfo runs
    /// before the subtraction. The byte difference of the stored pointers at offset 4 is shifted by
    /// 6, giving a signed element count. For example, 0x1080 minus 0x1000 gives 128 &gt;&gt; 6 = 2,
    /// and the reverse gives -2.
    /// </summary>
    internal static unsafe int FaceDistance(EcardFaceIteratorBase* iterator, EcardFaceIteratorBase* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)iterator) || !ngk((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int distance = *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 6;
        return distance;
    }

    /// <summary>
    /// Negates FaceEquals, so it performs the same validity checks on both iterators.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FaceNotEqual(EcardFaceIteratorBase* iterator, EcardFaceIteratorBase* _Right)
    {
        int notEqual;
        if (!FaceEquals(iterator, _Right))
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

    /// <summary>
    /// The comparison with 1 is never true, so this always returns 67108863. That is the largest
    /// count whose size at 64 bytes each, 4294967232, still fits in 32 bits.
    /// </summary>
    internal static unsafe uint MaxFaceAllocation(NativeHandleFour* allocator)
    {
        uint count = 67108863U;
        uint max;
        if (67108863U < ((uint)1))
        {
            max = ((uint)1);
        }
        else
        {
            max = count;
        }
        uint result = max;
        return result;
    }

    /// <summary>
    /// After the same checks as FaceDistance, iterators are equal exactly when their element
    /// pointers at offset 4 match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FaceEquals(EcardFaceIteratorBase* iterator, EcardFaceIteratorBase* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)iterator) || !ngk((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int equal;
        if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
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

    /// <summary>
    /// Returns a pointer to the larger value. On a tie, or when the comparison is false because a
    /// NaN is involved, _Left is returned.
    /// </summary>
    internal static unsafe double* MaxDouble(double* _Left, double* _Right)
    {
        double* larger;
        if (*_Left < *_Right)
        {
            larger = _Right;
        }
        else
        {
            larger = _Left;
        }
        double* result = larger;
        return result;
    }

    /// <summary>
    /// Forwards to ybm with the list's allocator at offset 8 and returns the end address ybm
    /// reports.
    /// </summary>
    internal static unsafe eml_EcardFaceData* InsertFacesRange(EcardList* list, eml_EcardFaceData* _First, eml_EcardFaceData* _Last, eml_EcardFaceData* _Ptr)
    {
        eml_EcardFaceData* end = ybm(_First, _Last, _Ptr, (NativeHandleFour*)((nint)list + 8));
        return end;
    }

    /// <summary>
    /// Returns the rebind pointer as is; the allocator argument is not read.
    /// </summary>
    internal static unsafe AllocatorRebind* ToAllocatorBase(AllocatorRebind* rebind, NativeHandleFour* allocator)
    {
        return rebind;
    }

    /// <summary>
    /// Supplies a default tag so the two-argument overload below, which simply dereferences _It, is
    /// chosen.
    /// </summary>
    internal static unsafe eml_EcardFaceData* UnwrapFaceIterator(eml_EcardFaceData** _It)
    {
        eml_EcardFaceData* unwrapped;
        std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
        unwrapped = UnwrapFaceIterator(_It, tag);
        return unwrapped;
    }

    /// <summary>
    /// These tag helpers carry no data. They return the passed tag or a default tag only to steer
    /// overload selection for face ranges.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* SelectRandomAccessTag(std.random_access_iterator_tag* tag, eml_EcardFaceData** first, eml_EcardFaceData** last)
    {
        std.random_access_iterator_tag* result = tag;
        return result;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag SelectNonscalarTag(eml_EcardFaceData** first, eml_EcardFaceData** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Destroys each 64-byte face in order through DestroyFace. _First must reach _Last exactly,
    /// since the loop stops only on equality and never on passing it.
    /// </summary>
    internal static unsafe void UninitDestroyFaces(eml_EcardFaceData* _First, eml_EcardFaceData* _Last, NativeHandleFour* _Al, std._Nonscalar_ptr_iterator_tag pointerTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            DestroyFace(_Al, _First);
            _First = (eml_EcardFaceData*)((nint)_First + 64);
        }
    }

    /// <summary>
    /// Assigns _Val to every face in [_First, _Last) through AssignFace, which skips any slot that
    /// is _Val itself.
    /// </summary>
    internal static unsafe void FillFaces(eml_EcardFaceData* _First, eml_EcardFaceData* _Last, eml_EcardFaceData* _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            AssignFace(_First, _Val);
            _First = (eml_EcardFaceData*)((nint)_First + 64);
        }
    }

    internal static unsafe std._Undefined_move_tag SelectUndefinedMoveTag(eml_EcardFaceData** iterator)
    {
        std._Undefined_move_tag tag = default(std._Undefined_move_tag);
        return tag;
    }

    /// <summary>
    /// Copy-constructs one face at _Ptr from _Val through ybv; the allocator is unused.
    /// </summary>
    internal static unsafe void ConstructFace(NativeHandleFour* allocator, eml_EcardFaceData* _Ptr, eml_EcardFaceData* _Val)
    {
        ybv(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys in place: DestroyFaceAt passes flag 0, so ycc runs but the slot's memory is not
    /// deleted.
    /// </summary>
    internal static unsafe void DestroyFace(NativeHandleFour* allocator, eml_EcardFaceData* _Ptr)
    {
        DestroyFaceAt(_Ptr);
    }

    internal static unsafe eml_EcardFaceData* UnwrapFaceIterator(eml_EcardFaceData** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        eml_EcardFaceData* result = *_It;
        return result;
    }

    /// <summary>
    /// Copies forward one 64-byte face at a time through AssignFace and returns the destination's
    /// new end. For overlapping ranges where the destination lies after the source,
    /// CopyBackwardFaces is the backward-walking counterpart.
    /// </summary>
    internal static unsafe eml_EcardFaceData* UninitCopyFaces(eml_EcardFaceData* _First, eml_EcardFaceData* _Last, eml_EcardFaceData* _Dest, std.forward_iterator_tag categoryTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            AssignFace(_Dest, _First);
            _Dest = (eml_EcardFaceData*)((nint)_Dest + 64);
            _First = (eml_EcardFaceData*)((nint)_First + 64);
        }
        eml_EcardFaceData* result = _Dest;
        return result;
    }

    /// <summary>
    /// Forwards to yby; the tag arguments only choose this overload.
    /// </summary>
    internal static unsafe eml_EcardFaceData* MoveFacesRange(eml_EcardFaceData* _First, eml_EcardFaceData* _Last, eml_EcardFaceData* _Dest, NativeHandleFour* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        eml_EcardFaceData* result = yby(_First, _Last, _Dest, _Al);
        return result;
    }

    internal static unsafe void DestroyFaceAt(eml_EcardFaceData* _Ptr)
    {
        ReleaseFace(_Ptr, 0U);
    }

    /// <summary>
    /// Flag bit 1 works as in ReleaseAviFile: ycc always runs, and delete follows only when the bit
    /// is set.
    /// </summary>
    internal static unsafe void* ReleaseFace(eml_EcardFaceData* face, uint flags)
    {
        ycc(face);
        if ((flags & 1U) != 0U)
        {
            delete((void*)face);
        }
        void* result = (void*)face;
        return result;
    }

    /// <summary>
    /// Walks backwards in 64-byte steps, so a destination overlapping the tail of the source is
    /// read before it is overwritten. It returns the first written slot.
    /// </summary>
    internal static unsafe eml_EcardFaceData* CopyBackwardFaces(eml_EcardFaceData* _First, eml_EcardFaceData* _Last, eml_EcardFaceData* _Dest, std.forward_iterator_tag categoryTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (eml_EcardFaceData*)((nint)_Last - 64);
            _Dest = (eml_EcardFaceData*)((nint)_Dest - 64);
            AssignFace(_Dest, _Last);
        }
        eml_EcardFaceData* result = _Dest;
        return result;
    }

    /// <summary>
    /// Does nothing when a face is assigned to itself. Otherwise it copies three parts: the sound
    /// data at offset 0, through AssignSound, the int at 4, and the ratio at 8 through xwe. Bytes
    /// from offset 24 onwards, where GetFaceGenerator points, are not touched.
    /// </summary>
    internal static unsafe eml_EcardFaceData* AssignFace(eml_EcardFaceData* face, eml_EcardFaceData* value)
    {
        if ((nint)value != (nint)face)
        {
            AssignSound((eml_EcardSoundData*)face, (eml_EcardSoundData*)value);
            *(int*)((nint)face + 4) = *(int*)((nint)value + 4);
            xwe((DoubleRatio*)((nint)face + 8), (DoubleRatio*)((nint)value + 8));
        }
        eml_EcardFaceData* result = face;
        return result;
    }

    /// <summary>
    /// Overwrites only the face's ratio at offset 8.
    /// </summary>
    internal static unsafe void SetFaceElapsed(eml_EcardFaceData* face, DoubleRatio* rSeconds)
    {
        xwe((DoubleRatio*)((nint)face + 8), rSeconds);
    }

    /// <summary>
    /// Returns an address 24 bytes into the face record, not a separately allocated generator.
    /// </summary>
    internal static unsafe avm_DissolveImageGenerator* GetFaceGenerator(eml_EcardFaceData* face)
    {
        avm_DissolveImageGenerator* generator = (avm_DissolveImageGenerator*)((nint)face + 24);
        return generator;
    }

    /// <summary>
    /// Sound data is treated as an AtlSlot: znw initialises it, and DisposeSound hands it to zov.
    /// </summary>
    internal static unsafe eml_EcardSoundData* InitSoundData(eml_EcardSoundData* sound)
    {
        znw((AtlSlot*)sound);
        return sound;
    }

    internal static unsafe void DisposeSound(eml_EcardSoundData* sound)
    {
        zov((AtlSlot*)sound);
    }

    /// <summary>
    /// Self-assignment is skipped; otherwise zoi copies the slot from value.
    /// </summary>
    internal static unsafe eml_EcardSoundData* AssignSound(eml_EcardSoundData* sound, eml_EcardSoundData* value)
    {
        if ((nint)value != (nint)sound)
        {
            zoi((AtlSlot*)sound, (AtlSlot*)value);
        }
        eml_EcardSoundData* result = sound;
        return result;
    }

    /// <summary>
    /// Returns whether the stored sound changed. With a path, zxa returning 0 means nothing is done
    /// and false is returned; any other result stores the path with zoi and returns true. With a
    /// null path, a true result from zlc returns false unchanged; otherwise zur runs and true is
    /// returned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryLoadSound(eml_EcardSoundData* sound, char* pSoundFile)
    {
        bool changed;
        if (pSoundFile != null)
        {
            if (0 == zxa((AtlSlot*)sound, pSoundFile))
            {
                changed = false;
            }
            else
            {
                zoi((AtlSlot*)sound, pSoundFile);
                changed = true;
            }
        }
        else if (zlc((ATL.dd*)sound))
        {
            changed = false;
        }
        else
        {
            zur((ATL.dd*)sound);
            changed = true;
        }
        return changed;
    }

    /// <summary>
    /// Reinterprets the composer as an avm_AVIVideoMixer and passes it to abnh.
    /// </summary>
    internal static unsafe void ReleaseComposer(eml_EcardVideoComposer* composer)
    {
        abnh((avm_AVIVideoMixer*)composer);
    }

    /// <summary>
    /// Frees any existing array first, so the vector never holds two buffers. Each MapiRecipDesc
    /// takes 24 bytes, so 3 recipients request 72. Counts above 178956970 would wrap past 32 bits,
    /// so the size is saturated to 0xFFFFFFFF instead. The result is true only when aalq returned a
    /// non-null pointer, which is stored at offset 12.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocateRecipients(mai_MAPIRecipientVector* recipients, uint nCount)
    {
        FreeRecipients(recipients);
        uint count = nCount;
        uint size;
        if (count <= 178956970U)
        {
            size = count * 24;
        }
        else
        {
            size = unchecked((uint)(-1));
        }
        bool result;
        MapiRecipDesc* buffer = (MapiRecipDesc*)aalq(size);
        *(int*)((nint)recipients + 12) = (int)(nint)buffer;
        int allocated;
        if (*(int*)((nint)recipients + 12) != 0)
        {
            allocated = 1;
        }
        else
        {
            allocated = 0;
        }
        result = allocated != 0;
        return result;
    }

    /// <summary>
    /// Passes the array at offset 12 to zkv and then zeroes the slot, so a second call gives zkv 0
    /// rather than the old pointer.
    /// </summary>
    internal static unsafe void FreeRecipients(mai_MAPIRecipientVector* recipients)
    {
        zkv(*(MapiRecipDesc**)((nint)recipients + 12));
        *(int*)((nint)recipients + 12) = 0;
    }

    /// <summary>
    /// When the handle at offset 16 is non-null, it is passed to abnj with flags 3. The slot is
    /// zeroed in both cases.
    /// </summary>
    internal static unsafe void ClearRecipientHandle(mai_MAPIRecipientVector* recipients)
    {
        FaceHandle* handle = *(FaceHandle**)((nint)recipients + 16);
        void* released;
        if (handle != null)
        {
            released = abnj(handle, 3U);
        }
        else
        {
            released = null;
        }
        *(int*)((nint)recipients + 16) = 0;
    }

    /// <summary>
    /// Positions the iterator at the pointer stored at vector offset 12 and attaches it to the
    /// vector through InitIterator's range check.
    /// </summary>
    internal static unsafe IntIterator* GetBeginIterator(IntVector* vector, IntIterator* iterator)
    {
        InitIterator(iterator, *(FaceHandle**)((nint)vector + 12), (std._Container_base_aux*)vector);
        IntIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Counts 4-byte entries between offset 12 and offset 16, the constructed part. For example,
    /// 0x2000 and 0x200C give 12 &gt;&gt; 2 = 3.
    /// </summary>
    internal static unsafe uint GetRecipientCount(IntVector* vector)
    {
        uint count = (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 2);
        return count;
    }

    /// <summary>
    /// The iterator must be valid and strictly below the limit at offset 16 of the object ngj
    /// returns. An iterator at that limit cannot be dereferenced, and failures call
    /// _invalid_parameter_noinfo before the read.
    /// </summary>
    internal static unsafe FaceHandle* DereferenceIterator(IntIterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if (((uint)(*(int*)((nint)iterator + 4))) >= ((uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)iterator) + 16))))
        {
            _invalid_parameter_noinfo();
        }
        FaceHandle* current = *(FaceHandle**)((nint)iterator + 4);
        return current;
    }

    /// <summary>
    /// Applies the same checks as DereferenceIterator, so an iterator already at the limit is
    /// rejected. It then moves forward one 4-byte entry.
    /// </summary>
    internal static unsafe IntIterator* IncrementIterator(IntIterator* iterator)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if (((uint)(*(int*)((nint)iterator + 4))) >= ((uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)iterator) + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 4;
        IntIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// A null container or a pointer outside [offset 12, offset 16] triggers
    /// _invalid_parameter_noinfo. Both bounds are inclusive, so an iterator one past the last entry
    /// is allowed. The iterator is then linked to the container through ngi and stores the pointer
    /// at offset 4.
    /// </summary>
    internal static unsafe IntIterator* InitIterator(IntIterator* iterator, FaceHandle* _Ptr, std._Container_base_aux* _Pvector)
    {
        ToBaseIterator((std.zx*)iterator);
        if (_Pvector == null || ((uint)(*(int*)((nint)_Pvector + 12))) > ((nuint)(nint)_Ptr) || !(((nuint)(nint)_Ptr) <= ((uint)(*(int*)((nint)_Pvector + 16)))))
        {
            _invalid_parameter_noinfo();
        }
        ngi((std._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((nint)iterator + 4) = (int)(nint)_Ptr;
        return iterator;
    }

    /// <summary>
    /// ToBaseIterator and ToBaseIteratorBase only pass the object down to ngh and return the same
    /// pointer.
    /// </summary>
    internal static unsafe std.zx* ToBaseIterator(std.zx* iterator)
    {
        ToBaseIteratorBase((std.zy*)iterator);
        return iterator;
    }

    internal static unsafe std.zy* ToBaseIteratorBase(std.zy* iterator)
    {
        ngh((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Zeroes the five 32-bit fields before ydt runs. Offset 0 is the module handle that UnloadMapi
    /// later checks, so it starts at 0 meaning none is loaded.
    /// </summary>
    internal static unsafe mai_SimpleMAPI* InitSimpleMapi(mai_SimpleMAPI* mapi)
    {
        *(int*)mapi = 0;
        *(int*)((nint)mapi + 4) = 0;
        *(int*)((nint)mapi + 8) = 0;
        *(int*)((nint)mapi + 12) = 0;
        *(int*)((nint)mapi + 16) = 0;
        ydt(mapi);
        return mapi;
    }

    /// <summary>
    /// ydq runs while the module may still be loaded, and only then does UnloadMapi free it.
    /// </summary>
    internal static unsafe void DisposeMapi(mai_SimpleMAPI* mapi)
    {
        ydq(mapi);
        UnloadMapi(mapi);
    }

    /// <summary>
    /// Runs only when a module handle is held. After FreeLibrary it clears the handle and the
    /// fields at 8, 12 and 16, so a repeated call does nothing. The field at offset 4 is left as it
    /// was.
    /// </summary>
    internal static unsafe void UnloadMapi(mai_SimpleMAPI* mapi)
    {
        if (*(int*)mapi != 0)
        {
            FreeLibrary(*(int*)mapi);
            *(int*)mapi = 0;
            *(int*)((nint)mapi + 8) = 0;
            *(int*)((nint)mapi + 12) = 0;
            *(int*)((nint)mapi + 16) = 0;
        }
    }

    /// <summary>
    /// MakeBeginIterator uses the container pointer at offset 12 and MakeEndIterator the one at
    /// offset 16, both through SetIntIterator.
    /// </summary>
    internal static unsafe PointerIterator* MakeBeginIterator(std.ls* container, PointerIterator* iterator)
    {
        SetIntIterator(iterator, *(AtlSlot**)((nint)container + 12), (std._Container_base_aux*)container);
        PointerIterator* result = iterator;
        return result;
    }

    internal static unsafe PointerIterator* MakeEndIterator(std.ls* container, PointerIterator* iterator)
    {
        SetIntIterator(iterator, *(AtlSlot**)((nint)container + 16), (std._Container_base_aux*)container);
        PointerIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// After ValidateIntIterator checks the iterator, its pointer at offset 4 is set to 0.
    /// </summary>
    internal static unsafe PointerIterator* ResetHead(PointerIterator* iterator)
    {
        ValidateIntIterator((std.mc*)iterator);
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }

    internal static unsafe void DisposeSet(std.aaa* set)
    {
        yeg((std.aac*)set);
    }

    /// <summary>
    /// Counts 4-byte slots up to the capacity end at offset 20, not the constructed end at 16; a
    /// null buffer gives 0. For example, 0x2000 to 0x2020 gives 8.
    /// </summary>
    internal static unsafe uint GetIntCount(IntVector* vector)
    {
        int count;
        if (*(int*)((nint)vector + 12) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 20) - *(int*)((nint)vector + 12) >> 2;
        }
        uint result = (uint)count;
        return result;
    }

    /// <summary>
    /// Builds the iterator from the pointer at offset 16. GetIntBeginIterator below uses offset 12
    /// instead.
    /// </summary>
    internal static unsafe std.aab* MakeBeginIntIterator(IntVector* vector, std.aab* iterator)
    {
        MakeEndIntIterator(iterator, *(FaceHandle**)((nint)vector + 16), (std._Container_base_aux*)vector);
        std.aab* result = iterator;
        return result;
    }

    /// <summary>
    /// Follows ReserveFaces but with 4-byte entries. Capacity 5 makes offset 20 equal the start
    /// plus 20. Zero capacity returns false. A capacity above GetIntAllocatorMax calls yel and
    /// leaves all three pointers zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReserveInts(IntVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        bool reserved;
        if (_Capacity == 0U)
        {
            reserved = false;
        }
        else
        {
            if (GetIntAllocatorMax(vector) < _Capacity)
            {
                yel();
            }
            else
            {
                *(int*)((nint)vector + 12) = (int)(nint)AllocateInts((NativeHandleFive*)((nint)vector + 8), _Capacity);
                *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
                *(int*)((nint)vector + 20) = *(int*)((nint)vector + 12) + (int)_Capacity * 4;
            }
            reserved = true;
        }
        return reserved;
    }

    /// <summary>
    /// Destroys the constructed entries in [12, 16) through yew, frees the buffer, and zeroes all
    /// three pointers, whether or not a buffer existed.
    /// </summary>
    internal static unsafe void ClearInts(IntVector* vector)
    {
        if (*(int*)((nint)vector + 12) != 0)
        {
            DestroyIntRange(vector, *(FaceHandle**)((nint)vector + 12), *(FaceHandle**)((nint)vector + 16));
            FreeIntBuffer((NativeHandleFive*)((nint)vector + 8), *(FaceHandle**)((nint)vector + 12), (uint)(*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12) >> 2));
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count slots from _Val through yev and returns _Ptr plus _Count * 4 bytes.
    /// </summary>
    internal static unsafe FaceHandle* UninitFillInts(IntVector* vector, FaceHandle* _Ptr, uint _Count, FaceHandle* _Val)
    {
        yev(_Ptr, _Count, _Val, (NativeHandleFive*)((nint)vector + 8));
        FaceHandle* end = (FaceHandle*)((nint)_Ptr + (int)(_Count * 4U));
        return end;
    }

    /// <summary>
    /// Both overloads return the first allocator unchanged.
    /// </summary>
    internal static unsafe NativeHandleFive* GetIntAllocator(NativeHandleFive* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeHandleFive* GetIntAllocator(NativeHandleFive* allocator, NativeHandleFive* other)
    {
        return allocator;
    }

    internal static unsafe std.aab* GetIntBeginIterator(IntVector* vector, std.aab* iterator)
    {
        MakeEndIntIterator(iterator, *(FaceHandle**)((nint)vector + 12), (std._Container_base_aux*)vector);
        std.aab* result = iterator;
        return result;
    }

    internal static unsafe uint GetIntAllocatorMax(IntVector* vector)
    {
        uint max = MaxIntAllocation((NativeHandleFive*)((nint)vector + 8));
        return max;
    }

    internal static unsafe void DestroyIntRange(IntVector* vector, FaceHandle* _First, FaceHandle* _Last)
    {
        yew(_First, _Last, (NativeHandleFive*)((nint)vector + 8));
    }

    internal static unsafe void FreeIntBuffer(NativeHandleFive* allocator, FaceHandle* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe FaceHandle* AllocateInts(NativeHandleFive* allocator, uint _Count)
    {
        FaceHandle* items = yfb(_Count, 0);
        return items;
    }

    internal static unsafe std.aab* MakeEndIntIterator(std.aab* iterator, FaceHandle* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitIterator((IntIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe int IntDistance(IntIterator* iterator, IntIterator* _Right)
    {
        if (!ngl((std._Iterator_base_aux*)iterator) || !ngk((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int distance = *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
        return distance;
    }

    /// <summary>
    /// Always returns 1073741823, since the comparison with 1 cannot hold. Times 4 bytes that is
    /// 4294967292, the largest size that fits in 32 bits.
    /// </summary>
    internal static unsafe uint MaxIntAllocation(NativeHandleFive* allocator)
    {
        uint count = 1073741823U;
        uint max;
        if (1073741823U < ((uint)1))
        {
            max = ((uint)1);
        }
        else
        {
            max = count;
        }
        uint result = max;
        return result;
    }

    /// <summary>
    /// Moves the iterator by _Off entries in place through OffsetIntIterator and returns it.
    /// </summary>
    internal static unsafe std.aab* AdvanceIntIterator(std.aab* iterator, int _Off)
    {
        OffsetIntIterator((IntIterator*)iterator, _Off);
        std.aab* result = iterator;
        return result;
    }

    /// <summary>
    /// The target address is the current pointer plus _Off * 4, and it must stay within [offset 12,
    /// offset 16] of the container, compared unsigned. For example, with begin 0x2000, a pointer at
    /// 0x2008 and _Off -3, the target 0x1FFC is below begin, so _invalid_parameter_noinfo runs. The
    /// move is applied even after that call returns.
    /// </summary>
    internal static unsafe IntIterator* OffsetIntIterator(IntIterator* iterator, int _Off)
    {
        if (!ngl((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if (((uint)(*(int*)((nint)iterator + 4) + _Off * 4)) > ((uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)iterator) + 16))) || ((uint)(*(int*)((nint)iterator + 4) + _Off * 4)) < ((uint)(*(int*)((nint)ngj((std._Iterator_base_aux*)iterator) + 12))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + _Off * 4;
        IntIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Forwards to yfe with the allocator at vector offset 8 and returns the end it reports.
    /// </summary>
    internal static unsafe FaceHandle* InsertIntsRange(IntVector* vector, FaceHandle* _First, FaceHandle* _Last, FaceHandle* _Ptr)
    {
        FaceHandle* end = yfe(_First, _Last, _Ptr, (NativeHandleFive*)((nint)vector + 8));
        return end;
    }

    internal static unsafe AllocatorRebind* ToIntAllocatorBase(AllocatorRebind* rebind, NativeHandleFive* allocator)
    {
        return rebind;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag SelectIntNonscalarTag(FaceHandle** first, FaceHandle** last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Destroys each 4-byte entry in order through DestroyInt; _First must land exactly on _Last
    /// for the loop to end.
    /// </summary>
    internal static unsafe void DestroyIntsRange(FaceHandle* _First, FaceHandle* _Last, NativeHandleFive* _Al, std._Nonscalar_ptr_iterator_tag pointerTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            DestroyInt(_Al, _First);
            _First = (FaceHandle*)((nint)_First + 4);
        }
    }

    internal static unsafe FaceHandle* UnwrapIntIterator(FaceHandle** _It)
    {
        FaceHandle* unwrapped;
        std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
        unwrapped = UnwrapIntIterator(_It, tag);
        return unwrapped;
    }

    /// <summary>
    /// Assigns _Val into each entry through abnp, stepping 4 bytes at a time.
    /// </summary>
    internal static unsafe void FillInts(FaceHandle* _First, FaceHandle* _Last, FaceHandle* _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            abnp(_First, _Val);
            _First = (FaceHandle*)((nint)_First + 4);
        }
    }

    internal static unsafe std.random_access_iterator_tag* SelectIntRandomAccessTag(std.random_access_iterator_tag* tag, FaceHandle** first, FaceHandle** last)
    {
        std.random_access_iterator_tag* result = tag;
        return result;
    }

    internal static unsafe std._Undefined_move_tag SelectIntUndefinedMoveTag(FaceHandle** iterator)
    {
        std._Undefined_move_tag tag = default(std._Undefined_move_tag);
        return tag;
    }

    /// <summary>
    /// Constructs one entry at _Ptr from _Val through yfo; the allocator is not read.
    /// </summary>
    internal static unsafe void ConstructInt(NativeHandleFive* allocator, FaceHandle* _Ptr, FaceHandle* _Val)
    {
        yfo(_Ptr, _Val);
    }

    internal static unsafe void DestroyInt(NativeHandleFive* allocator, FaceHandle* _Ptr)
    {
        DestroyIntAt(_Ptr);
    }

    /// <summary>
    /// Forwards to yfr; the tags only choose this overload.
    /// </summary>
    internal static unsafe FaceHandle* MoveIntsRange(FaceHandle* _First, FaceHandle* _Last, FaceHandle* _Dest, NativeHandleFive* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        FaceHandle* result = yfr(_First, _Last, _Dest, _Al);
        return result;
    }

    internal static unsafe FaceHandle* UnwrapIntIterator(FaceHandle** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        FaceHandle* result = *_It;
        return result;
    }

    /// <summary>
    /// Passes flag 0, so ReleaseInt runs abno but leaves the entry's memory to the owning buffer.
    /// </summary>
    internal static unsafe void DestroyIntAt(FaceHandle* _Ptr)
    {
        ReleaseInt(_Ptr, 0U);
    }

    /// <summary>
    /// As with the other release helpers, abno always runs, and bit 1 of flags additionally deletes
    /// the item. The returned pointer is dangling when that bit was set.
    /// </summary>
    internal static unsafe void* ReleaseInt(FaceHandle* item, uint flags)
    {
        abno(item);
        if ((flags & 1U) != 0U)
        {
            delete((void*)item);
        }
        void* result = (void*)item;
        return result;
    }
}
