/*
 * Provides the storage routines behind several flat, fixed-element vectors (24-byte D_3DOT
 * records, 4-byte slots, shorts and 28-byte field records), and sets up and dispatches a GCP error
 * calculation. Every vector keeps three 32-bit addresses: first at offset 4, last written at
 * offset 8 and end of storage at offset 12. All the size, reserve, clear, copy and iterator
 * routines read or write those three words. Checked iterators store their owning container at
 * offset 0 and a position at offset 4, and report misuse through _invalid_parameter_noinfo. Error
 * calculation begins with InitializeOption or ResetErrCalc, then SetCtrlPntSet attaches a control
 * point set, and ProcessDataset runs the method chosen at offset 0.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns the caller-supplied random-access tag unchanged. The two iterator arguments only
    /// select this overload and are never read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PassThroughIterator(std.random_access_iterator_tag* tag, D_3DOT** first, D_3DOT** last)
    {
        return tag;
    }

    /// <summary>
    /// Yields an empty move tag that sends copies of D_3DOT ranges down the plain-copy path. The
    /// iterator is only used to pick the overload.
    /// </summary>
    internal static unsafe std._Undefined_move_tag MakeUndefinedMoveTag(D_3DOT** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Builds a copy of *_Val in the uninitialized slot _Ptr. The allocator argument is not
    /// consulted.
    /// </summary>
    internal static unsafe void ConstructElement(std.ElementHandleAllocator* allocator, std.ElementHandle* _Ptr, std.ElementHandle* _Val)
    {
        ConstructInPlace(_Ptr, _Val);
    }

    /// <summary>
    /// Tears down the element at _Ptr through ReleaseBuffer, which destroys it without freeing the
    /// slot's memory, so the surrounding block stays with the vector.
    /// </summary>
    internal static unsafe void DestroyElement(std.ElementHandleAllocator* allocator, std.ElementHandle* _Ptr)
    {
        ReleaseBuffer(_Ptr);
    }

    /// <summary>
    /// Copy-assigns the vector _Right into target, with 24-byte elements. It picks one of four
    /// strategies by comparing the source count with the target's size and capacity, and returns
    /// target so calls can chain.
    /// </summary>
    internal static unsafe std.ElementHandle* AssignFrom(std.ElementHandle* target, std.ElementHandle* _Right)
    {
        // Self-assignment is skipped entirely, because the overwrite and reallocate branches would
        // otherwise destroy the very elements they read from.
        if ((nint)target != (nint)_Right)
        {
            // An empty source just clears target.
            if (GetElementCount(_Right) == 0u)
            {
                ClearElements(target);
            }
            else if (GetElementCount(_Right) <= GetElementCount(target))
            {
                // The source fits within target's live elements. The first n slots are
                // overwritten, the surplus from the returned end up to the old last is destroyed,
                // and last moves to first + n*24. Example: target holds 5 and source holds 3, so 3
                // are overwritten, 2 are destroyed and last becomes first + 72.
                D_3DOT* newLast = CopyPointerRange(*(D_3DOT**)((nint)_Right + 4), *(D_3DOT**)((nint)_Right + 8), *(D_3DOT**)((nint)target + 4));
                DestroyElementRange(target, newLast, *(D_3DOT**)((nint)target + 8));
                *(int*)((nint)target + 8) = *(int*)((nint)target + 4) + (int)GetElementCount(_Right) * 24;
            }
            else if (GetElementCount(_Right) <= GetElementCapacity(target))
            {
                // The source is larger than target's size but fits its capacity, and middle marks
                // the source element that matches target's current last. Example: target size 2
                // and source size 5 put middle at source first + 48. The first 2 elements are
                // assigned over live ones and the other 3 are constructed into the raw space after
                // target's last.
                D_3DOT* middle = (D_3DOT*)(*(int*)((nint)_Right + 4) + (int)(GetElementCount(target) * 24u));
                CopyPointerRange(*(D_3DOT**)((nint)_Right + 4), middle, *(D_3DOT**)((nint)target + 4));
                *(D_3DOT**)((nint)target + 8) = CopyRange(target, middle, *(D_3DOT**)((nint)_Right + 8), *(D_3DOT**)((nint)target + 8));
            }
            else
            {
                // Capacity is too small, so the old block is destroyed and freed first; its slot
                // count is end minus first, divided by 24.
                if (*(int*)((nint)target + 4) != 0)
                {
                    DestroyElementRange(target, *(D_3DOT**)((nint)target + 4), *(D_3DOT**)((nint)target + 8));
                    FreeElementBlock((std.Dot3DAllocator*)target, *(D_3DOT**)((nint)target + 4), (uint)((*(int*)((nint)target + 12) - *(int*)((nint)target + 4)) / 24));
                }
                // Only when allocation succeeds are the source elements copy-constructed into the
                // new block and last set to the end of the copy.
                if (AllocateElements(target, GetElementCount(_Right)))
                {
                    *(D_3DOT**)((nint)target + 8) = CopyRange(target, *(D_3DOT**)((nint)_Right + 4), *(D_3DOT**)((nint)_Right + 8), *(D_3DOT**)((nint)target + 4));
                }
            }
        }
        return target;
    }

    /// <summary>
    /// Copy-constructs one D_3DOT at _Ptr from _Val; the allocator is unused.
    /// </summary>
    internal static unsafe void ConstructValue(std.Dot3DAllocator* allocator, D_3DOT* _Ptr, D_3DOT* _Val)
    {
        ConstructValueInPlace(_Ptr, _Val);
    }

    /// <summary>
    /// A D_3DOT needs no teardown, so destroying one is a no-op call.
    /// </summary>
    internal static unsafe void DestroyValue(std.Dot3DAllocator* allocator, D_3DOT* _Ptr)
    {
        DestroyNoOp(_Ptr);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqual(std.CheckedIterator* iterator, std.CheckedIterator* _Right)
    {
        // Negates ValidateAndCompare, so it yields true when the two checked iterators sit at
        // different positions. The container check still runs first.
        return !ValidateAndCompare(iterator, _Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ValidateAndCompare(std.CheckedIterator* iterator, std.CheckedIterator* _Right)
    {
        // A null owner, or two iterators from different containers, is reported through
        // _invalid_parameter_noinfo before the positions at offset 4 are compared.
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Unwraps a checked iterator that is already a raw pointer by returning the pointer stored in
    /// *_It.
    /// </summary>
    internal static unsafe std.ElementHandle* UnwrapIterator(std.ElementHandle** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Moves [_First, _Last) so that it ends at _Dest, stepping both ends down one 16-byte element
    /// at a time. Working from the back means a destination overlapping the right end of the source
    /// reads every element before overwriting it. Returns the new start of the destination, or
    /// _Dest itself for an empty range.
    /// </summary>
    internal static unsafe std.ElementHandle* CopyBackwardRange(std.ElementHandle* _First, std.ElementHandle* _Last, std.ElementHandle* _Dest, std.forward_iterator_tag iteratorTag, std._Swap_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (std.ElementHandle*)((nint)_Last - 16);
            _Dest = (std.ElementHandle*)((nint)_Dest - 16);
            MoveElement(_Dest, _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// The move and checked tags only pick this overload; the work is a plain uninitialized copy
    /// into _Dest.
    /// </summary>
    internal static unsafe D_3DOT* CopyRangeUnchecked(D_3DOT* _First, D_3DOT* _Last, D_3DOT* _Dest, std.Dot3DAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        return UninitCopyValues(_First, _Last, _Dest, _Al);
    }

    internal static unsafe D_3DOT* UnwrapPointer(D_3DOT** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Reads the raw D_3DOT pointer out of a checked iterator by passing the "different base type"
    /// tag to GetIteratorBase.
    /// </summary>
    internal static unsafe D_3DOT* UnwrapCheckedIterator(std.CheckedIterator* _It)
    {
        return GetIteratorBase(_It, default(std._Different_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Returns the non-scalar tag, so D_3DOT fills and copies take the per-element path rather than
    /// a bulk memory routine.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag SelectIteratorTag(std.CheckedIterator* iterator, D_3DOT** pointer)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Passes flag 0 to DeallocateBlock, so the handle is destroyed in place but its memory is not
    /// deleted.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.ElementHandle* _Ptr)
    {
        DeallocateBlock(_Ptr, 0u);
    }

    /// <summary>
    /// Copy-constructs [_First, _Last) into raw storage at _Ptr, passing the vector's own address
    /// as the allocator, and returns the end of the copied range.
    /// </summary>
    internal static unsafe D_3DOT* CopyRange(std.ElementHandle* vector, D_3DOT* _First, D_3DOT* _Last, D_3DOT* _Ptr)
    {
        return UninitCopyValues(_First, _Last, _Ptr, (std.Dot3DAllocator*)vector);
    }

    /// <summary>
    /// A D_3DOT carries nothing that needs releasing.
    /// </summary>
    internal static unsafe void DestroyNoOp(D_3DOT* _Ptr)
    {
    }

    /// <summary>
    /// Destructor helper driven by a flag word. DestroyHandle always runs, and the handle's own
    /// memory is deleted only when bit 0 is set. The same address is returned either way, and after
    /// a deleting call it must not be used.
    /// </summary>
    internal static unsafe void* DeallocateBlock(std.ElementHandle* handle, uint flags)
    {
        DestroyHandle(handle);
        if ((flags & 1u) != 0u)
        {
            delete((void*)handle);
        }
        return (void*)handle;
    }

    /// <summary>
    /// Transfers _Right's contents into _Left. CopyBackwardRange calls it once per element.
    /// </summary>
    internal static unsafe void MoveElement(std.ElementHandle* _Left, std.ElementHandle* _Right)
    {
        MoveElementContents(_Left, _Right);
    }

    internal static unsafe D_3DOT* GetIteratorBase(std.CheckedIterator* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return GetIteratorPointer(_It);
    }

    /// <summary>
    /// Offset 4 of a checked iterator holds the raw element pointer; no container validation is
    /// done here.
    /// </summary>
    internal static unsafe D_3DOT* GetIteratorPointer(std.CheckedIterator* iterator)
    {
        return *(D_3DOT**)((nint)iterator + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAlwaysEqual(std.Dot3DAllocator* left, std.Dot3DAllocator* right)
    {
        // Reports every pair of these allocators as equal, whatever the arguments.
        return true;
    }

    /// <summary>
    /// Exchanges the two D_3DOT pointers through a temporary.
    /// </summary>
    internal static unsafe void SwapPointers(D_3DOT** _Left, D_3DOT** _Right)
    {
        D_3DOT* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Writes the default settings into an option block and returns it. Afterwards the selector at
    /// offset 0 is 0, which ProcessDataset maps to its first method. The short at offset 944 is 1
    /// and the int at offset 948 is -1.
    /// </summary>
    internal static unsafe CGcpOption* InitializeOption(CGcpOption* option)
    {
        ResetRasterFileInfo((SRasterFileInfo*)((nint)option + 16));
        *(int*)option = 0;
        *(short*)((nint)option + 944) = 1;
        *(int*)((nint)option + 4) = 0;
        *(double*)((nint)option + 8) = 0d;
        // Zeroes the 884 bytes from offset 16 and must follow ResetRasterFileInfo; anything the
        // reset wrote into that span ends up zero.
        memset((void*)((nint)option + 16), 0, 884u);
        *(double*)((nint)option + 904) = 520d;
        *(double*)((nint)option + 912) = 13d;
        *(double*)((nint)option + 920) = 0d;
        *(double*)((nint)option + 928) = 0d;
        *(double*)((nint)option + 936) = 0d;
        *(int*)((nint)option + 948) = -1;
        return option;
    }

    /// <summary>
    /// Destructor helper for an error calculator. The control point set pointer at offset 952 is
    /// cleared, not destroyed, so the set stays with whoever attached it. Bit 0 of flags also
    /// deletes the calculator's memory.
    /// </summary>
    internal static unsafe void* DeleteErrCalc(CGcpErrCalc* errCalc, uint flags)
    {
        ClearErrCalcPointer(errCalc);
        if ((flags & 1u) != 0u)
        {
            delete((void*)errCalc);
        }
        return (void*)errCalc;
    }

    /// <summary>
    /// Follows the same flag convention as DeleteErrCalc: DestroyCtrlPntSet always runs, and bit 0
    /// also deletes the set's memory.
    /// </summary>
    internal static unsafe void* DeleteCtrlPntSet(CRasCtrlPntSet* ctrlPntSet, uint flags)
    {
        DestroyCtrlPntSet(ctrlPntSet);
        if ((flags & 1u) != 0u)
        {
            delete((void*)ctrlPntSet);
        }
        return (void*)ctrlPntSet;
    }

    /// <summary>
    /// Initializes a calculator by applying the option defaults to its leading bytes, which share
    /// the option layout. It then detaches any control point set.
    /// </summary>
    internal static unsafe CGcpErrCalc* ResetErrCalc(CGcpErrCalc* errCalc)
    {
        InitializeOption((CGcpOption*)errCalc);
        *(int*)((nint)errCalc + 952) = 0;
        return errCalc;
    }

    /// <summary>
    /// Only forgets the attached set; the set itself is left untouched.
    /// </summary>
    internal static unsafe void ClearErrCalcPointer(CGcpErrCalc* errCalc)
    {
        *(int*)((nint)errCalc + 952) = 0;
    }

    /// <summary>
    /// Stores the set pointer at offset 952, and ProcessDataset refuses to run until it is
    /// non-zero. The calculator does not take ownership, since DeleteErrCalc only clears this
    /// pointer.
    /// </summary>
    internal static unsafe void SetCtrlPntSet(CGcpErrCalc* errCalc, CRasCtrlPntSet* pRasCtrlPntSet)
    {
        *(CRasCtrlPntSet**)((nint)errCalc + 952) = pRasCtrlPntSet;
    }

    /// <summary>
    /// Runs the error method chosen by the selector at offset 0 over pDatasetH. It returns false
    /// when no control point set is attached or the selector is outside 0 to 3. Otherwise it calls
    /// the matching method and returns true, which reports only that a method was dispatched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProcessDataset(CGcpErrCalc* errCalc, void* pDatasetH, [MarshalAs(UnmanagedType.U1)] bool bWriteCeffFile)
    {
        bool result;
        // Checked first, so no method is entered without a control point set.
        if (*(int*)((nint)errCalc + 952) == 0)
        {
            result = false;
        }
        else
        {
            switch (*(int*)errCalc)
            {
                case 0:
                    // Each of the four methods receives true as its third argument.
                    CalcErrMethod0(errCalc, pDatasetH, true);
                    result = true;
                    break;
                case 1:
                    CalcErrMethod1(errCalc, pDatasetH, true);
                    result = true;
                    break;
                case 2:
                    CalcErrMethod2(errCalc, pDatasetH, true);
                    result = true;
                    break;
                case 3:
                    CalcErrMethod3(errCalc, pDatasetH, true);
                    result = true;
                    break;
                // Selector 4 is handled like an unknown value, and nothing runs.
                case 4:
                    result = false;
                    break;
                default:
                    result = false;
                    break;
            }
        }
        return result;
    }

    internal static unsafe void ReleaseVector(std.IntVector* vector)
    {
        // Clearing destroys the elements, frees the block and zeroes the three pointers.
        ClearVector(vector);
    }

    internal static unsafe void ReleaseShortVector(std.ShortVector* vector)
    {
        ClearShortVector(vector);
    }

    /// <summary>
    /// Counts the 4-byte slots between first (offset 4) and end of storage (offset 12), which is
    /// the allocated slot count. An unallocated vector gives 0. Example: first at 1000 and end at
    /// 1032 give 32 &gt;&gt; 2 = 8.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.IntVector* vector)
    {
        int count;
        if (*(int*)((nint)vector + 4) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 12) - *(int*)((nint)vector + 4) >> 2;
        }
        return (uint)count;
    }

    internal static unsafe std.IntVectorIterator* MakeBeginIterator(std.IntVector* vector, std.IntVectorIterator* iterator)
    {
        // Positions the new iterator at the vector's last written address (offset 8) and ties it
        // to the vector for range checks.
        InitIterator(iterator, *(void***)((nint)vector + 8), (std._Container_base*)vector);
        return iterator;
    }

    /// <summary>
    /// Counts the slots between first and last written (offset 8), which is the number of elements
    /// in use; 0 when nothing is allocated.
    /// </summary>
    internal static unsafe uint GetVectorCapacity(std.IntVector* vector)
    {
        int count;
        if (*(int*)((nint)vector + 4) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 8) - *(int*)((nint)vector + 4) >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Allocates room for _Capacity slots after zeroing the vector's three pointers, so it must
    /// only be called on a vector that owns no block. Zero capacity leaves the vector empty and
    /// returns false, and a capacity above GetMaxSize goes to ThrowLengthError. On success first
    /// and last both point at the new block and end sits _Capacity * 4 bytes further on; for
    /// example, 10 slots span 40 bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveElements(std.IntVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (GetMaxSize(vector) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(void***)((nint)vector + 4) = AllocateBlock((std.PointerAllocator*)vector, _Capacity);
                *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
                *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 4;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Destroys [first, last) and frees the block using its full slot count (end minus first, over
    /// 4). It then zeroes all three pointers, so a second call or a later ReserveElements sees an
    /// empty vector.
    /// </summary>
    internal static unsafe void ClearVector(std.IntVector* vector)
    {
        // A null first means nothing was allocated, so nothing is destroyed or freed.
        if (*(int*)((nint)vector + 4) != 0)
        {
            DestroyRange(vector, *(void***)((nint)vector + 4), *(void***)((nint)vector + 8));
            FreeBlock((std.PointerAllocator*)vector, *(void***)((nint)vector + 4), (uint)(*(int*)((nint)vector + 12) - *(int*)((nint)vector + 4) >> 2));
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Constructs _Count copies of *_Val starting at _Ptr and returns the address just past them; 3
    /// copies end at _Ptr + 12 bytes.
    /// </summary>
    internal static unsafe void** UninitCopyElements(std.IntVector* vector, void** _Ptr, uint _Count, void** _Val)
    {
        UninitFillElements(_Ptr, _Count, _Val, (std.PointerAllocator*)vector);
        return (void**)((nint)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Assigning the allocator goes through CopyAllocator, which changes nothing, and then returns
    /// the base.
    /// </summary>
    internal static unsafe std.IntVectorBase* AssignAllocator(std.IntVectorBase* vectorBase, std.PointerAllocator* _Al)
    {
        CopyAllocator((std.PointerAllocator*)vectorBase, _Al);
        return vectorBase;
    }

    internal static unsafe std.PointerAllocator* InitAllocator(std.PointerAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe std.PointerAllocator* CopyAllocator(std.PointerAllocator* allocator, std.PointerAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Short-vector counterpart of GetVectorSize with 2-byte slots: (end - first) &gt;&gt; 1, or 0
    /// when unallocated. A 20-byte block gives 10.
    /// </summary>
    internal static unsafe uint GetShortVectorSize(std.ShortVector* vector)
    {
        int count;
        if (*(int*)((nint)vector + 4) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 12) - *(int*)((nint)vector + 4) >> 1;
        }
        return (uint)count;
    }

    /// <summary>
    /// Like MakeBeginIterator, this starts at the last written address, offset 8.
    /// </summary>
    internal static unsafe std.ShortVectorIterator* MakeShortIterator(std.ShortVector* vector, std.ShortVectorIterator* iterator)
    {
        InitShortIterator(iterator, *(short**)((nint)vector + 8), (std._Container_base*)vector);
        return iterator;
    }

    /// <summary>
    /// Shorts in use: (last - first) &gt;&gt; 1, or 0 when unallocated.
    /// </summary>
    internal static unsafe uint GetShortVectorCapacity(std.ShortVector* vector)
    {
        int count;
        if (*(int*)((nint)vector + 4) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 8) - *(int*)((nint)vector + 4) >> 1;
        }
        return (uint)count;
    }

    /// <summary>
    /// Works like ReserveElements, with the same precondition and results, but for 2-byte elements;
    /// the block spans _Capacity * 2 bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveShorts(std.ShortVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (GetMaxShortSize(vector) < _Capacity)
            {
                ThrowShortLengthError();
            }
            else
            {
                *(short**)((nint)vector + 4) = AllocateShortBlock((std.ShortAllocator*)vector, _Capacity);
                *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
                *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 2;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Same teardown as ClearVector for 2-byte elements; the freed count is (end - first) &gt;&gt;
    /// 1.
    /// </summary>
    internal static unsafe void ClearShortVector(std.ShortVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            DestroyShortRange(vector, *(short**)((nint)vector + 4), *(short**)((nint)vector + 8));
            FreeShortBlock((std.ShortAllocator*)vector, *(short**)((nint)vector + 4), (uint)(*(int*)((nint)vector + 12) - *(int*)((nint)vector + 4) >> 1));
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Fills _Count shorts with *_Val and returns _Ptr advanced by _Count * 2 bytes.
    /// </summary>
    internal static unsafe short* UninitCopyShorts(std.ShortVector* vector, short* _Ptr, uint _Count, short* _Val)
    {
        UninitFillShorts(_Ptr, _Count, _Val, (std.ShortAllocator*)vector);
        return (short*)((nint)_Ptr + (int)(_Count * 2u));
    }

    internal static unsafe std.ShortVectorBase* AssignShortAllocator(std.ShortVectorBase* vectorBase, std.ShortAllocator* _Al)
    {
        CopyShortAllocator((std.ShortAllocator*)vectorBase, _Al);
        return vectorBase;
    }

    internal static unsafe std.ShortAllocator* InitShortAllocator(std.ShortAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe std.ShortAllocator* CopyShortAllocator(std.ShortAllocator* allocator, std.ShortAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Places the iterator at the first element (offset 4) and records the vector for range checks.
    /// </summary>
    internal static unsafe std.IntVectorIterator* MakeIntIterator(std.IntVector* vector, std.IntVectorIterator* iterator)
    {
        InitIterator(iterator, *(void***)((nint)vector + 4), (std._Container_base*)vector);
        return iterator;
    }

    /// <summary>
    /// The maximum element count comes from the allocator alone, and ReserveElements compares
    /// requests against it.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.IntVector* vector)
    {
        return GetMaxElementCount((std.PointerAllocator*)vector);
    }

    internal static unsafe void DestroyRange(std.IntVector* vector, void** _First, void** _Last)
    {
        DestroyElements(_First, _Last, (std.PointerAllocator*)vector);
    }

    /// <summary>
    /// The count is ignored; the whole block is released with delete.
    /// </summary>
    internal static unsafe void FreeBlock(std.PointerAllocator* allocator, void** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Requests room for _Count slots, passing a null hint.
    /// </summary>
    internal static unsafe void** AllocateBlock(std.PointerAllocator* allocator, uint _Count)
    {
        return AllocateArray(_Count, null);
    }

    /// <summary>
    /// Places the iterator at the first short (offset 4).
    /// </summary>
    internal static unsafe std.ShortVectorIterator* MakeShortEndIterator(std.ShortVector* vector, std.ShortVectorIterator* iterator)
    {
        InitShortIterator(iterator, *(short**)((nint)vector + 4), (std._Container_base*)vector);
        return iterator;
    }

    internal static unsafe uint GetMaxShortSize(std.ShortVector* vector)
    {
        return GetMaxShortCount((std.ShortAllocator*)vector);
    }

    internal static unsafe void DestroyShortRange(std.ShortVector* vector, short* _First, short* _Last)
    {
        DestroyShorts(_First, _Last, (std.ShortAllocator*)vector);
    }

    internal static unsafe void FreeShortBlock(std.ShortAllocator* allocator, short* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe short* AllocateShortBlock(std.ShortAllocator* allocator, uint _Count)
    {
        return AllocateShortArray(_Count, null);
    }

    /// <summary>
    /// Runs the checked base initialization and returns the iterator.
    /// </summary>
    internal static unsafe std.IntVectorIterator* InitIterator(std.IntVectorIterator* iterator, void** _Ptr, std._Container_base* _Pvector)
    {
        InitVectorIterator((std.IntVectorIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Gives the element distance between two iterators of the same vector, through
    /// IteratorDifference and its container check.
    /// </summary>
    internal static unsafe int CompareIterators(std.IntVectorIterator* iterator, std.IntVectorIteratorBase* _Right)
    {
        return IteratorDifference((std.IntVectorIteratorBase*)iterator, _Right);
    }

    internal static unsafe std.ShortVectorIterator* InitShortIterator(std.ShortVectorIterator* iterator, short* _Ptr, std._Container_base* _Pvector)
    {
        InitShortVectorIterator((std.ShortVectorIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe int CompareShortIterators(std.ShortVectorIterator* iterator, std.ShortVectorIteratorBase* _Right)
    {
        return ShortIteratorDifference((std.ShortVectorIteratorBase*)iterator, _Right);
    }

    /// <summary>
    /// 1073741823 slots of 4 bytes take 4294967292 bytes, the largest such count below 2^32 bytes.
    /// The ternary keeps the result at least 1.
    /// </summary>
    internal static unsafe uint GetMaxElementCount(std.PointerAllocator* allocator)
    {
        uint maxCount = 1073741823u;
        return 0u < maxCount ? maxCount : 1u;
    }

    /// <summary>
    /// 2147483647 slots of 2 bytes take 4294967294 bytes, the largest such count below 2^32 bytes.
    /// </summary>
    internal static unsafe uint GetMaxShortCount(std.ShortAllocator* allocator)
    {
        uint maxCount = 2147483647u;
        return 0u < maxCount ? maxCount : 1u;
    }

    /// <summary>
    /// Moves the iterator _Off elements through AdvanceIterator and returns it.
    /// </summary>
    internal static unsafe std.IntVectorIterator* OffsetIterator(std.IntVectorIterator* iterator, int _Off)
    {
        AdvanceIterator((std.IntVectorIteratorBase*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Resets the base, then requires a known container and a pointer within [first, last] of that
    /// container, or it raises _invalid_parameter_noinfo. Both ends are inclusive, so the end
    /// position is accepted, and the bounds are compared as unsigned 32-bit addresses. The
    /// container is then stored at offset 0 and the position at offset 4.
    /// </summary>
    internal static unsafe std.IntVectorIteratorBase* InitVectorIterator(std.IntVectorIteratorBase* iterator, void** _Ptr, std._Container_base* _Pvector)
    {
        ResetIteratorBase((std.IntIteratorBase*)iterator);
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8))))
        {
            _invalid_parameter_noinfo();
        }
        *(std._Container_base**)iterator = _Pvector;
        *(void***)((nint)iterator + 4) = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Requires both iterators to share a non-null container, then returns the byte gap shifted
    /// right by 2. Positions 12 bytes apart give 3, and a left iterator before the right one gives
    /// a negative count.
    /// </summary>
    internal static unsafe int IteratorDifference(std.IntVectorIteratorBase* iterator, std.IntVectorIteratorBase* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
    }

    /// <summary>
    /// Moves a short iterator _Off elements through AdvanceShortIterator and returns it.
    /// </summary>
    internal static unsafe std.ShortVectorIterator* OffsetShortIterator(std.ShortVectorIterator* iterator, int _Off)
    {
        AdvanceShortIterator((std.ShortVectorIteratorBase*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Same validation and storage as InitVectorIterator, for short positions.
    /// </summary>
    internal static unsafe std.ShortVectorIteratorBase* InitShortVectorIterator(std.ShortVectorIteratorBase* iterator, short* _Ptr, std._Container_base* _Pvector)
    {
        ResetShortIteratorBase((std.ShortIteratorBase*)iterator);
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8))))
        {
            _invalid_parameter_noinfo();
        }
        *(std._Container_base**)iterator = _Pvector;
        *(short**)((nint)iterator + 4) = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Short distance is the byte gap &gt;&gt; 1, so positions 6 bytes apart give 3.
    /// </summary>
    internal static unsafe int ShortIteratorDifference(std.ShortVectorIteratorBase* iterator, std.ShortVectorIteratorBase* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 1;
    }

    /// <summary>
    /// Clears the shared iterator base before a container is attached; ResetShortIteratorBase does
    /// the same for short iterators.
    /// </summary>
    internal static unsafe std.IntIteratorBase* ResetIteratorBase(std.IntIteratorBase* iterator)
    {
        InitIteratorBase((std._Iterator_base*)iterator);
        return iterator;
    }

    internal static unsafe std.ShortIteratorBase* ResetShortIteratorBase(std.ShortIteratorBase* iterator)
    {
        InitIteratorBase((std._Iterator_base*)iterator);
        return iterator;
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr and returns the end of the copy.
    /// </summary>
    internal static unsafe void** CopyElementsUnchecked(std.IntVector* vector, void** _First, void** _Last, void** _Ptr)
    {
        return UninitCopyPointers(_First, _Last, _Ptr, (std.PointerAllocator*)vector);
    }

    internal static unsafe short* CopyShortsUnchecked(std.ShortVector* vector, short* _First, short* _Last, short* _Ptr)
    {
        return UninitCopyShortPointers(_First, _Last, _Ptr, (std.ShortAllocator*)vector);
    }

    /// <summary>
    /// Picks the scalar tag, so ranges of pointer elements take the scalar overloads.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag SelectScalarTag(void*** first, void*** second)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// The tags only pick this overload; the fill writes _Count copies of *_Val.
    /// </summary>
    internal static unsafe void FillElements(void** _First, uint _Count, void** _Val, std.PointerAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        FillElementsN(_First, _Count, _Val);
    }

    internal static unsafe std._Scalar_ptr_iterator_tag SelectShortScalarTag(short** first, short** second)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void FillShorts(short* _First, uint _Count, short* _Val, std.ShortAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        FillShortsN(_First, _Count, _Val);
    }

    /// <summary>
    /// Pointer elements need no teardown, so destroying a range does nothing.
    /// </summary>
    internal static unsafe void DestroyElementsNoOp(void** _First, void** _Last, std.PointerAllocator* _Al, std._Scalar_ptr_iterator_tag scalarTag)
    {
    }

    /// <summary>
    /// The one-argument form forwards to the tagged overload, which just dereferences _It.
    /// </summary>
    internal static unsafe void** UnwrapElementPointer(void*** _It)
    {
        return UnwrapElementPointer(_It, default(std._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Writes *_Val into every 4-byte slot from _First up to, but not including, _Last. An empty
    /// range writes nothing.
    /// </summary>
    internal static unsafe void FillRange(void** _First, void** _Last, void** _Val)
    {
        for (; (nint)_First != (nint)_Last; _First = (void**)((nint)_First + 4))
        {
            *_First = *_Val;
        }
    }

    internal static unsafe std.random_access_iterator_tag* SelectRandomAccessTag(std.random_access_iterator_tag* tag, void*** first, void*** last)
    {
        return tag;
    }

    internal static unsafe std._Undefined_move_tag MakeMoveTag(void*** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    internal static unsafe void DestroyShortsNoOp(short* _First, short* _Last, std.ShortAllocator* _Al, std._Scalar_ptr_iterator_tag scalarTag)
    {
    }

    internal static unsafe short* UnwrapShortPointer(short** _It)
    {
        return UnwrapShortPointer(_It, default(std._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Same as FillRange with 2-byte slots.
    /// </summary>
    internal static unsafe void FillShortRange(short* _First, short* _Last, short* _Val)
    {
        for (; (nint)_First != (nint)_Last; _First = (short*)((nint)_First + 2))
        {
            *_First = *_Val;
        }
    }

    internal static unsafe std.random_access_iterator_tag* SelectShortRandomTag(std.random_access_iterator_tag* tag, short** first, short** last)
    {
        return tag;
    }

    internal static unsafe std._Undefined_move_tag MakeShortMoveTag(short** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// The move request becomes an uninitialized move.
    /// </summary>
    internal static unsafe void** MoveElementsUnchecked(void** _First, void** _Last, void** _Dest, std.PointerAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        return UninitMoveElements(_First, _Last, _Dest, _Al);
    }

    internal static unsafe void** UnwrapElementPointer(void*** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Moves [_First, _Last) so that it ends at _Dest and returns its new start. memmove_s copies
    /// overlapping ranges correctly, so elements can shift right inside one block. Example: 3
    /// elements give result = _Dest - 12 and a 12-byte move. An empty range skips the call and
    /// returns _Dest.
    /// </summary>
    internal static unsafe void** MoveBackwardElements(void** _First, void** _Last, void** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        int count = (int)((nint)_Last - (nint)_First >> 2);
        void** result = (void**)((nint)_Dest - count * 4);
        if (count > 0)
        {
            memmove_s((void*)result, (uint)(count * 4), (void*)_First, (uint)(count * 4));
        }
        return result;
    }

    internal static unsafe short* MoveShortsUnchecked(short* _First, short* _Last, short* _Dest, std.ShortAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        return UninitMoveShorts(_First, _Last, _Dest, _Al);
    }

    internal static unsafe short* UnwrapShortPointer(short** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Short form of MoveBackwardElements: 3 shorts ending at _Dest start at _Dest - 6.
    /// </summary>
    internal static unsafe short* MoveBackwardShorts(short* _First, short* _Last, short* _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        int count = (int)((nint)_Last - (nint)_First >> 1);
        short* result = (short*)((nint)_Dest - count * 2);
        if (count > 0)
        {
            memmove_s((void*)result, (uint)(count * 2), (void*)_First, (uint)(count * 2));
        }
        return result;
    }

    internal static unsafe std.random_access_iterator_tag* SelectRandomTagPtr(std.random_access_iterator_tag* tag, void*** iterator)
    {
        return tag;
    }

    internal static unsafe std.random_access_iterator_tag* SelectShortRandomTagPtr(std.random_access_iterator_tag* tag, short** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Counted fill: writes *_Val into _Count consecutive 4-byte slots, and a count of zero writes
    /// nothing.
    /// </summary>
    internal static unsafe void FillElementsCount(void** _First, uint _Count, void** _Val, std._Range_checked_iterator_tag checkedTag)
    {
        for (; 0u < _Count; _Count = _Count - 1u, _First = (void**)((nint)_First + 4))
        {
            *_First = *_Val;
        }
    }

    internal static unsafe void FillShortsCount(short* _First, uint _Count, short* _Val, std._Range_checked_iterator_tag checkedTag)
    {
        for (; 0u < _Count; _Count = _Count - 1u, _First = (short*)((nint)_First + 2))
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Forward counterpart of MoveBackwardElements. It copies to _Dest and returns _Dest + count *
    /// 4; for example, 5 elements give _Dest + 20. An empty range skips the copy.
    /// </summary>
    internal static unsafe void** MoveElementsForward(void** _First, void** _Last, void** _Dest, std.PointerAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        void** result = (void**)((nint)_Dest + (int)(count * 4u));
        if (count > 0u)
        {
            memmove_s((void*)_Dest, count * 4u, (void*)_First, count * 4u);
        }
        return result;
    }

    /// <summary>
    /// Short form of MoveElementsForward: the result is _Dest + count * 2.
    /// </summary>
    internal static unsafe short* MoveShortsForward(short* _First, short* _Last, short* _Dest, std.ShortAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 1);
        short* result = (short*)((nint)_Dest + (int)(count * 2u));
        if (count > 0u)
        {
            memmove_s((void*)_Dest, count * 2u, (void*)_First, count * 2u);
        }
        return result;
    }

    /// <summary>
    /// Returns the result of FindCharInString for _Ch in the string _Str.
    /// </summary>
    internal static unsafe sbyte* FindChar(sbyte* _Str, int _Ch)
    {
        return FindCharInString(_Str, _Ch);
    }

    /// <summary>
    /// Releases a field-info record through the teardown of its base part.
    /// </summary>
    internal static unsafe void DestroyClassField(CLASSFLD_SINGLE_INFO* fieldInfo)
    {
        DestroyClassFieldBase((ClassFieldInfoBase*)fieldInfo);
    }

    internal static unsafe void ClearFieldBuffer(std.FieldVector* vector)
    {
        ClearFields(vector);
    }

    /// <summary>
    /// Counts the 28-byte record slots allocated: (end - first) / 28, or 0 when unallocated. A
    /// 140-byte block gives 5. Plain division is used because 28 is not a power of two.
    /// </summary>
    internal static unsafe uint GetFieldCount(std.FieldVector* vector)
    {
        int count;
        if (*(int*)((nint)vector + 4) == 0)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 12) - *(int*)((nint)vector + 4)) / 28;
        }
        return (uint)count;
    }

    /// <summary>
    /// Places the iterator at the last written record address, offset 8.
    /// </summary>
    internal static unsafe std.FieldIterator* MakeFieldIterator(std.FieldVector* vector, std.FieldIterator* iterator)
    {
        InitFieldIterator(iterator, *(std.FieldElement**)((nint)vector + 8), (std._Container_base*)vector);
        return iterator;
    }

    /// <summary>
    /// Records in use: (last - first) / 28.
    /// </summary>
    internal static unsafe uint GetFieldCapacity(std.FieldVector* vector)
    {
        int count;
        if (*(int*)((nint)vector + 4) == 0)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 8) - *(int*)((nint)vector + 4)) / 28;
        }
        return (uint)count;
    }

    /// <summary>
    /// Works like ReserveElements for 28-byte records, with the same zeroing precondition, false on
    /// zero and a GetMaxFieldCount limit. The block spans _Capacity * 28 bytes; for example, 4
    /// records span 112 bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveFields(std.FieldVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (GetMaxFieldCount(vector) < _Capacity)
            {
                ThrowFieldLengthError();
            }
            else
            {
                *(std.FieldElement**)((nint)vector + 4) = AllocateFieldBlock((std.NativeCopyOne*)vector, _Capacity);
                *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
                *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 28;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Destroys the live records, frees the block with its (end - first) / 28 slot count, then
    /// zeroes the three pointers.
    /// </summary>
    internal static unsafe void ClearFields(std.FieldVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            DestroyFieldRange(vector, *(std.FieldElement**)((nint)vector + 4), *(std.FieldElement**)((nint)vector + 8));
            FreeFieldBlock((std.NativeCopyOne*)vector, *(std.FieldElement**)((nint)vector + 4), (uint)((*(int*)((nint)vector + 12) - *(int*)((nint)vector + 4)) / 28));
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Fills _Count records with *_Val and returns _Ptr advanced by _Count * 28 bytes.
    /// </summary>
    internal static unsafe std.FieldElement* UninitCopyFields(std.FieldVector* vector, std.FieldElement* _Ptr, uint _Count, std.FieldElement* _Val)
    {
        UninitFillFields(_Ptr, _Count, _Val, (std.NativeCopyOne*)vector);
        return (std.FieldElement*)((nint)_Ptr + (int)(_Count * 28u));
    }

    internal static unsafe std.FieldVectorBase* AssignFieldAllocator(std.FieldVectorBase* vectorBase, std.NativeCopyOne* _Al)
    {
        CopyFieldAllocator((std.NativeCopyOne*)vectorBase, _Al);
        return vectorBase;
    }

    internal static unsafe std.NativeCopyOne* InitFieldAllocator(std.NativeCopyOne* allocator)
    {
        return allocator;
    }

    internal static unsafe std.NativeCopyOne* CopyFieldAllocator(std.NativeCopyOne* allocator, std.NativeCopyOne* other)
    {
        return allocator;
    }

    /// <summary>
    /// Places the iterator at the first record (offset 4).
    /// </summary>
    internal static unsafe std.FieldIterator* MakeFieldEndIterator(std.FieldVector* vector, std.FieldIterator* iterator)
    {
        InitFieldIterator(iterator, *(std.FieldElement**)((nint)vector + 4), (std._Container_base*)vector);
        return iterator;
    }

    internal static unsafe uint GetMaxFieldCount(std.FieldVector* vector)
    {
        return GetMaxFieldElements((std.NativeCopyOne*)vector);
    }

    internal static unsafe void DestroyFieldRange(std.FieldVector* vector, std.FieldElement* _First, std.FieldElement* _Last)
    {
        DestroyFieldElements(_First, _Last, (std.NativeCopyOne*)vector);
    }

    internal static unsafe void FreeFieldBlock(std.NativeCopyOne* allocator, std.FieldElement* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.FieldElement* AllocateFieldBlock(std.NativeCopyOne* allocator, uint _Count)
    {
        return AllocateFieldArray(_Count, null);
    }

    internal static unsafe std.FieldIterator* InitFieldIterator(std.FieldIterator* iterator, std.FieldElement* _Ptr, std._Container_base* _Pvector)
    {
        InitFieldVectorIterator((std.FieldIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe int CompareFieldIterators(std.FieldIterator* iterator, std.FieldIteratorBase* _Right)
    {
        return FieldIteratorDifference((std.FieldIteratorBase*)iterator, _Right);
    }

    /// <summary>
    /// 153391689 records of 28 bytes take 4294967292 bytes, the largest such count below 2^32
    /// bytes.
    /// </summary>
    internal static unsafe uint GetMaxFieldElements(std.NativeCopyOne* allocator)
    {
        uint maxCount = 153391689u;
        return 0u < maxCount ? maxCount : 1u;
    }

    /// <summary>
    /// Moves the record iterator _Off positions through AdvanceFieldIterator and returns it.
    /// </summary>
    internal static unsafe std.FieldIterator* OffsetFieldIterator(std.FieldIterator* iterator, int _Off)
    {
        AdvanceFieldIterator((std.FieldIteratorBase*)iterator, _Off);
        return iterator;
    }
}
