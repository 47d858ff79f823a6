/*
 * Builds a triangle mesh from an outline of 3D dots, and provides low-level helpers over native
 * vector, iterator and tree-node memory layouts. CreateCutFoldSurf reads the dots through
 * GetDotCount and GetDotAt, fills a temporary vertex buffer and index buffer, passes both to dxs
 * and frees them before returning. The vector helpers share one layout: a first-element pointer at
 * byte 4, a last pointer at byte 8 and a capacity-end pointer at byte 12, with element strides of
 * 24, 8, 4 or 60 bytes; a zero first pointer means empty. Iterators keep their owning container at
 * byte 0 and their element or node at byte 4, and the Init and Equal helpers check these values
 * before use. The node helpers treat the list header at byte 4 as a node whose three links give
 * head, root and tail, and whose nil flag ends tree walks.
 */
using RalteTec.GeoObjects;
using RalteTec.GeoDataBase;

partial class Module1
{
    /// <summary>
    /// Returns -1 when the outline has fewer than 2 dots, and otherwise whatever dxs returns for
    /// the built mesh. Without a box, the dots form one closed polygon that is meshed as a fan.
    /// With a box, each dot is placed at two heights and the pairs are meshed as a strip of side
    /// walls.
    /// </summary>
    internal static unsafe int CreateCutFoldSurf(SCENE_3DBOX* pBox, std.ci* p3dDots, CAnySurface* surface)
    {
        int outcode = 1;
        int i;
        double height1 = 0;
        double height2 = 0;
        int Dotcount;

        // Dotcount holds the number of input dots. The lowercase dotcount holds the number of
        // vertices that will be written to the buffer.
        Dotcount = (int)GetDotCount(p3dDots);

        D_3DOT* vertexBuffer = null;
        uint* indice = null;
        int meshedTiangleCount = 0;
        int dotcount;

        // With fewer than 2 dots no buffer is allocated, so both pointers stay null and the
        // cleanup at the end skips both frees.
        if (Dotcount < 2)
        {
            outcode = -1;
        }
        else
        {
            if (pBox != null)
            {
                // Both heights are read as floats at byte offsets 8 and 20 of the box and widened
                // to double. height1 goes to the first half of the vertex buffer and height2 to
                // the mirrored second half.
                height2 = *(float*)((byte*)pBox + 8);
                height1 = *(float*)((byte*)pBox + 20);

                // Every input dot yields two vertices, one at each height, so 3 dots give 6.
                dotcount = Dotcount * 2;
            }
            else
            {
                dotcount = Dotcount;
            }

            if (pBox == null)
            {
                // Here dotcount equals Dotcount, so the test compares the first and last input
                // dots. When they differ, the first dot is passed to cgf and the count grows by
                // one, so the following code counts a closing dot that repeats the start.
                if (0 == IsSame3DDot(GetDotAt(p3dDots, 0), GetDotAt(p3dDots, (uint)dotcount - 1)))
                {
                    cgf(p3dDots, GetDotAt(p3dDots, 0));
                    dotcount++;
                }
                // The closing dot repeats the first one, so a fan over n distinct corners gives n
                // - 2 triangles. For example, 4 corners plus the closing dot make dotcount 5 and 2
                // triangles, (0,1,2) and (0,2,3). A closed input of fewer than 4 dots gives a
                // count of zero.
                meshedTiangleCount = dotcount > 3 ? dotcount - 3 : 0;
                // Vertex storage is 24 bytes per dot. If the product would overflow a uint, the
                // request is clamped to uint.MaxValue rather than wrapping to a small size.
                vertexBuffer = (D_3DOT*)dyg((uint)dotcount <= uint.MaxValue / 24 ? (uint)dotcount * 24 : uint.MaxValue);
                // Each triangle needs three 4-byte indices, with the same clamp against uint
                // overflow.
                indice = (uint*)dyg((uint)(meshedTiangleCount * 3) <= uint.MaxValue / 4 ? (uint)(meshedTiangleCount * 3) * 4 : uint.MaxValue);
                // The copy takes dotcount dots starting from the first one, so it includes the
                // closing dot counted above.
                memcpy(vertexBuffer, GetDotAt(p3dDots, 0), (uint)(dotcount * sizeof(D_3DOT)));
                for (i = 0; i < meshedTiangleCount; i++)
                {
                    indice[i * 3] = 0;
                    indice[i * 3 + 1] = (uint)(i + 1);
                    indice[i * 3 + 2] = (uint)(i + 2);
                }
            }
            else
            {
                // A strip over dotcount vertices gives dotcount - 2 triangles, which is two per
                // gap between neighbouring input dots. 3 dots give 6 vertices and 4 triangles, and
                // 2 dots give a single quad of 2 triangles.
                meshedTiangleCount = dotcount - 2;
                vertexBuffer = (D_3DOT*)dyg((uint)dotcount <= uint.MaxValue / 24 ? (uint)dotcount * 24 : uint.MaxValue);
                indice = (uint*)dyg((uint)(meshedTiangleCount * 3) <= uint.MaxValue / 4 ? (uint)(meshedTiangleCount * 3) * 4 : uint.MaxValue);
                // Dot i lands at index i with height1 and at the mirror index dotcount - 1 - i
                // with height2, so the second row runs backward. With 3 dots, the first row is
                // 0,1,2 and the copies of dots 0,1,2 sit at 5,4,3.
                for (i = 0; i < Dotcount; i++)
                {
                    //构建生成面使用的点,
                    vertexBuffer[i].x = GetDotAt(p3dDots, (uint)i)->x;
                    vertexBuffer[i].y = GetDotAt(p3dDots, (uint)i)->y;
                    vertexBuffer[i].z = height1;
                    vertexBuffer[dotcount - i - 1].x = GetDotAt(p3dDots, (uint)i)->x;
                    vertexBuffer[dotcount - i - 1].y = GetDotAt(p3dDots, (uint)i)->y;
                    vertexBuffer[dotcount - i - 1].z = height2;

                }

                //构建索引
                for (i = 0; i < meshedTiangleCount; i++)
                {
                    // Even and odd triangles alternate to cover each quad between dot k and dot k
                    // + 1. With dotcount 6: i=0 gives (0,5,1), i=1 gives (5,1,4), i=2 gives
                    // (1,4,2) and i=3 gives (4,2,3).
                    if ((i % 2) == 0)
                    {
                        indice[i * 3] = (uint)(i / 2);
                        indice[i * 3 + 1] = (uint)(dotcount - 1 - (i / 2));
                        indice[i * 3 + 2] = (uint)(i / 2 + 1);
                    }
                    else
                    {
                        indice[i * 3] = (uint)(dotcount - (i + 1) / 2);
                        indice[i * 3 + 1] = (uint)((i + 1) / 2);
                        indice[i * 3 + 2] = (uint)(dotcount - 1 - (i + 1) / 2);
                    }
                }
            }

            // dxs receives the vertex count, the vertex buffer, the triangle count and the index
            // buffer, and its result becomes the return value.
            outcode = dxs(surface, (uint)dotcount, vertexBuffer, (uint)meshedTiangleCount, indice, 0, null, 0, null, 0);
        }
        // Both buffers are released on every path, including the -1 path where they are still null
        // and the checks skip dyh.
        if (vertexBuffer != null)
            dyh(vertexBuffer);
        vertexBuffer = null;
        if (indice != null)
            dyh(indice);
        indice = null;

        return outcode;
    }

