/*
 * Low-level helpers that work on native records through raw byte offsets. Some reset option and
 * info records to fixed values, and some destroy or release objects, freeing them when a flag bit
 * is set. Most of the file is a family of vector helpers that share one layout: the first element
 * at offset 4, one past the last element at offset 8, and the end of allocated storage at offset
 * 12, all held as 32-bit int addresses. Each family has its count, indexed access, begin and end
 * iterators, reserve, release and the same copy-assignment algorithm. Composite assigns such as
 * the Markov matrix, tread surface and FpBase chain these vector assigns field by field. A
 * callback pointer reaches g_PreCallBack only when ApplyPreCallBack runs after
 * SetNativeCallBackPointer has stored a nonzero value.
 */
using System;
using std;

internal partial class Module1
{
    internal static unsafe int IsArchiveReading(CArchive* p)
    {
        int t;
        // Tests bit 0 of the int at offset 24 and returns 1 when that bit is clear and 0 when it
        // is set. For example, a flags value of 6 gives 1 and a value of 7 gives 0.
        if ((*(int*)((nint)p + 24) & 1) == 0)
        {
            t = 1;
        }
        else
        {
            t = 0;
        }

        int s = (int)t;

        return s;
    }

    /// <summary>
    /// Fills the record in place and returns the same pointer, so it can be used as an initialising
    /// expression. Byte 0 and bytes 19 and 20 become 1, the double at offset 8 becomes 0.0001, and
    /// bytes 16 to 18 become 0. Bytes 1 to 7 are not written.
    /// </summary>
    internal static unsafe OVERLAY_Parameter* InitOverlayParameter(OVERLAY_Parameter* p)
    {
        *(sbyte*)p = ((sbyte)1);
        *(double*)((nint)p + 8) = (double)0.0001;
        *(sbyte*)((nint)p + 16) = (sbyte)0;
        *(sbyte*)((nint)p + 17) = (sbyte)0;
        *(sbyte*)((nint)p + 18) = (sbyte)0;
        {
            *(sbyte*)((nint)p + 19) = ((sbyte)1);
            *(sbyte*)((nint)p + 20) = ((sbyte)1);
        }

        return p;
    }

    /// <summary>
    /// Clears byte 0 and the int at offset 4. Bytes 1 to 3 keep whatever they held before.
    /// </summary>
    internal static unsafe tagMuRingBuffer_OPTION* ResetRingBufferOption(tagMuRingBuffer_OPTION* p)
    {
        *(sbyte*)p = ((sbyte)0);
        *(int*)((nint)p + 4) = (int)0;
        return p;
    }

    /// <summary>
    /// Clears the two leading bytes, the double at offset 8 and byte 16, and sets the doubles at
    /// offsets 40 and 48 to -1 instead of zero. Bytes 17 to 39 are not touched, so their old
    /// contents survive a reset.
    /// </summary>
    internal static unsafe tagBuffer_OPTION* ResetBufferOption(tagBuffer_OPTION* p)
    {
        *(sbyte*)p = ((sbyte)0);
        *(sbyte*)((nint)p + 1) = (sbyte)0;
        *(double*)((nint)p + 8) = 0.0;
        *(sbyte*)((nint)p + 16) = (sbyte)0;
        *(double*)((nint)p + 40) = (double)-1;
        *(double*)((nint)p + 48) = (double)-1;
        return p;
    }

    /// <summary>
    /// Only the first int is cleared. That int is the slot SetNativeCallBackPointer fills and
    /// ApplyPreCallBack tests against zero.
    /// </summary>
    internal static unsafe CNativeCallBack* ResetNativeCallBack(CNativeCallBack* p)
    {
        {
            *(int*)p = 0;
            return p;
        }
    }

    internal static unsafe void SetNativeCallBackPointer(CNativeCallBack* p, short type, int funPtr)
    {
        // Only type 1 stores funPtr. Any other type leaves the stored int unchanged, so an
        // unrecognised type neither sets nor clears an earlier pointer.
        if (type != 1)
        {
        }
        else
        {
            *(int*)p = (int)funPtr;
        }
    }

    internal static unsafe void ApplyPreCallBack(CNativeCallBack* p)
    {
        // A zero slot is skipped, so a reset callback object never overwrites g_PreCallBack, and
        // the global keeps its previous value.
        if (*(int*)p != 0)
        {
            g_PreCallBack = (int)*(int*)p;
        }
    }

    /// <summary>
    /// Destroys the collection's contents, then frees the object itself only when bit 0 of s is
    /// set. With s = 1 the object is destroyed and deleted; with s = 0 it is only destroyed, which
    /// suits storage owned elsewhere. The address is returned in both cases, so after a freeing
    /// call it must not be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseCiCollection(CiCollection* p, uint s)
    {
        DestroyCiCollection(p);
        if ((s & 1U) != 0)
        {
            delete(p);
        }

        void* t = p;
        return t;
    }

    /// <summary>
    /// Follows the same flag rule as ReleaseCiCollection: the contents are always destroyed, and
    /// the object is deleted only when bit 0 of s is set.
    /// </summary>
    internal static unsafe void* ReleaseTopoAttribute(sfcls_Topo_Att* p, uint s)
    {
        DestroyTopoAttribute(p);
        if ((s & 1U) != 0)
        {
            delete(p);
        }

        void* t = p;
        return t;
    }

    internal static unsafe int GetCiCount(CiCollection* p)
    {
        // The element count is the int at offset 8, and it is read directly without any
        // validation.
        int s = (int)*(int*)((nint)p + 8);
        return s;
    }

    internal static unsafe int GetCjCount(CjCollection* p)
    {
        // Uses the same layout as CiCollection, so the count is again the int at offset 8.
        int s = (int)*(int*)((nint)p + 8);
        return s;
    }

    internal static unsafe tagTopoOpItem* GetTopoOperationItemAt(CjCollection* p, int nIndex)
    {
        tagTopoOpItem* s;
        // Valid indices run from 0 to count minus 1, with the count taken from offset 8. A
        // negative or too-large index returns null without seeking or reading the buffer.
        if (nIndex < 0 || nIndex >= *(int*)((nint)p + 8))
        {
            s = null;
        }
        else
        {
            // The record size at offset 4 times the index gives the byte offset. For example,
            // index 3 with 20-byte records seeks to 60 and then reads 20 bytes from the buffer
            // handle held at offset 0.
            int t = nIndex * *(int*)((nint)p + 4);
            SeekNativeBuffer(*(int*)p, (int)t, (uint)0U);
            s = (tagTopoOpItem*)ReadNativeBuffer(*(int*)p, (uint)*(int*)((nint)p + 4));
        }

        return s;
    }

