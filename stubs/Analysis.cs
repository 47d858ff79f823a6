// Stand-in for the native GIS kernel: the spatial analysis (topology, overlay, buffer, SQL blocks) and the
// statistical analysis natives of part 008, and the C++ runtime (vectors, strings, maps) its Module1 reads.
// What only keeps the caller's data keeps it in native memory; what the kernel would compute is neutral.
using System;
using System.Runtime.InteropServices;

// ---- native structs of topology, overlay, buffer, SQL and statistics; sizes as the code implies ----
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct OVERLAY_Parameter { }
[StructLayout(LayoutKind.Sequential, Size = 5)]
internal struct tag_OVERLAY_OPTION { }
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct tagBuffer_OPTION { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagMuRingBuffer_OPTION { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct tagTopoOpItem { }
internal struct sfcls_Topo_Att { }
internal struct SpatialAnalysis2 { }
internal struct CGSQLBlock { }
internal struct CGTransformation { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CNativeCallBack { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CiCollection { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CjCollection { }
internal struct NativeObjectIds { }
internal struct CObjectSet { }

internal struct CAttStatistic { }
/// <summary>A statistics table: its sub-tables, and the number of records appended.</summary>
internal unsafe struct CMPStatTable
{
    public int TableCount;
    public int RecordCount;
    public SubTable* Tables;

    /// <summary>A sub-table: its name and fields.</summary>
    internal struct SubTable
    {
        public sbyte* Name;
        public int FieldCount;
        public Field* Fields;
    }

    /// <summary>A field: its name and the values of its rows.</summary>
    internal struct Field
    {
        public sbyte* Name;
        public int RowCount;
        public double* Values;
    }
}
[StructLayout(LayoutKind.Sequential, Size = 520)]
internal struct CLASS_INFO { }
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct CLASSFLD_SUMMARY_INFO { }
internal struct ClassFieldSingleInfo { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct STAT_VAL { }
[StructLayout(LayoutKind.Sequential, Size = 652)]
internal struct GCustomBaseInfo { }
/// <summary>A value of any type: one word pointing at its placeholder (null when empty).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CAnyValue
{
    internal struct placeholder { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct HeContainer { }
internal struct HnContainer { }
internal struct EwContainer { }
internal struct DvContainer { }
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct EnContainer { }

// A vector: word +4 the first element, +8 one past the last, +12 one past the capacity.
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct DoubleVector { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct FieldVector { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct FieldVectorB { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ExVector { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ElementVector { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct RegressionVector { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ClusterVector { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CorrelationVector { }
// An iterator: word +0 its container, +4 the element.
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct DoubleSpan { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct DoubleSpanHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct DuIterator { }
// A map: word +4 its head node, +8 the count.
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct MapContainer
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct const_iterator { }
}
// Allocators: no state.
internal struct NativeValueGp { }
internal struct NativeValueGr { }
internal struct NativeValueHa { }
internal struct NativeValueHc { }
internal struct NativeValueHf { }
internal struct NativeValueHh { }
internal struct NativeValueHj { }
internal struct NativeValueHt { }

/// <summary>A string: the text in the 16 bytes at +4 while its capacity (+24) is below 16, else at the address there; +20 its length.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct ElementItem { }
/// <summary>A field of a statistics table: its name, then its values (a DoubleVector at +28).</summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal struct MPStatField { }
/// <summary>A statistics sub-table: its name, then its fields (a FieldVector at +28).</summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal struct MPStatSubTable { }
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct FpBase { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct OMPStatCorrelation { }
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct OMPStatMarkovStateMatrix { }
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct OMPStatTreadSurface { }
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct OMPStatRegressionItem { }
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct OMPStatClusterItem { }
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct OMPStatPartialCorrelationItem { }

/// <summary>The kind of statistics result the kernel saves as classes.</summary>
internal enum MPStatType
{
    Stat_Cluster,
    Stat_Regress,
    Stat_TimeSequence,
    Stat_Markov,
    Stat_TrendSurface,
    Stat_Correlation,
    Stat_PCA,
    Stat_Other
}

namespace std
{
    /// <summary>A map of parameters (a MapContainer).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct DpContainer { }
}

// ---- C runtime calls of the analysis part that stubs/CRuntime.cs does not hold ----
internal unsafe partial class Module1
{
    /// <summary>A zeroed buffer of len bytes for a string, freed with free.</summary>
    internal static sbyte* AllocUnmanagedString(uint len) => (sbyte*)@new(len);
}

// ---- the analysis kernel's own objects: their insides are the kernel's, so the stand-in keeps nothing ----
internal unsafe partial class Module1
{
    /// <summary>The callback the kernel calls before it builds a topology (a 32-bit function pointer).</summary>
    internal static int g_PreCallBack;

    internal static void DestroyCiCollection(CiCollection* p) { }
    internal static void DestroyTopoAttribute(sfcls_Topo_Att* p) { }
    internal static void DestroyTransformation(CGTransformation* p) { }
    internal static void DestroyClassFieldSingleInfo(ClassFieldSingleInfo* p) { }
    internal static void TidyDvContainer(DvContainer* p) { }
    internal static DvContainer* AssignDvContainer(DvContainer* p, DvContainer* s) => p;
    /// <summary>Moves the read position of a kernel buffer; the stand-in holds no buffer.</summary>
    internal static int SeekNativeBuffer(int buffer, int offset, uint origin) => 0;
    /// <summary>Reads a record from a kernel buffer; the stand-in holds none, so there is nothing to read.</summary>
    internal static void* ReadNativeBuffer(int buffer, uint size) => null;
    /// <summary>Copying a value clones its kernel placeholder, which the stand-in cannot: the copy is empty.</summary>
    internal static void CopyAnyValuePlaceholder(CAnyValue.placeholder** p, CAnyValue.placeholder** rhs)
    {
        *(int*)p = 0;
    }
    internal static void DestroyAnyValue(CAnyValue* p) { }
}

// ---- the analysis kernel: topology, SQL blocks, attribute statistics, saving results as classes ----
internal unsafe partial class Module1
{
    internal static bool BuildTopo(sfcls_Topo_Att* arg0) => default;
    internal static int CleanUpClsCoordinate(CSFeatureCls* arg0, CSFeatureCls* arg1, double radiu) => default;
    internal static int czg(CAttStatistic* native) => default;
    internal static int czh(CAttStatistic* native) => default;
    internal static int czi(CAttStatistic* native) => default;
    internal static int czj(CAttStatistic* native, int index) => default;
    internal static int czu(CAttStatistic* native) => default;
    internal static int czv(CAttStatistic* native, int index) => default;
    internal static void dad(CAttStatistic* native, int index, int value) { }
    internal static void dag(CAttStatistic* arg0, CAttributeSpace* statSet) { }
    internal static int ExecuteSqlDirect(CGSQLBlock* native, sbyte* pSqlClsu, int sqlLen) => default;
    internal static int ExecuteStatement(CGSQLBlock* native, int index) => default;
    internal static CSFeatureCls* GetArcClass(sfcls_Topo_Att* arg0) => default;
    internal static long GetArcEndNode(sfcls_Topo_Att* arg0, long arcid) => default;
    internal static bool GetArcFields(sfcls_Topo_Att* arg0, CATT_STRU* arg1) => default;
    internal static bool GetArcLine(sfcls_Topo_Att* arg0, long arcid, CAnyLine* arg2) => default;
    internal static bool GetArcRecord(sfcls_Topo_Att* arg0, long arcid, CRecord* arg2) => default;
    internal static long GetArcStartNode(sfcls_Topo_Att* arg0, long arcid) => default;
    internal static int GetErrorString(CGSQLBlock* native, sbyte* pErr) => default;
    internal static int GetLastError2(CGSQLBlock* native) => default;
    internal static CSFeatureCls* GetNodeClass(sfcls_Topo_Att* arg0) => default;
    internal static bool GetNodeDot(sfcls_Topo_Att* arg0, long nodid, D_DOT* arg2) => default;
    internal static bool GetNodeFields(sfcls_Topo_Att* arg0, CATT_STRU* arg1) => default;
    internal static bool GetNodeRecord(sfcls_Topo_Att* arg0, long nodid, CRecord* arg2) => default;
    internal static void GetRegionArcIds(sfcls_Topo_Att* arg0, long regid, NativeObjectIds* arg2) { }
    internal static int JointLin_WithEdge(CSFeatureCls* arg0, CSFeatureCls* arg1, sbyte* pFldName, double radiu, int arg4) => default;
    internal static bool LinkArcsToAttributes(sfcls_Topo_Att* arg0, CSFeatureCls* arg1) => default;
    internal static int LinkArcToRegion(sfcls_Topo_Att* arg0, CSFeatureCls* arg1) => default;
    internal static int LinkGroupLine(CSFeatureCls* arg0, NativeObjectIds* arg1, CSFeatureCls* pDsfcls, double radiu, int bUnion) => default;
    internal static int LinkLines_Att(CSFeatureCls* arg0, sbyte* pFldName, NativeObjectIds* pLinkIDs, CSFeatureCls* arg3, double radiu, int arg5, int bUnion, int arg7) => default;
    internal static long MakeRegionAuto(sfcls_Topo_Att* arg0, CSFeatureCls* arg1, D_DOT* arg2, PATTERN_INFOstruct* arg3) => default;
    internal static int mpStat_SaveAsCls(MPStatType cType, CMPStatTable* arg1, std.DpContainer* outparam, CSFeatureCls* arg3, CSFeatureCls* arg4, CSFeatureCls* arg5, CAnnotationCls* arg6) => default;
    internal static int PrepareStatement(CGSQLBlock* native, sbyte* pSqlClsu, int sqlLen) => default;
    internal static long QueryArcByDot(sfcls_Topo_Att* arg0, D_DOT* arg1) => default;
    internal static long QueryNodeByDot(sfcls_Topo_Att* arg0, D_DOT* arg1) => default;
    internal static int QuickLinkLines_Att(CSFeatureCls* arg0, sbyte* pFldName, NativeObjectIds* pLinkIDs, CSFeatureCls* arg3, double radiu, int arg5, int bUnion, int arg7) => default;
    internal static int RebuildRegions(sfcls_Topo_Att* arg0, NativeObjectIds* pInFids, NativeObjectIds* pOutFids) => default;
    internal static int ReleaseEnvironment(CGSQLBlock* native) => default;
    internal static bool RemoveArc(sfcls_Topo_Att* arg0, long arcid) => default;
    internal static bool RemoveNode(sfcls_Topo_Att* arg0, long nodid) => default;
    internal static int RemoveRegion(sfcls_Topo_Att* arg0, long regid) => default;
    internal static bool ResetTopo(sfcls_Topo_Att* arg0) => default;
    internal static bool SetArcFields(sfcls_Topo_Att* arg0, CATT_STRU* arg1) => default;
    internal static bool SetArcRecord(sfcls_Topo_Att* arg0, long arcid, CRecord* arg2) => default;
    internal static bool SetNodeFields(sfcls_Topo_Att* arg0, CATT_STRU* arg1) => default;
    internal static bool SetNodeRecord(sfcls_Topo_Att* arg0, long nodid, CRecord* arg2) => default;
    internal static void SetTolerance(sfcls_Topo_Att* arg0, double dol) { }
}

// ---- the statistics table keeps what it is given: its sub-tables, their fields and cells, and a count of
// ---- the records appended ----
internal unsafe partial class Module1
{
    private static void* GrowBlock(void* old, int oldBytes, int newBytes)
    {
        void* block = @new((uint)newBytes);
        if (old != null)
        {
            memcpy(block, old, (uint)oldBytes);
            free(old);
        }
        return block;
    }

    private static sbyte* CopyText(sbyte* text)
    {
        if (text == null)
        {
            return null;
        }
        return strcpy((sbyte*)malloc(strlen(text) + 1), text);
    }

    /// <summary>Appends a sub-table with the name (which may be null); returns the number of sub-tables.</summary>
    internal static int statTable_AppendSubTable(CMPStatTable* native, sbyte* str)
    {
        int n = native->TableCount;
        native->Tables = (CMPStatTable.SubTable*)GrowBlock(native->Tables, n * sizeof(CMPStatTable.SubTable), (n + 1) * sizeof(CMPStatTable.SubTable));
        native->Tables[n].Name = CopyText(str);
        native->TableCount = n + 1;
        return native->TableCount;
    }

    /// <summary>Appends a field to a sub-table; returns its index there, or -1 when there is no such sub-table.</summary>
    internal static int statTable_AppendFieldToSubTalbe(CMPStatTable* native, uint subTable, sbyte* str)
    {
        if (subTable >= (uint)native->TableCount)
        {
            return -1;
        }
        CMPStatTable.SubTable* table = native->Tables + subTable;
        int n = table->FieldCount;
        table->Fields = (CMPStatTable.Field*)GrowBlock(table->Fields, n * sizeof(CMPStatTable.Field), (n + 1) * sizeof(CMPStatTable.Field));
        table->Fields[n].Name = CopyText(str);
        table->FieldCount = n + 1;
        return n;
    }

    /// <summary>Keeps val in the row of a field of a sub-table; a missing sub-table or field keeps nothing.</summary>
    internal static void statTable_SetCellValue(CMPStatTable* native, uint subTable, uint fld, uint row, double val)
    {
        if (subTable >= (uint)native->TableCount || fld >= (uint)native->Tables[subTable].FieldCount)
        {
            return;
        }
        CMPStatTable.Field* field = native->Tables[subTable].Fields + fld;
        if (row >= (uint)field->RowCount)
        {
            field->Values = (double*)GrowBlock(field->Values, field->RowCount * sizeof(double), ((int)row + 1) * sizeof(double));
            field->RowCount = (int)row + 1;
        }
        field->Values[row] = val;
    }

    /// <summary>Counts the record as one more row of the table.</summary>
    internal static void statTable_AppendRecordToTable(CMPStatTable* native, CRecord* rcd)
    {
        native->RecordCount++;
    }

    internal static int statTable_GetTableCount(CMPStatTable* native) => native->TableCount;

    internal static int statTable_GetRecordCount(CMPStatTable* native) => native->RecordCount;

    /// <summary>Frees every sub-table, field and cell, and leaves the table empty.</summary>
    internal static void statTable_ClearWithName(CMPStatTable* native)
    {
        for (int i = 0; i < native->TableCount; i++)
        {
            CMPStatTable.SubTable* table = native->Tables + i;
            for (int j = 0; j < table->FieldCount; j++)
            {
                free(table->Fields[j].Name);
                free(table->Fields[j].Values);
            }
            free(table->Fields);
            free(table->Name);
        }
        free(native->Tables);
        native->Tables = null;
        native->TableCount = 0;
        native->RecordCount = 0;
    }

    internal static void DestroyStatTable(CMPStatTable* p) => statTable_ClearWithName(p);

    /// <summary>Reading the records of a class or record set into the table is the kernel's: none are appended.</summary>
    internal static int statTable_AppendToTable(CMPStatTable* native, CObjectCls* ocls, CATT_STRU* flds) => 0;

    internal static int statTable_AppendToTable(CMPStatTable* native, CObjectSet* oset, CATT_STRU* flds) => 0;
}

// ---- C++ runtime of the analysis kernel: vectors, strings, iterators and maps, in the 32-bit layout the
// ---- project's Module1 reads (a vector: word +4 first element, +8 one past the last, +12 one past the
// ---- capacity; a string: text in the 16 bytes at +4 while its capacity at +24 is below 16, else at the
// ---- address kept there, length at +20; an iterator: word +0 its container, +4 its element).
internal unsafe partial class Module1
{
    private static int Word(void* p, int offset) => *(int*)((byte*)p + offset);

    private static void SetWord(void* p, int offset, int value) => *(int*)((byte*)p + offset) = value;

    private static void* Address(int word) => (void*)(nint)word;

    private static int AddressWord(void* p) => (int)(nint)p;

    /// <summary>The allocator's largest count of elements of the given size.</summary>
    private static uint MaxCount(int size) => uint.MaxValue / (uint)size;

    private static int AllocateElements(uint count, int size)
    {
        if (count > MaxCount(size))
        {
            throw new OutOfMemoryException();
        }
        return AddressWord(malloc(count * (uint)size));
    }

    private static void DeallocateElements(int first)
    {
        if (first != 0)
        {
            free(Address(first));
        }
    }

    private static uint VectorCapacity(void* v, int size) => Word(v, 4) == 0 ? 0u : (uint)((Word(v, 12) - Word(v, 4)) / size);

    /// <summary>Sets v up empty with room for count elements; false, and v all zero, for no room.</summary>
    private static bool ReserveVector(void* v, uint count, int size)
    {
        SetWord(v, 4, 0);
        SetWord(v, 8, 0);
        SetWord(v, 12, 0);
        if (count == 0)
        {
            return false;
        }
        int first = AllocateElements(count, size);
        SetWord(v, 4, first);
        SetWord(v, 8, first);
        SetWord(v, 12, first + (int)count * size);
        return true;
    }

    /// <summary>Destroys the elements of [first, last), each size bytes, with destroy (null: nothing to destroy).</summary>
    private static void DestroyElements(int first, int last, int size, Action<IntPtr> destroy)
    {
        if (destroy == null)
        {
            return;
        }
        for (int a = first; a < last; a += size)
        {
            destroy((IntPtr)Address(a));
        }
    }

    private static void EmptyVector(void* v, int size, Action<IntPtr> destroy)
    {
        DestroyElements(Word(v, 4), Word(v, 8), size, destroy);
        SetWord(v, 8, Word(v, 4));
    }

    private static void ReleaseVector(void* v, int size, Action<IntPtr> destroy)
    {
        if (Word(v, 4) != 0)
        {
            DestroyElements(Word(v, 4), Word(v, 8), size, destroy);
            DeallocateElements(Word(v, 4));
        }
        SetWord(v, 4, 0);
        SetWord(v, 8, 0);
        SetWord(v, 12, 0);
    }

    /// <summary>
    /// Assigns [first, last) over the live elements at dest, with assign (null: a byte copy); returns
    /// the address past the last one written.
    /// </summary>
    private static int CopyElements(int first, int last, int dest, int size, Action<IntPtr, IntPtr> assign)
    {
        if (assign == null)
        {
            uint n = (uint)(last - first);
            if (n != 0)
            {
                Buffer.MemoryCopy(Address(first), Address(dest), n, n);
            }
            return dest + (int)n;
        }
        for (int a = first; a < last; a += size, dest += size)
        {
            assign((IntPtr)Address(dest), (IntPtr)Address(a));
        }
        return dest;
    }

    /// <summary>Constructs copies of [first, last) in raw memory at dest; returns the address past them.</summary>
    private static int ConstructElements(int first, int last, int dest, int size, Action<IntPtr, IntPtr> assign)
    {
        if (assign != null)
        {
            for (int a = dest; a < dest + (last - first); a += size)
            {
                memset(Address(a), 0, (uint)size);
            }
        }
        return CopyElements(first, last, dest, size, assign);
    }

    // ---- strings (28 bytes) ----

    private static sbyte* StringText(ElementItem* s) => Word(s, 24) < 16 ? (sbyte*)s + 4 : (sbyte*)Address(Word(s, 4));

    /// <summary>The text of a string.</summary>
    internal static sbyte* dal(ElementItem* s) => StringText(s);

    /// <summary>Frees the text of a string kept outside it and leaves the string empty.</summary>
    internal static void DestroyElementItem(ElementItem* s)
    {
        if (Word(s, 24) >= 16)
        {
            DeallocateElements(Word(s, 4));
        }
        SetWord(s, 24, 15);
        SetWord(s, 20, 0);
        *((sbyte*)s + 4) = 0;
    }

    private static void AssignString(ElementItem* d, ElementItem* s)
    {
        if (d == s)
        {
            return;
        }
        int len = Word(s, 20);
        sbyte* text = (sbyte*)malloc((uint)len + 1);
        memcpy(text, StringText(s), (uint)len);
        text[len] = 0;
        DestroyElementItem(d);
        if (len < 16)
        {
            memcpy((sbyte*)d + 4, text, (uint)len + 1);
            free(text);
        }
        else
        {
            SetWord(d, 4, AddressWord(text));
            SetWord(d, 24, len);
        }
        SetWord(d, 20, len);
    }

    private static readonly Action<IntPtr> DestroyString = s => DestroyElementItem((ElementItem*)s);

    private static readonly Action<IntPtr, IntPtr> CopyString = (d, s) => AssignString((ElementItem*)d, (ElementItem*)s);

    // ---- vectors of doubles (8 bytes) ----

    internal static int AllocateDoubleBuffer(NativeValueGp* al, uint count) => AllocateElements(count, 8);

    internal static uint GetExpressionCapacity(DoubleVector* p) => MaxCount(8);

    internal static void ThrowDoubleVectorTooLong()
    {
        throw new InvalidOperationException("vector<double> too long");
    }

    internal static void DestroyDoubleRange(double* first, double* last, NativeValueGp* al)
    {
    }

    internal static void EmptyDoubleVector(DoubleVector* p) => EmptyVector(p, 8, null);

    internal static double* CopyDoubleRange(int first, int last, int dest) => (double*)Address(CopyElements(first, last, dest, 8, null));

    internal static double* CopyDoubleRange(int first, double* last, int dest) => CopyDoubleRange(first, AddressWord(last), dest);

    internal static int UninitializedCopyDoubles(DoubleVector* p, int first, int last, int dest) => ConstructElements(first, last, dest, 8, null);

    internal static int UninitializedCopyDoubles(DoubleVector* p, double* first, int last, int dest) => UninitializedCopyDoubles(p, AddressWord(first), last, dest);

    // ---- vectors of uints (4 bytes) ----

    internal static uint GetFieldVectorSize(FieldVectorB* p) => VectorCapacity(p, 4);

    internal static bool ReserveFieldVector(FieldVectorB* p, uint capacity) => ReserveVector(p, capacity, 4);

    internal static void ReleaseFieldVector(FieldVectorB* p) => ReleaseVector(p, 4, null);

    internal static void EmptyUintVector(FieldVectorB* p) => EmptyVector(p, 4, null);

    internal static uint* CopyUintRange(int first, int last, int dest) => (uint*)Address(CopyElements(first, last, dest, 4, null));

    internal static uint* CopyUintRange(int first, uint* last, int dest) => CopyUintRange(first, AddressWord(last), dest);

    internal static int UninitializedCopyUints(FieldVectorB* p, int first, int last, int dest) => ConstructElements(first, last, dest, 4, null);

    internal static int UninitializedCopyUints(FieldVectorB* p, uint* first, int last, int dest) => UninitializedCopyUints(p, AddressWord(first), last, dest);

    internal static void DestroyUintRange(FieldVectorB* p, int first, int last)
    {
    }

    internal static void DestroyUintRange(FieldVectorB* p, uint* first, int last)
    {
    }

    internal static void DeallocateUints(NativeValueHa* al, int first, uint count) => DeallocateElements(first);

    // ---- vectors of statistics fields (44 bytes: a name string, then a vector of doubles at +28) ----

    private static readonly Action<IntPtr> DestroyField = f =>
    {
        ReleaseDoubleVectorStorage((DoubleVector*)((byte*)f + 28));
        DestroyElementItem((ElementItem*)f);
    };

    internal static int AllocateMpStatFields(NativeValueGr* al, uint count) => AllocateElements(count, 44);

    internal static uint GetItemAllocatorCount(FieldVector* p) => MaxCount(44);

    internal static void ThrowFieldVectorTooLong()
    {
        throw new InvalidOperationException("vector<MPStatField> too long");
    }

    internal static void ReleaseItemBuffer(FieldVector* p) => ReleaseVector(p, 44, DestroyField);

    // ---- vectors of vectors of doubles (16 bytes each) ----

    private static readonly Action<IntPtr> DestroyDoubles = v => ReleaseDoubleVectorStorage((DoubleVector*)v);

    private static readonly Action<IntPtr, IntPtr> CopyDoubles = (d, s) => AssignDoubleVector((DoubleVector*)d, (DoubleVector*)s);

    internal static uint GetExpressionVectorCount(ExVector* p) => Word(p, 4) == 0 ? 0u : (uint)((Word(p, 8) - Word(p, 4)) >> 4);

    internal static uint GetExpressionVectorCapacity(ExVector* p) => VectorCapacity(p, 16);

    internal static DoubleVector* GetExpressionAt(ExVector* p, uint pos)
    {
        if (pos >= GetExpressionVectorCount(p))
        {
            _invalid_parameter_noinfo();
        }
        return (DoubleVector*)Address(Word(p, 4) + (int)(pos * 16U));
    }

    internal static bool ReserveExpressionVector(ExVector* p, uint capacity) => ReserveVector(p, capacity, 16);

    internal static void ReleaseExpressionVector(ExVector* p) => ReleaseVector(p, 16, DestroyDoubles);

    internal static void EmptyExVector(ExVector* p) => EmptyVector(p, 16, DestroyDoubles);

    internal static DoubleVector* CopyExRange(int first, int last, int dest) => (DoubleVector*)Address(CopyElements(first, last, dest, 16, CopyDoubles));

    internal static DoubleVector* CopyExRange(int first, DoubleVector* last, int dest) => CopyExRange(first, AddressWord(last), dest);

    internal static int UninitializedCopyEx(ExVector* p, int first, int last, int dest) => ConstructElements(first, last, dest, 16, CopyDoubles);

    internal static int UninitializedCopyEx(ExVector* p, DoubleVector* first, int last, int dest) => UninitializedCopyEx(p, AddressWord(first), last, dest);

    internal static void DestroyExRange(ExVector* p, int first, int last) => DestroyElements(first, last, 16, DestroyDoubles);

    internal static void DestroyExRange(ExVector* p, DoubleVector* first, int last) => DestroyExRange(p, AddressWord(first), last);

    internal static void DeallocateEx(NativeValueHt* al, int first, uint count) => DeallocateElements(first);

    // ---- vectors of strings (28 bytes each) ----

    internal static uint GetRecordVectorSize(ElementVector* p) => VectorCapacity(p, 28);

    internal static bool ReserveRecordVector(ElementVector* p, uint capacity) => ReserveVector(p, capacity, 28);

    internal static void ReleaseRecordVector(ElementVector* p) => ReleaseVector(p, 28, DestroyString);

    internal static void EmptyElementVector(ElementVector* p) => EmptyVector(p, 28, DestroyString);

    internal static ElementItem* CopyElementRange(int first, int last, int dest) => (ElementItem*)Address(CopyElements(first, last, dest, 28, CopyString));

    internal static ElementItem* CopyElementRange(int first, ElementItem* last, int dest) => CopyElementRange(first, AddressWord(last), dest);

    internal static int UninitializedCopyElements(ElementVector* p, int first, int last, int dest) => ConstructElements(first, last, dest, 28, CopyString);

    internal static int UninitializedCopyElements(ElementVector* p, ElementItem* first, int last, int dest) => UninitializedCopyElements(p, AddressWord(first), last, dest);

    internal static void DestroyElementRange(ElementVector* p, int first, int last) => DestroyElements(first, last, 28, DestroyString);

    internal static void DestroyElementRange(ElementVector* p, ElementItem* first, int last) => DestroyElementRange(p, AddressWord(first), last);

    internal static void DeallocateElements(NativeValueHc* al, int first, uint count) => DeallocateElements(first);

    // ---- vectors of regression (56 bytes), cluster (48) and partial correlation (88) results: what
    // ---- they hold beyond their size is the kernel's, so they are copied as bytes ----

    internal static uint GetRegressionVectorSize(RegressionVector* p) => VectorCapacity(p, 56);

    internal static bool ReserveRegressionVector(RegressionVector* p, uint capacity) => ReserveVector(p, capacity, 56);

    internal static void ReleaseRegressionVector(RegressionVector* p) => ReleaseVector(p, 56, null);

    internal static void EmptyRegressionVector(RegressionVector* p) => EmptyVector(p, 56, null);

    internal static OMPStatRegressionItem* CopyRegressionRange(int first, int last, int dest) => (OMPStatRegressionItem*)Address(CopyElements(first, last, dest, 56, null));

    internal static OMPStatRegressionItem* CopyRegressionRange(int first, OMPStatRegressionItem* last, int dest) => CopyRegressionRange(first, AddressWord(last), dest);

    internal static int UninitializedCopyRegression(RegressionVector* p, int first, int last, int dest) => ConstructElements(first, last, dest, 56, null);

    internal static int UninitializedCopyRegression(RegressionVector* p, OMPStatRegressionItem* first, int last, int dest) => UninitializedCopyRegression(p, AddressWord(first), last, dest);

    internal static void DestroyRegressionRange(RegressionVector* p, int first, int last)
    {
    }

    internal static void DestroyRegressionRange(RegressionVector* p, OMPStatRegressionItem* first, int last)
    {
    }

    internal static void DeallocateRegression(NativeValueHf* al, int first, uint count) => DeallocateElements(first);

    internal static uint GetClusterVectorSize(ClusterVector* p) => VectorCapacity(p, 48);

    internal static bool ReserveClusterVector(ClusterVector* p, uint capacity) => ReserveVector(p, capacity, 48);

    internal static void ReleaseClusterVector(ClusterVector* p) => ReleaseVector(p, 48, null);

    internal static void EmptyClusterVector(ClusterVector* p) => EmptyVector(p, 48, null);

    internal static OMPStatClusterItem* CopyClusterRange(int first, int last, int dest) => (OMPStatClusterItem*)Address(CopyElements(first, last, dest, 48, null));

    internal static OMPStatClusterItem* CopyClusterRange(int first, OMPStatClusterItem* last, int dest) => CopyClusterRange(first, AddressWord(last), dest);

    internal static int UninitializedCopyClusters(ClusterVector* p, int first, int last, int dest) => ConstructElements(first, last, dest, 48, null);

    internal static int UninitializedCopyClusters(ClusterVector* p, OMPStatClusterItem* first, int last, int dest) => UninitializedCopyClusters(p, AddressWord(first), last, dest);

    internal static void DestroyClusterRange(ClusterVector* p, int first, int last)
    {
    }

    internal static void DestroyClusterRange(ClusterVector* p, OMPStatClusterItem* first, int last)
    {
    }

    internal static void DeallocateClusters(NativeValueHh* al, int first, uint count) => DeallocateElements(first);

    internal static uint GetCorrelationVectorSize(CorrelationVector* p) => VectorCapacity(p, 88);

    internal static bool ReserveCorrelationVector(CorrelationVector* p, uint capacity) => ReserveVector(p, capacity, 88);

    internal static void ReleaseCorrelationVector(CorrelationVector* p) => ReleaseVector(p, 88, null);

    internal static void EmptyCorrelationVector(CorrelationVector* p) => EmptyVector(p, 88, null);

    internal static OMPStatPartialCorrelationItem* CopyCorrelationRange(int first, int last, int dest) => (OMPStatPartialCorrelationItem*)Address(CopyElements(first, last, dest, 88, null));

    internal static OMPStatPartialCorrelationItem* CopyCorrelationRange(int first, OMPStatPartialCorrelationItem* last, int dest) => CopyCorrelationRange(first, AddressWord(last), dest);

    internal static int UninitializedCopyCorrelations(CorrelationVector* p, int first, int last, int dest) => ConstructElements(first, last, dest, 88, null);

    internal static int UninitializedCopyCorrelations(CorrelationVector* p, OMPStatPartialCorrelationItem* first, int last, int dest) => UninitializedCopyCorrelations(p, AddressWord(first), last, dest);

    internal static void DestroyCorrelationRange(CorrelationVector* p, int first, int last)
    {
    }

    internal static void DestroyCorrelationRange(CorrelationVector* p, OMPStatPartialCorrelationItem* first, int last)
    {
    }

    internal static void DeallocateCorrelations(NativeValueHj* al, int first, uint count) => DeallocateElements(first);

    // ---- iterators ----

    private static void* InitIterator(void* it, int element, std._Container_base* container)
    {
        SetWord(it, 0, AddressWord(container));
        SetWord(it, 4, element);
        return it;
    }

    internal static DoubleSpan* InitDoubleSpan(DoubleSpan* s, double* ptr, std._Container_base* container) => (DoubleSpan*)InitIterator(s, AddressWord(ptr), container);

    internal static DoubleSpanHolder* InitDoubleSpanHolder(DoubleSpanHolder* s, int ptr, std._Container_base* container) => (DoubleSpanHolder*)InitIterator(s, ptr, container);

    internal static DuIterator* InitFieldSpan(DuIterator* s, MPStatField* ptr, std._Container_base* container) => (DuIterator*)InitIterator(s, AddressWord(ptr), container);

    /// <summary>Both iterators must belong to the same container; then they are equal when they point at the same element.</summary>
    internal static bool CompareSpanEquality(DoubleSpan* p, DoubleSpan* right)
    {
        if (Word(p, 0) == 0 || Word(p, 0) != Word(right, 0))
        {
            _invalid_parameter_noinfo();
        }
        return Word(p, 4) == Word(right, 4);
    }

    // ---- maps (word +4 the head node, +8 the count; a node: +0 left, +4 parent, +8 right; the head is
    // ---- the end of every branch, and its parent is the root) ----

    internal static MapContainer.const_iterator* InitConstMapIterator(MapContainer.const_iterator* p)
    {
        SetWord(p, 0, 0);
        SetWord(p, 4, 0);
        return p;
    }

    internal static MapContainer.iterator* NormalizeIterator(MapContainer.iterator* p, int node, MapContainer* container) => (MapContainer.iterator*)InitIterator(p, node, (std._Container_base*)container);

    private static void EraseMapNodes(int node, int head)
    {
        while (node != 0 && node != head)
        {
            EraseMapNodes(Word(Address(node), 8), head);
            int next = Word(Address(node), 0);
            free(Address(node));
            node = next;
        }
    }

    /// <summary>Frees every node and the head, and leaves the map without storage.</summary>
    internal static void TidyMapContainer(MapContainer* p)
    {
        int head = Word(p, 4);
        if (head != 0)
        {
            EraseMapNodes(Word(Address(head), 4), head);
            free(Address(head));
        }
        SetWord(p, 4, 0);
        SetWord(p, 8, 0);
    }

    /// <summary>A statistics sub-table goes with its fields and its name.</summary>
    internal static void DestroySubTable(MPStatSubTable* p)
    {
        ClearFieldVector((FieldVector*)((byte*)p + 28));
        DestroyElementItem((ElementItem*)p);
    }
}