    /// <summary>
    /// Runs dwm on c, then deletes c only when bit 0 of d is set. The same pointer is returned in
    /// both cases.
    /// </summary>
    internal static unsafe void* DestroyLineDisplay(CG3DXORLineisplay* c, uint d)
    {
        dwm(c);
        if ((d & 1) != 0)
        {
            delete(c);
        }
        return (void*)c;
    }

    /// <summary>
    /// Follows the same pattern as DestroyLineDisplay: ReleaseDotVector empties the vector first,
    /// and bit 0 of d decides whether c itself is deleted.
    /// </summary>
    internal static unsafe void* DestroyDotVector(std.ci* c, uint d)
    {
        ReleaseDotVector(c);
        if ((d & 1) != 0)
        {
            delete(c);
        }
        return (void*)c;
    }

    /// <summary>
    /// Follows the same pattern, with cfy run before the optional delete selected by bit 0 of d.
    /// </summary>
    internal static unsafe void* DestroyLengthInfo(CLinLengthInfo* c, uint d)
    {
        cfy(c);
        if ((d & 1) != 0)
        {
            delete(c);
        }
        return (void*)c;
    }

    internal static unsafe void ReleaseDotVector(std.ci* c)
    {
        ClearDots(c);
    }

    /// <summary>
    /// Wraps the first-element pointer at byte 4 in an iterator written into the caller's d.
    /// GetDotVectorEnd does the same with the last pointer at byte 8.
    /// </summary>
    internal static unsafe std.dh* GetDotVectorBegin(std.ci* c, std.dh* d)
    {
        InitDotIterator(d, (D_3DOT*)*(int*)((byte*)c + 4), (std._Container_base*)c);
        return d;
    }

    internal static unsafe std.dh* GetDotVectorEnd(std.ci* c, std.dh* d)
    {
        InitDotIterator(d, (D_3DOT*)*(int*)((byte*)c + 8), (std._Container_base*)c);
        return d;
    }

    /// <summary>
    /// A zero first pointer means no storage and is reported as 0. Otherwise the byte span from
    /// first to last is divided by the 24-byte dot size, so a 72-byte span gives 3.
    /// </summary>
    internal static unsafe uint GetDotCount(std.ci* c)
    {
        int r;
        if (*(int*)((byte*)c + 4) == 0)
        {
            r = 0;
        }
        else
        {
            r = (*(int*)((byte*)c + 8) - *(int*)((byte*)c + 4)) / 24;
        }
        return (uint)r;
    }

    /// <summary>
    /// Positions at or past GetDotCount are passed to _invalid_parameter_noinfo. The address is the
    /// first pointer plus 24 bytes per position, so position 2 sits 48 bytes in.
    /// </summary>
    internal static unsafe D_3DOT* GetDotAt(std.ci* c, uint _Pos)
    {
        if (_Pos >= GetDotCount(c))
        {
            _invalid_parameter_noinfo();
        }
        return (D_3DOT*)(*(int*)((byte*)c + 4) + (int)(_Pos * 24));
    }

    internal static unsafe void ReleaseIndexVector(std.ii* c)
    {
        ClearIndices(c);
    }

    /// <summary>
    /// Index vectors use the same first and last slots as dot vectors, but their elements are
    /// 8-byte doubles.
    /// </summary>
    internal static unsafe std.di* GetIndexVectorBegin(std.ii* c, std.di* d)
    {
        InitDoubleIterator(d, (double*)*(int*)((byte*)c + 4), (std._Container_base*)c);
        return d;
    }