    /// <summary>
    /// The writes overlap and use different widths, but every one stores zero, so their order does
    /// not change the result. The net effect is that byte 0 and bytes 8 through 29 end as zero;
    /// bytes 1 to 7 are not written.
    /// </summary>
    internal static unsafe CLASS_INFO* ResetClassInfo(CLASS_INFO* p)
    {
        {
            *(sbyte*)p = ((sbyte)0);
            *(double*)((nint)p + 8) = 0.0;
            *(double*)((nint)p + 16) = 0.0;
            *(sbyte*)((nint)p + 24) = (sbyte)0;
            *(sbyte*)((nint)p + 25) = (sbyte)0;
            *(short*)((nint)p + 8) = (short)0;
            *(short*)((nint)p + 10) = (short)0;
            *(short*)((nint)p + 12) = (short)0;
            *(short*)((nint)p + 24) = (short)0;
            *(short*)((nint)p + 26) = (short)0;
            *(short*)((nint)p + 28) = (short)0;
            return p;
        }
    }

    /// <summary>
    /// The writes overlap heavily (for example, offsets 8, 10 and 20 are each written at several
    /// widths), but all of them store zero. The net effect is that byte 0 and bytes 8 through 40
    /// end as zero, while bytes 1 to 7 are left as they were.
    /// </summary>
    internal static unsafe CLASSFLD_SUMMARY_INFO* ResetClassFieldSummary(CLASSFLD_SUMMARY_INFO* p)
    {
        *(sbyte*)p = ((sbyte)0);
        {
            *(double*)((nint)p + 8) = 0.0;
            *(double*)((nint)p + 24) = 0.0;
            *(double*)((nint)p + 16) = 0.0;
            *(double*)((nint)p + 32) = 0.0;
            *(int*)((nint)p + 8) = 0;
            *(int*)((nint)p + 16) = 0;
            *(int*)((nint)p + 12) = 0;
            *(int*)((nint)p + 20) = 0;
            *(long*)((nint)p + 8) = 0L;
            *(long*)((nint)p + 24) = 0L;
            *(long*)((nint)p + 16) = 0L;
            *(long*)((nint)p + 32) = 0L;
        }

        *(sbyte*)((nint)p + 16) = (sbyte)0;
        *(short*)((nint)p + 12) = (short)0;
        *(sbyte*)((nint)p + 14) = (sbyte)0;
        *(sbyte*)((nint)p + 15) = (sbyte)0;
        *(short*)((nint)p + 8) = (short)0;
        *(sbyte*)((nint)p + 10) = (sbyte)0;
        *(sbyte*)((nint)p + 11) = (sbyte)0;
        *(sbyte*)((nint)p + 18) = (sbyte)0;
        *(sbyte*)((nint)p + 19) = (sbyte)0;
        *(double*)((nint)p + 20) = 0.0;
        *(sbyte*)((nint)p + 8) = (sbyte)0;
        *(sbyte*)((nint)p + 9) = (sbyte)0;
        *(double*)((nint)p + 10) = 0.0;
        *(sbyte*)((nint)p + 40) = (sbyte)0;
        *(short*)((nint)p + 24) = (short)0;
        *(short*)((nint)p + 26) = (short)0;
        *(short*)((nint)p + 28) = (short)0;
        *(short*)((nint)p + 8) = (short)0;
        *(short*)((nint)p + 10) = (short)0;
        *(short*)((nint)p + 12) = (short)0;
        return p;
    }

    /// <summary>
    /// Every overlapping write stores zero, so the result is that byte 0 and bytes 8 through 19 are
    /// cleared, and bytes 1 to 7 are not written.
    /// </summary>
    internal static unsafe STAT_VAL* ResetStatValue(STAT_VAL* p)
    {
        *(sbyte*)p = ((sbyte)0);
        *(double*)((nint)p + 8) = 0.0;
        {
            *(long*)((nint)p + 8) = 0L;
        }

        *(short*)((nint)p + 8) = (short)0;
        *(sbyte*)((nint)p + 10) = (sbyte)0;
        *(sbyte*)((nint)p + 11) = (sbyte)0;
        *(short*)((nint)p + 8) = (short)0;
        *(short*)((nint)p + 10) = (short)0;
        *(short*)((nint)p + 12) = (short)0;
        *(short*)((nint)p + 14) = (short)0;
        *(short*)((nint)p + 16) = (short)0;
        *(short*)((nint)p + 18) = (short)0;
        *(sbyte*)((nint)p + 8) = (sbyte)0;
        *(sbyte*)((nint)p + 9) = (sbyte)0;
        *(double*)((nint)p + 10) = 0.0;
        return p;
    }

    internal static unsafe EwContainer* AssignEwContainer(EwContainer* p, EwContainer* s)
    {
        // An EwContainer is handled as a DvContainer at the same address. Assignment and
        // destruction simply forward the cast pointer to the DvContainer routines.
        AssignDvContainer((DvContainer*)p, (DvContainer*)s);
        return p;
    }

    internal static unsafe void DestroyEwContainer(EwContainer* p)
    {
        DestroyDvContainer((DvContainer*)p);
    }

    /// <summary>
    /// Clears the first int, which CopyAnyValue treats as the placeholder pointer, so the value
    /// holds no placeholder afterwards.
    /// </summary>
    internal static unsafe CAnyValue* ResetAnyValue(CAnyValue* p)
    {
        *(int*)p = 0;
        return p;
    }

    internal static unsafe CAnyValue* CopyAnyValue(CAnyValue* p, CAnyValue* rhs)
    {
        // The copy is delegated entirely to the placeholder routine, which receives the address of
        // each object's placeholder pointer.
        CopyAnyValuePlaceholder((CAnyValue.placeholder**)p, (CAnyValue.placeholder**)rhs);
        CAnyValue* s = p;
        return s;
    }

    internal static unsafe void DestroyFpBase(FpBase* p)
    {
        // Only the ExVector at offset 0 owns storage. The int at offset 16 that AssignFpBase
        // copies is plain data and needs no teardown.
        ClearExVector((ExVector*)p);
    }

    /// <summary>
    /// Both doubles, at offsets 0 and 8, are set to zero, and the same pointer is returned.
    /// </summary>
    internal static unsafe OMPStatCorrelation* ResetCorrelation(OMPStatCorrelation* p)
    {
        {
            *(double*)p = 0.0;
            *(double*)((nint)p + 8) = 0.0;
            return p;
        }
    }