    internal static unsafe std.di* GetIndexVectorEnd(std.ii* c, std.di* d)
    {
        InitDoubleIterator(d, (double*)*(int*)((byte*)c + 8), (std._Container_base*)c);
        return d;
    }
    
    internal static unsafe D_3DOT* GetDotIteratorPointer(std.dh* c)
    {
        D_3DOT* r = chx((std.ij*)c);
        return r;
    }

    /// <summary>
    /// Inverts DotIteratorsEqual, so it keeps that method's check that both iterators belong to one
    /// container. The double and const-node NotEqual helpers work the same way.
    /// </summary>
    internal static unsafe bool DotIteratorNotEqual(std.ij* c, std.ij* _Right)
    {
        int r;
        if (!DotIteratorsEqual(c, _Right))
        {
            r = 1;
        }
        else
        {
            r = 0;
        }
        return r != 0;
    }

    internal static unsafe double* GetDoubleIteratorPointer(std.di* c)
    {
        double* r = cia((std.ik*)c);
        return r;
    }

    internal static unsafe bool DoubleIteratorNotEqual(std.ik* c, std.ik* _Right)
    {
        int r;
        if (!DoubleIteratorsEqual(c, _Right))
        {
            r = 1;
        }
        else
        {
            r = 0;
        }
        return r != 0;
    }

    /// <summary>
    /// Parameter vectors expose begin and end through the same byte 4 and byte 8 slots.
    /// </summary>
    internal static unsafe std.ef* GetParameterVectorBegin(std.ix* c, std.ef* d)
    {
        InitParameterIterator(d, (G3D.ParameterDef*)*(int*)((byte*)c + 4), (std._Container_base*)c);
        return d;
    }

    internal static unsafe std.ef* GetParameterVectorEnd(std.ix* c, std.ef* d)
    {
        InitParameterIterator(d, (G3D.ParameterDef*)*(int*)((byte*)c + 8), (std._Container_base*)c);
        return d;
    }
    internal static unsafe void ReleaseNodeList(std.dl* c)
    {
        cim(c);
    }

    internal static unsafe std.dl.iterator* GetNodeListBegin(std.dl* c, std.dl.iterator* d)
    {
        InitNodeIterator(d, (std.ml._Node*)*(int*)((byte*)c + 4), c);
        return d;
    }

    internal static unsafe bool ConstNodeIteratorNotEqual(std.dl.const_iterator* c, std.dl.const_iterator* _Right)
    {
        int r;
        if (!ConstNodeIteratorsEqual(c, _Right))
        {
            r = 1;
        }
        else
        {
            r = 0;
        }
        return r != 0;
    }

    /// <summary>
    /// Deletes the two pointers stored at byte offsets 4 and 8 of the pair. The pair itself is not
    /// deleted.
    /// </summary>
    internal static unsafe void DestroyVertexBufferPair(G3D.VertexBufferPair* c)
    {
        delete((void*)*(int*)((byte*)c + 4));
        delete((void*)*(int*)((byte*)c + 8));
    }

    internal static unsafe void ReleaseNodeAllocator(std.iy* c)
    {
        dyf((std.StringValue*)c);
    }

    internal static unsafe std.lf* DestroyIteratorBase(std.lf* c)
    {
        cqn((std._Iterator_base*)c);
        return c;
    }

    /// <summary>
    /// Counts how many dots fit before the capacity-end pointer at byte 12, so for a filled vector
    /// the result is never below GetDotCount.
    /// </summary>
    internal static unsafe uint GetDotCapacity(std.ci* c)
    {
        int r;
        if (*(int*)((byte*)c + 4) == 0)
        {
            r = 0;
        }
        else
        {
            r = (*(int*)((byte*)c + 12) - *(int*)((byte*)c + 4)) / 24;
        }
        return (uint)r;
    }

    /// <summary>
    /// The three pointers are zeroed before anything else, so any storage the vector held is
    /// dropped without being freed. Call this only on a fresh or cleared vector.
    /// </summary>
    internal static unsafe bool ReserveDots(std.ci* c, uint _Capacity)
    {
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
        bool r;
        // A zero capacity leaves the vector empty and returns false.
        if (_Capacity == 0)
        {
            r = false;
        }
        else
        {
            // An oversized request calls cji and sets no pointers. Otherwise the block is
            // allocated, first and last both point at it (count 0), and capacity-end sits
            // _Capacity * 24 bytes further on, so reserving 10 gives 240 bytes.
            if (GetDotMaxCount(c) < _Capacity)
            {
                cji();
            }
            else
            {
                *(int*)((byte*)c + 4) = (int)AllocateDots((std.NativeBuffer*)c, _Capacity);
                *(int*)((byte*)c + 8) = *(int*)((byte*)c + 4);
                *(int*)((byte*)c + 12) = *(int*)((byte*)c + 4) + (int)(_Capacity * 24);
            }
            r = true;
        }
        return r;
    }

    /// <summary>
    /// Destroys the live elements from first to last, frees the whole block sized by capacity, then
    /// zeroes all three pointers. A second call therefore finds first at zero and does nothing.
    /// </summary>
    internal static unsafe void ClearDots(std.ci* c)
    {
        if (*(int*)((byte*)c + 4) != 0)
        {
            DestroyDotRange(c, (D_3DOT*)*(int*)((byte*)c + 4), (D_3DOT*)*(int*)((byte*)c + 8));
            FreeDots((std.NativeBuffer*)c, (D_3DOT*)*(int*)((byte*)c + 4), (uint)((*(int*)((byte*)c + 12) - *(int*)((byte*)c + 4)) / 24));
        }
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
    }