    internal static unsafe void* ReleaseDpContainer(DpContainer* p, uint s)
    {
        // Follows the same flag rule as the other release routines: the map contents are tidied
        // first, and the object is deleted only when bit 0 of s is set.
        DestroyDpContainer(p);
        if ((s & 1U) != 0)
        {
            delete(p);
        }

        void* t = p;
        return t;
    }

    internal static unsafe void DestroyDpContainer(DpContainer* p)
    {
        // Destroying a DpContainer amounts to tidying the MapContainer it begins with.
        ClearMapContainer((MapContainer*)p);
    }

    /// <summary>
    /// Copies four fixed-size text fields and then the two shorts at offsets 648 and 650. The
    /// fields are 64 bytes at offsets 0 and 64, and 260 bytes at offsets 128 and 388.
    /// </summary>
    internal static unsafe GCustomBaseInfo* CopyCustomBaseInfo(GCustomBaseInfo* p, GCustomBaseInfo* info)
    {
        // strncpy copies at most one byte less than the field size and pads with zeros when the
        // source is shorter. When the source is that long or longer, the last byte of the
        // destination field keeps its previous value, so termination depends on that byte already
        // being zero.
        strncpy((sbyte*)p, (sbyte*)info, (uint)63U);
        strncpy((sbyte*)((nint)p + 64), (sbyte*)((nint)info + 64), (uint)63U);
        strncpy((sbyte*)((nint)p + 128), (sbyte*)((nint)info + 128), (uint)259U);
        strncpy((sbyte*)((nint)p + 388), (sbyte*)((nint)info + 388), (uint)259U);
        *(short*)((nint)p + 648) = *(short*)((nint)info + 648);
        *(short*)((nint)p + 650) = *(short*)((nint)info + 650);
        return p;
    }

    internal static unsafe void DestroyClassFieldSingle(CLASSFLD_SINGLE_INFO* p)
    {
        // Forwards to the ClassFieldSingleInfo routine on the same address, without any extra
        // teardown of its own.
        DestroyClassFieldSingleInfo((ClassFieldSingleInfo*)p);
    }

    internal static unsafe OMPStatMarkovStateMatrix* AssignMarkovStateMatrix(OMPStatMarkovStateMatrix* p, OMPStatMarkovStateMatrix* s)
    {
        // The FpBase part covers the first 20 bytes: a 16-byte ExVector followed by an int at
        // offset 16. That is why the ElementVector member is assigned at offset 20.
        AssignFpBase((FpBase*)p, (FpBase*)s);
        AssignElementVector((ElementVector*)((nint)p + 20), (ElementVector*)((nint)s + 20));
        OMPStatMarkovStateMatrix* t = p;
        return t;
    }

    internal static unsafe FpBase* AssignFpBase(FpBase* p, FpBase* s)
    {
        // The vector is assigned first, and then the int at offset 16 is copied as plain data.
        AssignExVector((ExVector*)p, (ExVector*)s);
        *(int*)((nint)p + 16) = *(int*)((nint)s + 16);
        FpBase* t = p;
        return t;
    }

    internal static unsafe void ClearTreadSurface(OMPStatTreadSurface* p)
    {
        // A tread surface starts with a DoubleVector, so clearing it only releases that vector's
        // storage; the three trailing doubles need no teardown.
        ClearDoubleVector((DoubleVector*)p);
    }

    internal static unsafe OMPStatTreadSurface* AssignTreadSurface(OMPStatTreadSurface* p, OMPStatTreadSurface* s)
    {
        // The leading DoubleVector goes through the full vector assignment, and the three doubles
        // at offsets 16, 24 and 32 are then copied directly.
        AssignDoubleVector((DoubleVector*)p, (DoubleVector*)s);
        *(double*)((nint)p + 16) = *(double*)((nint)s + 16);
        *(double*)((nint)p + 24) = *(double*)((nint)s + 24);
        *(double*)((nint)p + 32) = *(double*)((nint)s + 32);
        OMPStatTreadSurface* t = p;
        return t;
    }

    internal static unsafe void* ReleaseTransformation(CGTransformation* p, uint s)
    {
        // Follows the same flag rule: the transformation is always destroyed, and its storage is
        // deleted only when bit 0 of s is set.
        DestroyTransformation(p);
        if ((s & 1U) != 0)
        {
            delete(p);
        }

        void* t = p;
        return t;
    }

    internal static unsafe void ClearDoubleVector(DoubleVector* p)
    {
        // Releasing the storage leaves all three pointers zero, so a cleared vector reads as
        // empty.
        ReleaseDoubleVectorStorage(p);
    }