    /// <summary>
    /// Fills _Count dots at _Ptr through cmt and returns the address just past them, which is _Ptr
    /// plus 24 bytes per dot.
    /// </summary>
    internal static unsafe D_3DOT* FillDotsUninitialized(std.ci* c, D_3DOT* _Ptr, uint _Count, D_3DOT* _Val)
    {
        cmt(_Ptr, _Count, _Val, (std.NativeBuffer*)c);
        return (D_3DOT*)((byte*)_Ptr + (int)(_Count * 24));
    }

    /// <summary>
    /// AssignDotAllocator does not read its source and returns c unchanged, so this construction
    /// only hands back c.
    /// </summary>
    internal static unsafe std.mh* ConstructDotAllocator(std.mh* c, std.NativeBuffer* _Al)
    {
        AssignDotAllocator((std.NativeBuffer*)c, _Al);
        return c;
    }

    internal static unsafe std.NativeBuffer* GetDotAllocator(std.NativeBuffer* c)
    {
        return c;
    }

    internal static unsafe std.NativeBuffer* AssignDotAllocator(std.NativeBuffer* c, std.NativeBuffer* d)
    {
        return c;
    }

    /// <summary>
    /// Shifting right by 3 divides the byte span by the 8-byte element size, so a 32-byte capacity
    /// span gives 4.
    /// </summary>
    internal static unsafe uint GetIndexCapacity(std.ii* c)
    {
        int r;
        if (*(int*)((byte*)c + 4) == 0)
        {
            r = 0;
        }
        else
        {
            r = (*(int*)((byte*)c + 12) - *(int*)((byte*)c + 4)) >> 3;
        }
        return (uint)r;
    }

    /// <summary>
    /// Uses the same division by 8 on the first-to-last span. An empty vector with first at zero
    /// reports 0.
    /// </summary>
    internal static unsafe uint GetIndexCount(std.ii* c)
    {
        int r;
        if (*(int*)((byte*)c + 4) == 0)
        {
            r = 0;
        }
        else
        {
            r = (*(int*)((byte*)c + 8) - *(int*)((byte*)c + 4)) >> 3;
        }
        return (uint)r;
    }

    /// <summary>
    /// Follows the same steps as ReserveDots: the pointers are zeroed first, 0 returns false, an
    /// oversized request calls cjo, and otherwise capacity-end is _Capacity * 8 bytes past first.
    /// </summary>
    internal static unsafe bool ReserveIndices(std.ii* c, uint _Capacity)
    {
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
        bool r;
        if (_Capacity == 0)
        {
            r = false;
        }
        else
        {
            if (GetIndexMaxCount(c) < _Capacity)
            {
                cjo();
            }
            else
            {
                *(int*)((byte*)c + 4) = (int)AllocateDoubles((std.NativeCursor*)c, _Capacity);
                *(int*)((byte*)c + 8) = *(int*)((byte*)c + 4);
                *(int*)((byte*)c + 12) = *(int*)((byte*)c + 4) + (int)(_Capacity * 8);
            }
            r = true;
        }
        return r;
    }

    /// <summary>
    /// Destroys the live doubles, frees the block sized by capacity, then zeroes the pointers so
    /// that repeated calls are harmless.
    /// </summary>
    internal static unsafe void ClearIndices(std.ii* c)
    {
        if (*(int*)((byte*)c + 4) != 0)
        {
            DestroyDoubleRange(c, (double*)*(int*)((byte*)c + 4), (double*)*(int*)((byte*)c + 8));
            FreeDoubles((std.NativeCursor*)c, (double*)*(int*)((byte*)c + 4), (uint)(*(int*)((byte*)c + 12) - *(int*)((byte*)c + 4) >> 3));
        }
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
    }

    /// <summary>
    /// Pointer arithmetic on double* already scales by 8, so the result points _Count elements past
    /// _Ptr.
    /// </summary>
    internal static unsafe double* FillIndicesUninitialized(std.ii* c, double* _Ptr, uint _Count, double* _Val)
    {
        cmv(_Ptr, _Count, _Val, (std.NativeCursor*)c);
        return _Ptr + (int)_Count;
    }

    internal static unsafe std.mi* ConstructIndexAllocator(std.mi* c, std.NativeCursor* _Al)
    {
        AssignIndexAllocator((std.NativeCursor*)c, _Al);
        return c;
    }

    internal static unsafe std.NativeCursor* GetIndexAllocator(std.NativeCursor* c)
    {
        return c;
    }

    internal static unsafe std.NativeCursor* AssignIndexAllocator(std.NativeCursor* c, std.NativeCursor* d)
    {
        return c;
    }

    internal static unsafe std.dh* InitDotIterator(std.dh* c, D_3DOT* _Ptr, std._Container_base* _Pvector)
    {
        InitDotIteratorFromPointer((std.ij*)c, _Ptr, _Pvector);
        return c;
    }

    internal static unsafe std.dh* DestroyDotIterator(std.dh* c)
    {
        cju((std.ij*)c);
        return c;
    }

    /// <summary>
    /// Both iterators must name the same non-null container at byte 0, otherwise
    /// _invalid_parameter_noinfo is called. Equality then depends only on the element pointers at
    /// byte 4.
    /// </summary>
    internal static unsafe bool DotIteratorsEqual(std.ij* c, std.ij* _Right)
    {
        if (*(int*)c == 0 || *(int*)c != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        int r;
        if (*(int*)((byte*)c + 4) == *(int*)((byte*)_Right + 4))
        {
            r = 1;
        }
        else
        {
            r = 0;
        }
        return r != 0;
    }

    internal static unsafe std.di* InitDoubleIterator(std.di* c, double* _Ptr, std._Container_base* _Pvector)
    {
        InitDoubleIteratorFromPointer((std.ik*)c, _Ptr, _Pvector);
        return c;
    }

    internal static unsafe std.di* DestroyDoubleIterator(std.di* c)
    {
        cjy((std.ik*)c);
        return c;
    }

    internal static unsafe bool DoubleIteratorsEqual(std.ik* c, std.ik* _Right)
    {
        if (*(int*)c == 0 || *(int*)c != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        int r;
        if (*(int*)((byte*)c + 4) == *(int*)((byte*)_Right + 4))
        {
            r = 1;
        }
        else
        {
            r = 0;
        }
        return r != 0;
    }

    /// <summary>
    /// Parameter entries take 60 bytes each, so a 180-byte span gives 3.
    /// </summary>
    internal static unsafe uint GetParameterCount(std.ix* c)
    {
        int r;
        if (*(int*)((byte*)c + 4) == 0)
        {
            r = 0;
        }
        else
        {
            r = (*(int*)((byte*)c + 8) - *(int*)((byte*)c + 4)) / 60;
        }
        return (uint)r;
    }

    /// <summary>
    /// Follows the same steps as ReserveDots with 60-byte entries, calling ckb on an oversized
    /// request.
    /// </summary>
    internal static unsafe bool ReserveParameters(std.ix* c, uint _Capacity)
    {
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
        bool r;
        if (_Capacity == 0)
        {
            r = false;
        }
        else
        {
            if (GetParameterMaxCount(c) < _Capacity)
            {
                ckb();
            }
            else
            {
                *(int*)((byte*)c + 4) = (int)AllocateParameters((std.NativeRange*)c, _Capacity);
                *(int*)((byte*)c + 8) = *(int*)((byte*)c + 4);
                *(int*)((byte*)c + 12) = *(int*)((byte*)c + 4) + (int)(_Capacity * 60);
            }
            r = true;
        }
        return r;
    }

    internal static unsafe void DestroyParameterRange(std.ix* c, G3D.ParameterDef* _First, G3D.ParameterDef* _Last)
    {
        cmw(_First, _Last, (std.NativeRange*)c);
    }

    /// <summary>
    /// Destroys the live entries, frees the block sized by capacity in 60-byte units, then zeroes
    /// all three pointers.
    /// </summary>
    internal static unsafe void ClearParameters(std.ix* c)
    {
        if (*(int*)((byte*)c + 4) != 0)
        {
            DestroyParameterRange(c, (G3D.ParameterDef*)*(int*)((byte*)c + 4), (G3D.ParameterDef*)*(int*)((byte*)c + 8));
            FreeParameters((std.NativeRange*)c, (G3D.ParameterDef*)*(int*)((byte*)c + 4), (uint)((*(int*)((byte*)c + 12) - *(int*)((byte*)c + 4)) / 60));
        }
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
    }

    internal static unsafe std.mk* ConstructParameterAllocator(std.mk* c, std.NativeRange* _Al)
    {
        AssignParameterAllocator((std.NativeRange*)c, _Al);
        return c;
    }

    internal static unsafe std.NativeRange* AssignParameterAllocator(std.NativeRange* c, std.NativeRange* d)
    {
        return c;
    }

    /// <summary>
    /// The count argument is not read; only the block pointer goes to delete. FreeDots,
    /// FreeDoubles, FreeListNode and FreeRenderables work the same way.
    /// </summary>
    internal static unsafe void FreeParameters(std.NativeRange* c, G3D.ParameterDef* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Starts at the node named by the header's first link, which AssignNodeList sets from
    /// GetRightmostNode. GetNodeListBegin instead wraps the header node itself.
    /// </summary>
    internal static unsafe std.dl.iterator* GetNodeListBeginIterator(std.dl* c, std.dl.iterator* d)
    {
        InitNodeIterator(d, *GetListHeadLink(c), c);
        return d;
    }

    /// <summary>
    /// Copies the tree under _Right's root through cil, with c's header as the third argument, then
    /// copies the size. For a non-nil root, the header's head link gets the node reached by
    /// following first links and its tail link gets the node reached by following third links. An
    /// empty copy points both links back at the header.
    /// </summary>
    internal static unsafe void AssignNodeList(std.dl* c, std.dl* _Right)
    {
        *GetListRootLink(c) = cil(c, *GetListRootLink(_Right), *(std.ml._Node**)((byte*)c + 4));
        *(int*)((byte*)c + 8) = (int)GetListSize(_Right);
        if (*GetNodeNilFlag(*GetListRootLink(c)) == 0)
        {
            *GetListHeadLink(c) = GetRightmostNode(*GetListRootLink(c));
            *GetListTailLink(c) = GetLeftmostNode(*GetListRootLink(c));
        }
        else
        {
            *GetListHeadLink(c) = *(std.ml._Node**)((byte*)c + 4);
            *GetListTailLink(c) = *(std.ml._Node**)((byte*)c + 4);
        }
    }

    internal static unsafe std.dl.iterator* InitNodeIterator(std.dl.iterator* c, std.ml._Node* _Pnode, std.dl* _Plist)
    {
        InitConstNodeIterator((std.dl.const_iterator*)c, _Pnode, _Plist);
        return c;
    }

    /// <summary>
    /// The node is stored before the list is checked. The list pointer written at byte 0 is what
    /// ConstNodeIteratorsEqual later compares.
    /// </summary>
    internal static unsafe std.dl.const_iterator* InitConstNodeIterator(std.dl.const_iterator* c, std.ml._Node* _Pnode, std.dl* _Plist)
    {
        DestroyIteratorBaseValue((std.pj*)c);
        *(int*)((byte*)c + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = (int)_Plist;
        return c;
    }

    internal static unsafe bool ConstNodeIteratorsEqual(std.dl.const_iterator* c, std.dl.const_iterator* _Right)
    {
        if (*(int*)c == 0 || *(int*)c != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        int r;
        if (*(int*)((byte*)c + 4) == *(int*)((byte*)_Right + 4))
        {
            r = 1;
        }
        else
        {
            r = 0;
        }
        return r != 0;
    }

    internal static unsafe std.ml._Node* GetIteratorNode(std.dl.const_iterator* c)
    {
        std.ml._Node* r = (std.ml._Node*)*(int*)((byte*)c + 4);
        return r;
    }

    /// <summary>
    /// The pointer must lie between the container's first and last pointers, with both ends
    /// included, so an end iterator passes. A null container or an outside pointer goes to
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.ef* InitParameterIterator(std.ef* c, G3D.ParameterDef* _Ptr, std._Container_base* _Pvector)
    {
        DestroyIteratorBase((std.lf*)c);
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 4) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((byte*)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = (int)_Pvector;
        *(int*)((byte*)c + 4) = (int)_Ptr;
        return c;
    }
    
    internal static unsafe std.NativeQueue* AssignIteratorBase(std.NativeQueue* c, std.NativeQueue* d)
    {
        return c;
    }
    
    internal static unsafe std.NativeStack* AssignRenderableAllocator(std.NativeStack* c, std.NativeStack* d)
    {
        return c;
    }
    
    internal static unsafe std.NativeTable* AssignUnitAllocator(std.NativeTable* c, std.NativeTable* d)
    {
        return c;
    }
    
    internal static unsafe std.dr* GetRenderableBegin(std.kl* c, std.dr* d)
    {
        InitRenderableIteratorFromPointer(d, (G3D.Renderable**)*(int*)((byte*)c + 4), (std._Container_base*)c);
        return d;
    }

    internal static unsafe std.dr* GetRenderableEnd(std.kl* c, std.dr* d)
    {
        InitRenderableIteratorFromPointer(d, (G3D.Renderable**)*(int*)((byte*)c + 8), (std._Container_base*)c);
        return d;
    }

    /// <summary>
    /// Renderable vectors hold 4-byte pointers, so shifting right by 2 turns a 12-byte span into 3.
    /// </summary>
    internal static unsafe uint GetRenderableCount(std.kl* c)
    {
        int r;
        if (*(int*)((byte*)c + 4) == 0)
        {
            r = 0;
        }
        else
        {
            r = (*(int*)((byte*)c + 8) - *(int*)((byte*)c + 4)) >> 2;
        }
        return (uint)r;
    }

    /// <summary>
    /// Follows the same steps as ReserveDots with 4-byte slots, calling clg on an oversized
    /// request.
    /// </summary>
    internal static unsafe bool ReserveRenderables(std.kl* c, uint _Capacity)
    {
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
        bool r;
        if (_Capacity == 0)
        {
            r = false;
        }
        else
        {
            if (GetRenderableMaxCount(c) < _Capacity)
            {
                clg();
            }
            else
            {
                *(int*)((byte*)c + 4) = (int)AllocateRenderables((std.NativeStack*)c, _Capacity);
                *(int*)((byte*)c + 8) = *(int*)((byte*)c + 4);
                *(int*)((byte*)c + 12) = *(int*)((byte*)c + 4) + (int)(_Capacity * 4);
            }
            r = true;
        }
        return r;
    }

    /// <summary>
    /// Destroys the pointer range through DestroyRenderableRange, frees the block sized by
    /// capacity, then zeroes the three slots.
    /// </summary>
    internal static unsafe void ClearRenderables(std.kl* c)
    {
        if (*(int*)((byte*)c + 4) != 0)
        {
            DestroyRenderableRange(c, (G3D.Renderable**)*(int*)((byte*)c + 4), (G3D.Renderable**)*(int*)((byte*)c + 8));
            FreeRenderables((std.NativeStack*)c, (G3D.Renderable**)*(int*)((byte*)c + 4), (uint)(*(int*)((byte*)c + 12) - *(int*)((byte*)c + 4) >> 2));
        }
        *(int*)((byte*)c + 4) = default(int);
        *(int*)((byte*)c + 8) = default(int);
        *(int*)((byte*)c + 12) = default(int);
    }

    internal static unsafe std.op* ConstructRenderableAllocator(std.op* c, std.NativeStack* _Al)
    {
        AssignRenderableAllocator((std.NativeStack*)c, _Al);
        return c;
    }

    internal static unsafe std.NativeStream* AssignLinkSet(std.NativeStream* c, std.NativeStream* d)
    {
        return c;
    }

    internal static unsafe std.pj* DestroyIteratorBaseValue(std.pj* c)
    {
        cqn((std._Iterator_base*)c);
        return c;
    }

    internal static unsafe std.fn* AssignNodeListValue(std.fn* c, std.fn* d)
    {
        cki((std.dl*)c, (std.dl*)d);
        return c;
    }
    /// <summary>
    /// The limit comes from clm, and ReserveDots compares requests against it.
    /// </summary>
    internal static unsafe uint GetDotMaxCount(std.ci* c)
    {
        uint r = clm((std.NativeBuffer*)c);
        return r;
    }

    internal static unsafe void DestroyDotRange(std.ci* c, D_3DOT* _First, D_3DOT* _Last)
    {
        cmx(_First, _Last, (std.NativeBuffer*)c);
    }

    internal static unsafe void FreeDots(std.NativeBuffer* c, D_3DOT* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe D_3DOT* AllocateDots(std.NativeBuffer* c, uint _Count)
    {
        D_3DOT* r = cnb(_Count, 0);
        return r;
    }

    internal static unsafe uint GetIndexMaxCount(std.ii* c)
    {
        uint r = cln((std.NativeCursor*)c);
        return r;
    }

    internal static unsafe void DestroyDoubleRange(std.ii* c, double* _First, double* _Last)
    {
        cnc(_First, _Last, (std.NativeCursor*)c);
    }

    internal static unsafe void FreeDoubles(std.NativeCursor* c, double* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe double* AllocateDoubles(std.NativeCursor* c, uint _Count)
    {
        double* r = cng(_Count, 0);
        return r;
    }
    
    internal static unsafe int CompareDotIterators(std.dh* c, std.ij* _Right)
    {
        int r = clp((std.ij*)c, _Right);
        return r;
    }

    /// <summary>
    /// Clears the iterator base first, then applies the same inclusive first-to-last range check as
    /// InitParameterIterator before storing the container and the pointer.
    /// </summary>
    internal static unsafe std.ij* InitDotIteratorFromPointer(std.ij* c, D_3DOT* _Ptr, std._Container_base* _Pvector)
    {
        DestroyDotIteratorBase((std.si*)c);
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 4) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((byte*)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = (int)_Pvector;
        *(int*)((byte*)c + 4) = (int)_Ptr;
        return c;
    }

    internal static unsafe int CompareDoubleIterators(std.di* c, std.ik* _Right)
    {
        int r = clr((std.ik*)c, _Right);
        return r;
    }

    internal static unsafe std.ik* InitDoubleIteratorFromPointer(std.ik* c, double* _Ptr, std._Container_base* _Pvector)
    {
        DestroyDoubleIteratorBase((std.sj*)c);
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 4) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((byte*)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = (int)_Pvector;
        *(int*)((byte*)c + 4) = (int)_Ptr;
        return c;
    }

    internal static unsafe uint GetParameterMaxCount(std.ix* c)
    {
        uint r = cls((std.NativeRange*)c);
        return r;
    }

    internal static unsafe G3D.ParameterDef* AllocateParameters(std.NativeRange* c, uint _Count)
    {
        G3D.ParameterDef* r = cni(_Count, 0);
        return r;
    }
    /// <summary>
    /// The nil flag is the byte at offset 45 of a node. InitListHead sets it to 1 on the header,
    /// and the tree walks stop when the next node's flag is nonzero.
    /// </summary>
    internal static unsafe sbyte* GetNodeNilFlag(std.ml._Node* _Pnode)
    {
        sbyte* r = (sbyte*)((byte*)_Pnode + 45);
        return r;
    }

    /// <summary>
    /// A node's three links sit at byte offsets 0, 4 and 8, and its value starts at 12. The list
    /// code reads the header's links as head, root and tail, in that order.
    /// </summary>
    internal static unsafe std.ml._Node** GetNodeFirstLink(std.ml._Node* _Pnode)
    {
        std.ml._Node** r = (std.ml._Node**)_Pnode;
        return r;
    }

    internal static unsafe std.ml._Node** GetNodeSecondLink(std.ml._Node* _Pnode)
    {
        std.ml._Node** r = (std.ml._Node**)((byte*)_Pnode + 4);
        return r;
    }

    internal static unsafe std.ml._Node** GetNodeThirdLink(std.ml._Node* _Pnode)
    {
        std.ml._Node** r = (std.ml._Node**)((byte*)_Pnode + 8);
        return r;
    }

    internal static unsafe std.iy* GetNodeValueStorage(std.ml._Node* _Pnode)
    {
        std.iy* r = (std.iy*)((byte*)_Pnode + 12);
        return r;
    }

    /// <summary>
    /// The element count is kept as an int at byte 8 of the list and read back unsigned.
    /// </summary>
    internal static unsafe uint GetListSize(std.dl* c)
    {
        uint r = (uint)(*(int*)((byte*)c + 8));
        return r;
    }

    /// <summary>
    /// clw receives the root before the links are reset. Afterwards the root, head and tail all
    /// point back at the header and the size is 0.
    /// </summary>
    internal static unsafe void ClearList(std.dl* c)
    {
        clw(c, *GetListRootLink(c));
        *GetListRootLink(c) = *(std.ml._Node**)((byte*)c + 4);
        *(int*)((byte*)c + 8) = 0;
        *GetListHeadLink(c) = *(std.ml._Node**)((byte*)c + 4);
        *GetListTailLink(c) = *(std.ml._Node**)((byte*)c + 4);
    }

    /// <summary>
    /// clz supplies the header node, which is marked nil and linked to itself in all three
    /// directions, so an empty list's root, head and tail all equal the header.
    /// </summary>
    internal static unsafe void InitListHead(std.dl* c)
    {
        *(std.ml._Node**)((byte*)c + 4) = clz(c);
        *GetNodeNilFlag(*(std.ml._Node**)((byte*)c + 4)) = 1;
        *GetListRootLink(c) = *(std.ml._Node**)((byte*)c + 4);
        *GetListHeadLink(c) = *(std.ml._Node**)((byte*)c + 4);
        *GetListTailLink(c) = *(std.ml._Node**)((byte*)c + 4);
        *(int*)((byte*)c + 8) = 0;
    }

    internal static unsafe std.ml._Node** GetListHeadLink(std.dl* c)
    {
        std.ml._Node** r = GetNodeFirstLink(*(std.ml._Node**)((byte*)c + 4));
        return r;
    }

    /// <summary>
    /// Follows third links until the next node is nil and returns the last real node on that side.
    /// A node whose third link is already nil is returned as it is.
    /// </summary>
    internal static unsafe std.ml._Node* GetLeftmostNode(std.ml._Node* _Pnode)
    {
        while (*GetNodeNilFlag(*GetNodeThirdLink(_Pnode)) == 0)
        {
            _Pnode = *GetNodeThirdLink(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// Follows first links in the same way, stopping at the last node before a nil one.
    /// </summary>
    internal static unsafe std.ml._Node* GetRightmostNode(std.ml._Node* _Pnode)
    {
        while (*GetNodeNilFlag(*GetNodeFirstLink(_Pnode)) == 0)
        {
            _Pnode = *GetNodeFirstLink(_Pnode);
        }
        return _Pnode;
    }

    internal static unsafe std.ml._Node** GetListTailLink(std.dl* c)
    {
        std.ml._Node** r = GetNodeThirdLink(*(std.ml._Node**)((byte*)c + 4));
        return r;
    }

    internal static unsafe std.ml._Node** GetListRootLink(std.dl* c)
    {
        std.ml._Node** r = GetNodeSecondLink(*(std.ml._Node**)((byte*)c + 4));
        return r;
    }

    internal static unsafe std.NativeMatrix* AssignNodeBase(std.NativeMatrix* c, std.NativeMatrix* d)
    {
        return c;
    }

    internal static unsafe void FreeListNode(std.qa* c, std.ml._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe void FreeNodeBlock(std.qb* c, std.ml._Node** _Ptr)
    {
        cnj(_Ptr);
    }

    /// <summary>
    /// Passes c to cmc, viewed as a const iterator over the same bytes, and returns c.
    /// </summary>
    internal static unsafe std.dl.iterator* IncrementNodeIterator(std.dl.iterator* c)
    {
        cmc((std.dl.const_iterator*)c);
        std.dl.iterator* r = c;
        return r;
    }

    internal static unsafe std.NativeTimer* AssignNodeAllocator(std.NativeTimer* c, std.NativeTimer* d)
    {
        return c;
    }

    internal static unsafe std.NativeNode* AssignNodeTraits(std.NativeNode* c, std.NativeNode* d)
    {
        return c;
    }

    internal static unsafe std.NativeJoint* AssignNodeHolder(std.NativeJoint* c, std.NativeJoint* d)
    {
        return c;
    }

    internal static unsafe void FreeRenderables(std.NativeStack* c, G3D.Renderable** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe G3D.Renderable** AllocateRenderables(std.NativeStack* c, uint _Count)
    {
        G3D.Renderable** r = cnk(_Count, 0);
        return r;
    }

    internal static unsafe std.NativeRing* AssignRenderableTraits(std.NativeRing* c, std.NativeRing* d)
    {
        return c;
    }

    internal static unsafe std.NativeWindow* AssignRenderableHolder(std.NativeWindow* c, std.NativeWindow* d)
    {
        return c;
    }

    internal static unsafe std.NativeOutput* AssignRenderableIterator(std.NativeOutput* c, std.NativeOutput* d)
    {
        return c;
    }

    internal static unsafe uint GetRenderableMaxCount(std.kl* c)
    {
        uint r = cmd((std.NativeStack*)c);
        return r;
    }

    internal static unsafe void DestroyRenderableRange(std.kl* c, G3D.Renderable** _First, G3D.Renderable** _Last)
    {
        cnl(_First, _Last, (std.NativeStack*)c);
    }

    internal static unsafe std.NativeOption* AssignRenderableBuffer(std.NativeOption* c, std.NativeOption* d)
    {
        return c;
    }

    /// <summary>
    /// Applies the same inclusive range check as the other Init helpers, so a renderable end
    /// iterator built from the last pointer is accepted.
    /// </summary>
    internal static unsafe std.dr* InitRenderableIteratorFromPointer(std.dr* c, G3D.Renderable** _Ptr, std._Container_base* _Pvector)
    {
        DestroyRenderableIteratorBase((std.sy*)c);
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 4) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((byte*)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = (int)_Pvector;
        *(int*)((byte*)c + 4) = (int)_Ptr;
        return c;
    }

    /// <summary>
    /// Each Destroy*IteratorBase hands the iterator to cqn and returns it. The Init helpers call
    /// these before writing the new container and element pointers.
    /// </summary>
    internal static unsafe std.si* DestroyDotIteratorBase(std.si* c)
    {
        cqn((std._Iterator_base*)c);
        return c;
    }

    internal static unsafe std.sj* DestroyDoubleIteratorBase(std.sj* c)
    {
        cqn((std._Iterator_base*)c);
        return c;
    }

    internal static unsafe std.sy* DestroyRenderableIteratorBase(std.sy* c)
    {
        cqn((std._Iterator_base*)c);
        return c;
    }
}