    internal static unsafe DoubleVector* AssignDoubleVector(DoubleVector* p, DoubleVector* _Right)
    {
        // Self-assignment is skipped. Otherwise the reallocating branch would free the storage it
        // is about to copy from.
        if (p != _Right)
        {
            // An empty source empties the destination, and its storage is handled by
            // EmptyDoubleVector.
            if (GetDoubleVectorCount(_Right) == 0)
            {
                EmptyDoubleVector(p);
            }
            else
            {
                // The source fits within the destination's live elements. For example, if p holds
                // 5 doubles and the source holds 3, the first 3 are overwritten, the now-surplus
                // slots 3 and 4 are destroyed, and the last pointer becomes first plus 24.
                if (GetDoubleVectorCount(_Right) <= GetDoubleVectorCount(p))
                {
                    // CopyDoubleRange returns the end of the copied region in p. That position is
                    // where the surplus tail starts, running up to p's old last pointer.
                    double* s = CopyDoubleRange(*(int*)((nint)_Right + 4), (int)*(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                    DeallocateDoubleRange(p, s, (double*)*(int*)((nint)p + 8));
                    *(int*)((nint)p + 8) = *(int*)((nint)p + 4) + (int)GetDoubleVectorCount(_Right) * 8;
                }
                else
                {
                    // The source is larger than p's live elements but fits its capacity. For
                    // example, with p holding 2 of capacity 4 and a 3-element source, s points 16
                    // bytes into the source. The first 2 doubles are assigned over existing ones,
                    // and the third is constructed after p's old last pointer, whose result
                    // becomes the new last.
                    if (GetDoubleVectorCount(_Right) <= GetDoubleVectorCapacity(p))
                    {
                        double* s = (double*)(*(int*)((nint)_Right + 4) + (int)(GetDoubleVectorCount(p) * 8U));
                        CopyDoubleRange(*(int*)((nint)_Right + 4), s, *(int*)((nint)p + 4));
                        *(int*)((nint)p + 8) = UninitializedCopyDoubles(p, s, *(int*)((nint)_Right + 8), *(int*)((nint)p + 8));
                    }
                    else
                    {
                        // The source exceeds p's capacity. The existing elements are destroyed and
                        // the buffer is freed; its capacity in doubles is the distance from first
                        // to the end of storage shifted right by 3.
                        if (*(int*)((nint)p + 4) != 0)
                        {
                            DeallocateDoubleRange(p, (double*)*(int*)((nint)p + 4), (double*)*(int*)((nint)p + 8));
                            DeallocateDoubles((NativeValueGp*)p, (double*)*(int*)((nint)p + 4), (uint)(*(int*)((nint)p + 12) - *(int*)((nint)p + 4) >> 3));
                        }

                        // ReserveDoubleVector zeroes the three pointers and then allocates exactly
                        // the source count. The copy and the new last pointer are set only when it
                        // returns true.
                        if (ReserveDoubleVector(p, GetDoubleVectorCount(_Right)))
                        {
                            *(int*)((nint)p + 8) = UninitializedCopyDoubles(p, *(int*)((nint)_Right + 4), *(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                        }
                    }
                }
            }
        }

        DoubleVector* t = p;
        return t;
    }

    internal static unsafe DoubleSpan* GetBeginIterator(DoubleVector* p, DoubleSpan* s)
    {
        // The begin iterator wraps the first-element pointer and records p as its owning
        // container.
        InitDoubleSpan(s, (double*)*(int*)((nint)p + 4), (std._Container_base*)p);
        DoubleSpan* t = s;
        return t;
    }

    internal static unsafe DoubleSpan* GetEndIterator(DoubleVector* p, DoubleSpan* s)
    {
        // The end iterator wraps the one-past-last pointer and records p as its owning container,
        // matching GetBeginIterator.
        InitDoubleSpan(s, (double*)*(int*)((nint)p + 8), (std._Container_base*)p);
        DoubleSpan* t = s;
        return t;
    }

    internal static unsafe uint GetDoubleVectorCount(DoubleVector* p)
    {
        int t;
        // A null first pointer counts as empty. Otherwise the byte distance is shifted right by 3
        // for 8-byte doubles; for example, first 1000 and last 1040 give 5.
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            t = (*(int*)((nint)p + 8) - *(int*)((nint)p + 4) >> 3);
        }

        uint s = (uint)t;
        return s;
    }

    internal static unsafe double* GetDoubleAt(DoubleVector* p, uint _Pos)
    {
        // A position at or past the count is reported to _invalid_parameter_noinfo. The address is
        // first plus position times 8, so position 2 gives first plus 16.
        if (_Pos >= GetDoubleVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }

        double* s = (double*)(*(int*)((nint)p + 4) + (int)(_Pos * 8U));
        return s;
    }

    internal static unsafe void ClearFieldVector(FieldVector* p)
    {
        // Clearing the field vector hands its storage to ReleaseItemBuffer.
        ReleaseItemBuffer(p);
    }

    internal static unsafe uint GetFieldVectorCount(FieldVector* p)
    {
        int t;
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            // Items are 44 bytes, so the byte distance is divided rather than shifted. For
            // example, a distance of 132 gives 3.
            t = (*(int*)((nint)p + 8) - *(int*)((nint)p + 4)) / 44;
        }

        uint s = (uint)t;

        return s;
    }

    /// <summary>
    /// Uses the same bounds rule as GetDoubleAt. The address is first plus position times 44, so
    /// position 2 lies 88 bytes in.
    /// </summary>
    internal static unsafe MPStatField* GetMPStatFieldAt(FieldVector* p, uint _Pos)
    {
        if (_Pos >= GetFieldVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }

        MPStatField* s = (MPStatField*)(*(int*)((nint)p + 4) + (int)(_Pos * 44U));
        return s;
    }

    internal static unsafe void DestroyDvContainer(DvContainer* p)
    {
        // Destroying a DvContainer is done by TidyDvContainer.
        TidyDvContainer(p);
    }

    internal static unsafe void ClearUintVector(FieldVectorB* p)
    {
        // Clearing the vector is done by ReleaseFieldVector.
        ReleaseFieldVector(p);
    }

    /// <summary>
    /// Uses the same four-way assignment as AssignDoubleVector, with 4-byte elements.
    /// GetFieldVectorSize is the bound for reusing storage, and ReserveFieldVector does the
    /// reallocation.
    /// </summary>
    internal static unsafe FieldVectorB* AssignUintVector(FieldVectorB* p, FieldVectorB* _Right)
    {
        if (p != _Right)
        {
            if (GetUintVectorCount(_Right) == 0)
            {
                EmptyUintVector(p);
            }
            else
            {
                // For example, with p holding 4 values and a 2-element source, 2 values are
                // copied, the remaining 2 are destroyed, and the last pointer becomes first plus
                // 8.
                if (GetUintVectorCount(_Right) <= GetUintVectorCount(p))
                {
                    uint* s = CopyUintRange(*(int*)((nint)_Right + 4), (int)*(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                    DestroyUintRange(p, s, *(int*)((nint)p + 8));
                    *(int*)((nint)p + 8) = *(int*)((nint)p + 4) + (int)GetUintVectorCount(_Right) * 4;
                }
                else
                {
                    // Here p's live elements are overwritten first, and the rest of the source,
                    // starting 4 times p's count bytes in, is constructed after p's old last
                    // pointer.
                    if (GetUintVectorCount(_Right) <= GetFieldVectorSize(p))
                    {
                        uint* s = (uint*)(*(int*)((nint)_Right + 4) + (int)(GetUintVectorCount(p) * 4U));
                        CopyUintRange(*(int*)((nint)_Right + 4), s, *(int*)((nint)p + 4));
                        *(int*)((nint)p + 8) = UninitializedCopyUints(p, s, *(int*)((nint)_Right + 8), *(int*)((nint)p + 8));
                    }
                    else
                    {
                        // The old capacity in uints is the distance from first to the end of
                        // storage shifted right by 2.
                        if (*(int*)((nint)p + 4) != 0)
                        {
                            DestroyUintRange(p, *(int*)((nint)p + 4), *(int*)((nint)p + 8));
                            DeallocateUints((NativeValueHa*)p, *(int*)((nint)p + 4), (uint)(*(int*)((nint)p + 12) - *(int*)((nint)p + 4) >> 2));
                        }

                        if (ReserveFieldVector(p, GetUintVectorCount(_Right)))
                        {
                            *(int*)((nint)p + 8) = UninitializedCopyUints(p, *(int*)((nint)_Right + 4), *(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                        }
                    }
                }
            }
        }

        FieldVectorB* t = p;
        return t;
    }

    internal static unsafe uint GetUintVectorCount(FieldVectorB* p)
    {
        int t;
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            // For 4-byte elements the byte distance is shifted right by 2, so a distance of 12
            // gives 3. A null first pointer gives 0.
            t = *(int*)((nint)p + 8) - *(int*)((nint)p + 4) >> 2;
        }

        uint s = (uint)t;
        return s;
    }

    internal static unsafe uint* GetUintAt(FieldVectorB* p, uint _Pos)
    {
        // Uses the same bounds rule as the other accessors. The address is first plus position
        // times 4.
        if (_Pos >= GetUintVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }

        uint* s = (uint*)(*(int*)((nint)p + 4) + (int)(_Pos * 4U));
        return s;
    }

    internal static unsafe DoubleVector* GetFpSegment(FpBase* p, uint _Off)
    {
        // An FpBase starts with an ExVector whose elements are DoubleVectors, so a segment is the
        // inner vector at index _Off.
        DoubleVector* s = GetExpressionAt((ExVector*)p, _Off);
        return s;
    }

    internal static unsafe uint GetFpSize(FpBase* p)
    {
        // The size of an FpBase is the number of inner vectors held in its ExVector.
        uint s = GetExpressionVectorCount((ExVector*)p);
        return s;
    }

    internal static unsafe void ClearExVector(ExVector* p)
    {
        // Clearing the ExVector is done by ReleaseExpressionVector.
        ReleaseExpressionVector(p);
    }

    /// <summary>
    /// Uses the same algorithm as AssignDoubleVector, with 16-byte elements that are themselves
    /// DoubleVectors, so the copy, destroy and construct routines act on whole inner vectors.
    /// </summary>
    internal static unsafe ExVector* AssignExVector(ExVector* p, ExVector* _Right)
    {
        if (p != _Right)
        {
            if (GetExpressionVectorCount(_Right) == 0)
            {
                EmptyExVector(p);
            }
            else
            {
                // For example, with p holding 3 inner vectors and a 2-element source, 2 are
                // copied, the last one is destroyed, and the last pointer becomes first plus 32.
                if (GetExpressionVectorCount(_Right) <= GetExpressionVectorCount(p))
                {
                    DoubleVector* s = CopyExRange(*(int*)((nint)_Right + 4), (int)*(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                    DestroyExRange(p, s, *(int*)((nint)p + 8));
                    *(int*)((nint)p + 8) = *(int*)((nint)p + 4) + (int)GetExpressionVectorCount(_Right) * 16;
                }
                else
                {
                    if (GetExpressionVectorCount(_Right) <= GetExpressionVectorCapacity(p))
                    {
                        DoubleVector* s = (DoubleVector*)(*(int*)((nint)_Right + 4) + (int)(GetExpressionVectorCount(p) * 16U));
                        CopyExRange(*(int*)((nint)_Right + 4), s, *(int*)((nint)p + 4));
                        *(int*)((nint)p + 8) = UninitializedCopyEx(p, s, *(int*)((nint)_Right + 8), *(int*)((nint)p + 8));
                    }
                    else
                    {
                        if (*(int*)((nint)p + 4) != 0)
                        {
                            DestroyExRange(p, *(int*)((nint)p + 4), *(int*)((nint)p + 8));
                            // The capacity in elements is the byte distance from first to the end
                            // of storage shifted right by 4, because the elements are 16 bytes.
                            DeallocateEx((NativeValueHt*)p, *(int*)((nint)p + 4), (uint)(*(int*)((nint)p + 12) - *(int*)((nint)p + 4) >> 4));
                        }

                        if (ReserveExpressionVector(p, GetExpressionVectorCount(_Right)))
                        {
                            *(int*)((nint)p + 8) = UninitializedCopyEx(p, *(int*)((nint)_Right + 4), *(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                        }
                    }
                }
            }
        }

        ExVector* t = p;
        return t;
    }

    internal static unsafe void ClearElementVector(ElementVector* p)
    {
        // Clearing the element vector is done by ReleaseRecordVector.
        ReleaseRecordVector(p);
    }

    /// <summary>
    /// Uses the same four-way assignment as the other vectors, with 28-byte items. Because 28 is
    /// not a power of two, the sizes in this family are computed with division.
    /// </summary>
    internal static unsafe ElementVector* AssignElementVector(ElementVector* p, ElementVector* _Right)
    {
        if (p != _Right)
        {
            if (GetElementVectorCount(_Right) == 0)
            {
                EmptyElementVector(p);
            }
            else
            {
                // For example, with p holding 4 items and a 1-item source, the first item is
                // copied, the remaining 3 are destroyed, and the last pointer becomes first plus
                // 28.
                if (GetElementVectorCount(_Right) <= GetElementVectorCount(p))
                {
                    ElementItem* s = CopyElementRange(*(int*)((nint)_Right + 4), (int)*(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                    DestroyElementRange(p, s, *(int*)((nint)p + 8));
                    *(int*)((nint)p + 8) = *(int*)((nint)p + 4) + (int)GetElementVectorCount(_Right) * 28;
                }
                else
                {
                    if (GetElementVectorCount(_Right) <= GetRecordVectorSize(p))
                    {
                        ElementItem* s = (ElementItem*)(*(int*)((nint)_Right + 4) + (int)(GetElementVectorCount(p) * 28U));
                        CopyElementRange(*(int*)((nint)_Right + 4), s, *(int*)((nint)p + 4));
                        *(int*)((nint)p + 8) = UninitializedCopyElements(p, s, *(int*)((nint)_Right + 8), *(int*)((nint)p + 8));
                    }
                    else
                    {
                        if (*(int*)((nint)p + 4) != 0)
                        {
                            DestroyElementRange(p, *(int*)((nint)p + 4), *(int*)((nint)p + 8));
                            // The old capacity in items is the distance from first to the end of
                            // storage divided by 28.
                            DeallocateElements((NativeValueHc*)p, *(int*)((nint)p + 4), (uint)((*(int*)((nint)p + 12) - *(int*)((nint)p + 4)) / 28));
                        }

                        if (ReserveRecordVector(p, GetElementVectorCount(_Right)))
                        {
                            *(int*)((nint)p + 8) = UninitializedCopyElements(p, *(int*)((nint)_Right + 4), *(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                        }
                    }
                }
            }
        }

        ElementVector* t = p;
        return t;
    }

    internal static unsafe uint GetElementVectorCount(ElementVector* p)
    {
        int t;
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            // For example, a distance of 84 bytes gives 3 items. A null first pointer gives 0.
            t = (*(int*)((nint)p + 8) - *(int*)((nint)p + 4)) / 28;
        }

        uint s = (uint)t;
        return s;
    }

    internal static unsafe ElementItem* GetElementAt(ElementVector* p, uint _Pos)
    {
        // The same bounds rule applies. The address is first plus position times 28, so position 1
        // lies 28 bytes in.
        if (_Pos >= GetElementVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }

        ElementItem* s = (ElementItem*)(*(int*)((nint)p + 4) + (int)(_Pos * 28U));
        return s;
    }

    internal static unsafe bool IsIteratorNotEqual(DoubleSpan* p, DoubleSpan* _Right)
    {
        int t;
        // Simply negates CompareSpanEquality, so any ownership checks that routine makes also
        // apply here.
        if (!CompareSpanEquality(p, _Right))
        {
            t = 1;
        }
        else
        {
            t = 0;
        }

        bool s = (bool)(t != 0);
        return s;
    }

    internal static unsafe void ClearMapContainer(MapContainer* p)
    {
        // Clearing the map is done by TidyMapContainer.
        TidyMapContainer(p);
    }

    internal static unsafe MapContainer.iterator* GetMapBeginIterator(MapContainer* p, MapContainer.iterator* s)
    {
        // The int at offset 4 is passed together with p to the three-argument NormalizeIterator,
        // which fills s.
        NormalizeIterator(s, *(int*)((nint)p + 4), p);
        MapContainer.iterator* t = s;
        return t;
    }

    internal static unsafe uint GetMapSize(MapContainer* p)
    {
        // The map's element count is the int at offset 8.
        uint s = (uint)*(int*)((nint)p + 8);
        return s;
    }

    internal static unsafe void ClearRegressionVector(RegressionVector* p)
    {
        // Clearing the vector is done by ReleaseRegressionVector.
        ReleaseRegressionVector(p);
    }

    /// <summary>
    /// Uses the same four-way assignment as the other vectors, with 56-byte regression items.
    /// </summary>
    internal static unsafe RegressionVector* AssignRegressionVector(RegressionVector* p, RegressionVector* _Right)
    {
        if (p != _Right)
        {
            if (GetRegressionVectorCount(_Right) == 0)
            {
                EmptyRegressionVector(p);
            }
            else
            {
                // For example, with p holding 3 items and a 2-item source, 2 items are copied, one
                // is destroyed, and the last pointer becomes first plus 112.
                if (GetRegressionVectorCount(_Right) <= GetRegressionVectorCount(p))
                {
                    OMPStatRegressionItem* s = CopyRegressionRange(*(int*)((nint)_Right + 4), (int)*(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                    DestroyRegressionRange(p, s, *(int*)((nint)p + 8));
                    *(int*)((nint)p + 8) = *(int*)((nint)p + 4) + (int)GetRegressionVectorCount(_Right) * 56;
                }
                else
                {
                    if (GetRegressionVectorCount(_Right) <= GetRegressionVectorSize(p))
                    {
                        OMPStatRegressionItem* s = (OMPStatRegressionItem*)(*(int*)((nint)_Right + 4) + (int)(GetRegressionVectorCount(p) * 56U));
                        CopyRegressionRange(*(int*)((nint)_Right + 4), s, *(int*)((nint)p + 4));
                        *(int*)((nint)p + 8) = UninitializedCopyRegression(p, s, *(int*)((nint)_Right + 8), *(int*)((nint)p + 8));
                    }
                    else
                    {
                        if (*(int*)((nint)p + 4) != 0)
                        {
                            DestroyRegressionRange(p, *(int*)((nint)p + 4), *(int*)((nint)p + 8));
                            // The old capacity in items is the distance from first to the end of
                            // storage divided by 56.
                            DeallocateRegression((NativeValueHf*)p, *(int*)((nint)p + 4), (uint)((*(int*)((nint)p + 12) - *(int*)((nint)p + 4)) / 56));
                        }

                        if (ReserveRegressionVector(p, GetRegressionVectorCount(_Right)))
                        {
                            *(int*)((nint)p + 8) = UninitializedCopyRegression(p, *(int*)((nint)_Right + 4), *(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                        }
                    }
                }
            }
        }

        RegressionVector* t = p;
        return t;
    }

    internal static unsafe uint GetRegressionVectorCount(RegressionVector* p)
    {
        int t;
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            // For example, a distance of 168 bytes gives 3 items. A null first pointer gives 0.
            t = (*(int*)((nint)p + 8) - *(int*)((nint)p + 4)) / 56;
        }

        uint s = (uint)t;
        return s;
    }

    internal static unsafe OMPStatRegressionItem* GetRegressionItemAt(RegressionVector* p, uint _Pos)
    {
        // The same bounds rule applies. The address is first plus position times 56.
        if (_Pos >= GetRegressionVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }

        OMPStatRegressionItem* s = (OMPStatRegressionItem*)(*(int*)((nint)p + 4) + (int)(_Pos * 56U));
        return s;
    }

    internal static unsafe MapContainer.iterator* NormalizeIterator(MapContainer.iterator* p)
    {
        // The iterator is initialised in place as a const iterator, and the same pointer is
        // returned.
        InitConstMapIterator((MapContainer.const_iterator*)p);
        return p;
    }

    internal static unsafe bool IsConstIteratorEqual(MapContainer.const_iterator* p, MapContainer.const_iterator* _Right)
    {
        // The comparison only has meaning for iterators attached to the same container. A null
        // owner at offset 0, or owners that differ, are reported to _invalid_parameter_noinfo
        // before the node pointers at offset 4 are compared.
        if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        int t;
        if (*(int*)((nint)p + 4) == *(int*)((nint)_Right + 4))
        {
            t = 1;
        }
        else
        {
            t = 0;
        }

        bool s = (bool)(t != 0);
        return s;
    }

    internal static unsafe void ClearClusterVector(ClusterVector* p)
    {
        // Clearing the vector is done by ReleaseClusterVector.
        ReleaseClusterVector(p);
    }

    /// <summary>
    /// Uses the same four-way assignment as the other vectors, with 48-byte cluster items.
    /// </summary>
    internal static unsafe ClusterVector* AssignClusterVector(ClusterVector* p, ClusterVector* _Right)
    {
        if (p != _Right)
        {
            if (GetClusterVectorCount(_Right) == 0)
            {
                EmptyClusterVector(p);
            }
            else
            {
                // For example, with p holding 2 items and a 1-item source, one item is copied, one
                // is destroyed, and the last pointer becomes first plus 48.
                if (GetClusterVectorCount(_Right) <= GetClusterVectorCount(p))
                {
                    OMPStatClusterItem* s = CopyClusterRange(*(int*)((nint)_Right + 4), (int)*(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                    DestroyClusterRange(p, s, *(int*)((nint)p + 8));
                    *(int*)((nint)p + 8) = *(int*)((nint)p + 4) + (int)GetClusterVectorCount(_Right) * 48;
                }
                else
                {
                    if (GetClusterVectorCount(_Right) <= GetClusterVectorSize(p))
                    {
                        OMPStatClusterItem* s = (OMPStatClusterItem*)(*(int*)((nint)_Right + 4) + (int)(GetClusterVectorCount(p) * 48U));
                        CopyClusterRange(*(int*)((nint)_Right + 4), s, *(int*)((nint)p + 4));
                        *(int*)((nint)p + 8) = UninitializedCopyClusters(p, s, *(int*)((nint)_Right + 8), *(int*)((nint)p + 8));
                    }
                    else
                    {
                        if (*(int*)((nint)p + 4) != 0)
                        {
                            DestroyClusterRange(p, *(int*)((nint)p + 4), *(int*)((nint)p + 8));
                            // The old capacity in items is the distance from first to the end of
                            // storage divided by 48.
                            DeallocateClusters((NativeValueHh*)p, *(int*)((nint)p + 4), (uint)((*(int*)((nint)p + 12) - *(int*)((nint)p + 4)) / 48));
                        }

                        if (ReserveClusterVector(p, GetClusterVectorCount(_Right)))
                        {
                            *(int*)((nint)p + 8) = UninitializedCopyClusters(p, *(int*)((nint)_Right + 4), *(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                        }
                    }
                }
            }
        }

        ClusterVector* t = p;
        return t;
    }

    internal static unsafe uint GetClusterVectorCount(ClusterVector* p)
    {
        int t;
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            // For example, a distance of 96 bytes gives 2 items. A null first pointer gives 0.
            t = (*(int*)((nint)p + 8) - *(int*)((nint)p + 4)) / 48;
        }

        uint s = (uint)t;
        return s;
    }

    internal static unsafe OMPStatClusterItem* GetClusterItemAt(ClusterVector* p, uint _Pos)
    {
        // The same bounds rule applies. The address is first plus position times 48.
        if (_Pos >= GetClusterVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }

        OMPStatClusterItem* s = (OMPStatClusterItem*)(*(int*)((nint)p + 4) + (int)(_Pos * 48U));
        return s;
    }

    internal static unsafe void ClearPartialCorrelationVector(CorrelationVector* p)
    {
        // Clearing the vector is done by ReleaseCorrelationVector.
        ReleaseCorrelationVector(p);
    }

    /// <summary>
    /// Uses the same four-way assignment as the other vectors, with 88-byte partial correlation
    /// items.
    /// </summary>
    internal static unsafe CorrelationVector* AssignPartialCorrelationVector(CorrelationVector* p, CorrelationVector* _Right)
    {
        if (p != _Right)
        {
            if (GetPartialCorrelationVectorCount(_Right) == 0)
            {
                EmptyCorrelationVector(p);
            }
            else
            {
                // For example, with p holding 3 items and a 1-item source, one item is copied, 2
                // are destroyed, and the last pointer becomes first plus 88.
                if (GetPartialCorrelationVectorCount(_Right) <= GetPartialCorrelationVectorCount(p))
                {
                    OMPStatPartialCorrelationItem* s = CopyCorrelationRange(*(int*)((nint)_Right + 4), (int)*(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                    DestroyCorrelationRange(p, s, *(int*)((nint)p + 8));
                    *(int*)((nint)p + 8) = *(int*)((nint)p + 4) + (int)GetPartialCorrelationVectorCount(_Right) * 88;
                }
                else
                {
                    if (GetPartialCorrelationVectorCount(_Right) <= GetCorrelationVectorSize(p))
                    {
                        OMPStatPartialCorrelationItem* s = (OMPStatPartialCorrelationItem*)(*(int*)((nint)_Right + 4) + (int)(GetPartialCorrelationVectorCount(p) * 88U));
                        CopyCorrelationRange(*(int*)((nint)_Right + 4), s, *(int*)((nint)p + 4));
                        *(int*)((nint)p + 8) = UninitializedCopyCorrelations(p, s, *(int*)((nint)_Right + 8), *(int*)((nint)p + 8));
                    }
                    else
                    {
                        if (*(int*)((nint)p + 4) != 0)
                        {
                            DestroyCorrelationRange(p, *(int*)((nint)p + 4), *(int*)((nint)p + 8));
                            // The old capacity in items is the distance from first to the end of
                            // storage divided by 88.
                            DeallocateCorrelations((NativeValueHj*)p, *(int*)((nint)p + 4), (uint)((*(int*)((nint)p + 12) - *(int*)((nint)p + 4)) / 88));
                        }

                        if (ReserveCorrelationVector(p, GetPartialCorrelationVectorCount(_Right)))
                        {
                            *(int*)((nint)p + 8) = UninitializedCopyCorrelations(p, *(int*)((nint)_Right + 4), *(int*)((nint)_Right + 8), *(int*)((nint)p + 4));
                        }
                    }
                }
            }
        }

        CorrelationVector* t = p;
        return t;
    }

    internal static unsafe uint GetPartialCorrelationVectorCount(CorrelationVector* p)
    {
        int t;
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            // For example, a distance of 176 bytes gives 2 items. A null first pointer gives 0.
            t = (*(int*)((nint)p + 8) - *(int*)((nint)p + 4)) / 88;
        }

        uint s = (uint)t;
        return s;
    }

    internal static unsafe OMPStatPartialCorrelationItem* GetPartialCorrelationItemAt(CorrelationVector* p, uint _Pos)
    {
        // The same bounds rule applies. The address is first plus position times 88.
        if (_Pos >= GetPartialCorrelationVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }

        OMPStatPartialCorrelationItem* s = (OMPStatPartialCorrelationItem*)(*(int*)((nint)p + 4) + (int)(_Pos * 88U));
        return s;
    }

    internal static unsafe void DestroyEnContainer(EnContainer* p)
    {
        // An EnContainer is torn down as the ElementItem at the same address.
        DestroyElementItem((ElementItem*)p);
    }

    internal static unsafe void* ReleaseSubTable(MPStatSubTable* p, uint s)
    {
        // Follows the same flag rule: the sub-table is always destroyed, and it is deleted only
        // when bit 0 of s is set.
        DestroySubTable(p);
        if ((s & 1U) != 0)
        {
            delete(p);
        }

        void* t = p;
        return t;
    }

    internal static unsafe void* ReleaseStatTable(CMPStatTable* p, uint s)
    {
        // Follows the same flag rule: the table is always destroyed, and it is deleted only when
        // bit 0 of s is set.
        DestroyStatTable(p);
        if ((s & 1U) != 0)
        {
            delete(p);
        }

        void* t = p;
        return t;
    }

    internal static unsafe void DestroyHeContainer(HeContainer* p)
    {
        // Only the CAnyValue at offset 4 has teardown. The first 4 bytes are left as they are.
        DestroyAnyValue((CAnyValue*)((nint)p + 4));
    }

    internal static unsafe uint GetDoubleVectorCapacity(DoubleVector* p)
    {
        int t;
        if (*(int*)((nint)p + 4) == 0)
        {
            t = 0;
        }
        else
        {
            // Capacity is measured up to the end of storage at offset 12 rather than the last
            // element. For example, first 1000 and end 1064 give 8.
            t = *(int*)((nint)p + 12) - *(int*)((nint)p + 4) >> 3;
        }

        uint s = (uint)t;
        return s;
    }

    internal static unsafe DoubleSpanHolder* GetBeginIterator(DoubleVector* p, DoubleSpanHolder* s)
    {
        // These overloads build the holder kind of iterator from the same first and last pointers
        // as the DoubleSpan overloads.
        InitDoubleSpanHolder(s, *(int*)((nint)p + 4), (std._Container_base*)p);
        DoubleSpanHolder* t = s;
        return t;
    }

    internal static unsafe DoubleSpanHolder* GetEndIterator(DoubleVector* p, DoubleSpanHolder* s)
    {
        InitDoubleSpanHolder(s, *(int*)((nint)p + 8), (std._Container_base*)p);
        DoubleSpanHolder* t = s;
        return t;
    }

    /// <summary>
    /// Zeroes the three pointers before anything else. Callers free the old buffer first, so the
    /// vector never keeps a pointer to freed storage. A zero capacity returns false and leaves the
    /// vector empty.
    /// </summary>
    internal static unsafe bool ReserveDoubleVector(DoubleVector* p, uint _Capacity)
    {
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 12) = 0;
        bool s;
        if (_Capacity == 0)
        {
            s = false;
        }
        else
        {
            // A request above the limit reported by GetExpressionCapacity goes to
            // ThrowDoubleVectorTooLong. Otherwise the buffer is allocated and last is set equal to
            // first, so the new vector has capacity but no elements. For example, a capacity of 3
            // at first 2000 puts the end of storage at 2024.
            if (GetExpressionCapacity(p) < _Capacity)
            {
                ThrowDoubleVectorTooLong();
            }
            else
            {
                *(int*)((nint)p + 4) = AllocateDoubleBuffer((NativeValueGp*)p, _Capacity);
                *(int*)((nint)p + 8) = *(int*)((nint)p + 4);
                *(int*)((nint)p + 12) = *(int*)((nint)p + 4) + (int)_Capacity * 8;
            }
            s = true;
        }


        return s;
    }

    internal static unsafe void DeallocateDoubleRange(DoubleVector* p, double* _First, double* _Last)
    {
        // Destroys the doubles in the half-open range from _First to _Last using p's allocator,
        // but does not free the memory.
        DestroyDoubleRange(_First, _Last, (NativeValueGp*)p);
    }

    internal static unsafe void ReleaseDoubleVectorStorage(DoubleVector* p)
    {
        // Elements are destroyed before the buffer is freed. The pointers are then zeroed in every
        // case, so a second call finds first already zero and only zeroes the pointers again.
        if (*(int*)((nint)p + 4) != 0)
        {
            DeallocateDoubleRange(p, (double*)*(int*)((nint)p + 4), (double*)*(int*)((nint)p + 8));
            DeallocateDoubles((NativeValueGp*)p, (double*)*(int*)((nint)p + 4), (uint)(*(int*)((nint)p + 12) - *(int*)((nint)p + 4) >> 3));
        }
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 12) = 0;
    }

    internal static unsafe HnContainer* ConstructHnContainer(HnContainer* p, NativeValueGp* _Al)
    {
        // Construction consists only of AssignAllocator, which returns p without writing anything,
        // so no vector pointers are set here.
        AssignAllocator((NativeValueGp*)p, _Al);
        return p;
    }

    internal static unsafe NativeValueGp* GetAllocator(NativeValueGp* p)
    {
        return p;
    }

    internal static unsafe NativeValueGp* AssignAllocator(NativeValueGp* p, NativeValueGp* s)
    {
        return p;
    }

    /// <summary>
    /// The count argument is ignored, and the whole block is released with delete on _Ptr.
    /// </summary>
    internal static unsafe void DeallocateDoubles(NativeValueGp* p, double* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe DuIterator* GetFieldBeginIterator(FieldVector* p, DuIterator* s)
    {
        // Builds a span over the first MPStatField, with p recorded as the owning container.
        InitFieldSpan(s, (MPStatField*)*(int*)((nint)p + 4), (std._Container_base*)p);
        DuIterator* t = s;
        return t;
    }

    internal static unsafe DuIterator* GetFieldEndIterator(FieldVector* p, DuIterator* s)
    {
        // Builds a span at one past the last MPStatField, with p recorded as the owning container.
        InitFieldSpan(s, (MPStatField*)*(int*)((nint)p + 8), (std._Container_base*)p);
        DuIterator* t = s;
        return t;
    }

    /// <summary>
    /// Follows the same steps as ReserveDoubleVector, with 44-byte fields and GetItemAllocatorCount
    /// as the limit. For example, a capacity of 2 at first 3000 puts the end of storage at 3088.
    /// </summary>
    internal static unsafe bool ReserveFieldVector(FieldVector* p, uint _Capacity)
    {

        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 12) = 0;

        bool s;
        // 设置capacity要占用的内存
        if (_Capacity == 0)
        {
            s = false;
        }
        else
        {
            if (GetItemAllocatorCount(p) < _Capacity)
            {
                ThrowFieldVectorTooLong();
            }
            else
            {
                *(int*)((nint)p + 4) = AllocateMpStatFields((NativeValueGr*)p, _Capacity);
                *(int*)((nint)p + 8) = *(int*)((nint)p + 4);
                *(int*)((nint)p + 12) = *(int*)((nint)p + 4) + (int)_Capacity * 44;
            }
            s = true;
        }

        return s;
    }
}
