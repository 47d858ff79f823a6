// Stand-in for the native GIS kernel: the attribute structures (field heads, field tables, records, numerics,
// subtypes) and the spatial-reference natives. What only keeps and hands back the caller's data does that in
// native memory; what the kernel would compute (projections, unit tables, the ellipsoid library) is neutral.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Att;

/// <summary>Native codes of the plane transformation steps, in the order the caller gives them.</summary>
internal enum eTransType
{
    EFIRST_NOTRAN = 0,
    EFIRST_MOVE = 1,
    EFIRST_ANGLE = 2,
    EFIRST_MULT = 3,
}

/// <summary>Field table: the code reads the field count at offset 8 and the field array at offset 16.</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal unsafe struct CATT_STRU
{
    [FieldOffset(8)] public short fldNum;
    [FieldOffset(16)] public CFIELD_HEAD* fldEntry;
}

/// <summary>A record: its own copy of the field table and one kept value per field (null: the field is NULL).</summary>
internal unsafe struct CRecord
{
    public CATT_STRU* fields;
    public sbyte** values;
}

internal unsafe struct CNumeric
{
    public sbyte* strVal;
    public sbyte* bcdVal;
}

internal unsafe struct CSubTypes
{
    public int count;
    public int* codes;
    public sbyte** names;
}

internal unsafe struct CTRAN_PAR
{
    public double Dx;
    public double Dy;
    public double Angle;
    public double Rx;
    public double Ry;
    public short firstNum;
    public fixed sbyte first[4];
}

/// <summary>Six doubles x, y, z, xp, yp, zp, written through a double pointer.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct CPNT3STRUCT { }

[StructLayout(LayoutKind.Explicit, Size = 72)]
internal unsafe struct GElpParam
{
    [FieldOffset(0)] public fixed sbyte sEllpName[40];
    [FieldOffset(40)] public double dA;
    [FieldOffset(48)] public double dB;
    [FieldOffset(56)] public double dAf;
    [FieldOffset(64)] public double dR;
}

/// <summary>Layout as 006's gm_GetElpTransParam writes it: the name in the first 128 bytes.</summary>
[StructLayout(LayoutKind.Explicit, Size = 624)]
internal unsafe struct GElpTransParam
{
    [FieldOffset(128)] public short InCord;
    [FieldOffset(130)] public short InUnit;
    [FieldOffset(132)] public short OutCord;
    [FieldOffset(134)] public short OutUnit;
    [FieldOffset(136)] public short Type;
    [FieldOffset(138)] public short Lenunit;
    [FieldOffset(140)] public short Angunit;
    [FieldOffset(144)] public double Dx;
    [FieldOffset(152)] public double Dy;
    [FieldOffset(160)] public double Dz;
    [FieldOffset(168)] public double Wx;
    [FieldOffset(176)] public double Wy;
    [FieldOffset(184)] public double Wz;
    [FieldOffset(192)] public double M;
    [FieldOffset(200)] public double S2;
    [FieldOffset(208)] public double A2;
    [FieldOffset(216)] public double F2;
    [FieldOffset(224)] public double Res1;
    [FieldOffset(224)] public double dRes1;
    [FieldOffset(232)] public double Res2;
    [FieldOffset(232)] public double dRes2;
    [FieldOffset(240)] public fixed sbyte EquationX[128];
    [FieldOffset(368)] public fixed sbyte EquationY[128];
    [FieldOffset(496)] public fixed sbyte EquationZ[128];
}

/// <summary>The spatial reference record: SRefData saves and loads it as 928 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 928)]
internal unsafe struct MAP_SRSstruct
{
    public int sz_Stru_SRSType_uID;
    public fixed sbyte sz_Stru_SRSType_szName[96];
    public fixed sbyte sz_Stru_SRSType_szAlias[64];
    public fixed sbyte sz_Stru_SRSType_szAbbreviation[32];
    public fixed sbyte sz_Stru_SRSType_szRemark[64];
    public fixed sbyte sz_Stru_SRSType_szGeoName[64];
    public fixed sbyte sz_Stru_SRSType_szPMName[32];
    public fixed sbyte sz_Stru_SRSType_szRes1[32];
    public fixed sbyte sz_Stru_SRSType_szPCSName[64];
    public fixed sbyte sz_Stru_SRSType_szProjName[64];
    public fixed sbyte szAxisName0[8];
    public fixed sbyte szAxisName1[8];
    public fixed sbyte szAxisName2[8];
    public fixed sbyte szAxisName3[8];
    public fixed sbyte szLevelName[32];
    public int eType;
    public int eLevelType;
    public int eVerticalDatumType;
    public short eProType;
    public short iZone;
    public sbyte eType1;
    public sbyte iDimension;
    public sbyte eZoneType;
    public sbyte iAngUnit;
    public sbyte iAxisUnit0;
    public sbyte iAxisUnit1;
    public sbyte iAxisUnit2;
    public sbyte iAxisUnit3;
    public sbyte iUnit;
    public sbyte iUnitVTC;
    public double A;
    public double B;
    public double F;
    public double dAngUnitFactor;
    public double dAxisMax0;
    public double dAxisMax1;
    public double dAxisMax2;
    public double dAxisMax3;
    public double dAxisMin0;
    public double dAxisMin1;
    public double dAxisMin2;
    public double dAxisMin3;
    public double dFalseEast;
    public double dFalseNorth;
    public double dLat;
    public double dLat1;
    public double dLat2;
    public double dLevelOffset;
    public double dLocH;
    public double dLocN;
    public double dLon;
    public double dLon1;
    public double dLon2;
    public double dPMOffset;
    public double dPrecision0;
    public double dPrecision1;
    public double dPrecision2;
    public double dPrecision3;
    public double dRate;
    public double dRateVTC;
    public double dUnitFactor;
    public double x;
    public double y;
}

/// <summary>
/// Helpers of the attribute stand-in. A field head is 52 bytes (the code steps through field arrays by 52): name at
/// 4 (20 bytes), type at 24, offset at 28, length at 32, ... as Field.cs reads them; at 48 it keeps the number of
/// its extended field here, since a 64-bit pointer does not fit. An extended field head keeps, after what
/// ExtField.cs reads (up to 140), its type, its count of shape entries and its values.
/// </summary>
internal static unsafe class AttStandIn
{
    internal const int FLD_SIZE = 52, FLD_NAME = 4, FLD_NAMELEN = 20, FLD_OFFSET = 28, FLD_LEN = 32, FLD_EXT = 48;
    internal const int EXT_TYPE = 140, EXT_SHPNUM = 142, EXT_DEF = 144, EXT_MAX = 152, EXT_MIN = 160, EXT_SHP = 168, EXT_SIZE = 176;

    private static readonly Dictionary<int, IntPtr> s_ext = new Dictionary<int, IntPtr>();
    private static int s_lastExt;

    internal static sbyte* Dup(sbyte* s)
    {
        if (s == null)
            return null;
        uint n = Module1.strlen(s) + 1;
        sbyte* d = (sbyte*)Module1.malloc(n);
        Module1.memcpy(d, s, n);
        return d;
    }

    internal static bool StrEq(sbyte* a, sbyte* b)
    {
        if (a == null || b == null)
            return a == b;
        int i = 0;
        for (; a[i] != 0 && a[i] == b[i]; i++) { }
        return a[i] == b[i];
    }

    internal static sbyte** Slot(void* p, int offset) => (sbyte**)((byte*)p + offset);

    // ---- extended field heads ----

    internal static CExtFIELD_HEAD* NewExt(short type, short shapeNum)
    {
        var e = (CExtFIELD_HEAD*)Module1.@new(EXT_SIZE);
        *(short*)((byte*)e + EXT_TYPE) = type;
        if (shapeNum < 0)
            shapeNum = 0;
        *(short*)((byte*)e + EXT_SHPNUM) = shapeNum;
        if (shapeNum > 0)
            *Slot(e, EXT_SHP) = (sbyte*)Module1.@new((uint)(2 * shapeNum * sizeof(sbyte*)));
        return e;
    }

    internal static short ShapeNum(CExtFIELD_HEAD* e) => *(short*)((byte*)e + EXT_SHPNUM);

    internal static sbyte** Shapes(CExtFIELD_HEAD* e) => *(sbyte***)((byte*)e + EXT_SHP);

    /// <summary>Frees what the extended head keeps, leaving it without values.</summary>
    internal static void ClearExt(CExtFIELD_HEAD* e)
    {
        for (int off = EXT_DEF; off <= EXT_MIN; off += 8)
        {
            Module1.free(*Slot(e, off));
            *Slot(e, off) = null;
        }
        sbyte** shp = Shapes(e);
        if (shp != null)
        {
            for (int i = 0; i < 2 * ShapeNum(e); i++)
                Module1.free(shp[i]);
            Module1.free(shp);
        }
        *Slot(e, EXT_SHP) = null;
        *(short*)((byte*)e + EXT_SHPNUM) = 0;
    }

    internal static void FreeExt(CExtFIELD_HEAD* e)
    {
        if (e == null)
            return;
        ClearExt(e);
        Module1.free(e);
    }

    internal static void CopyExt(CExtFIELD_HEAD* dst, CExtFIELD_HEAD* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearExt(dst);
        Module1.memcpy(dst, src, EXT_DEF);
        for (int off = EXT_DEF; off <= EXT_MIN; off += 8)
            *Slot(dst, off) = Dup(*Slot(src, off));
        short n = ShapeNum(src);
        *(short*)((byte*)dst + EXT_SHPNUM) = n;
        if (n > 0)
        {
            var shp = (sbyte**)Module1.@new((uint)(2 * n * sizeof(sbyte*)));
            sbyte** from = Shapes(src);
            for (int i = 0; i < 2 * n; i++)
                shp[i] = from == null ? null : Dup(from[i]);
            *Slot(dst, EXT_SHP) = (sbyte*)shp;
        }
    }

    internal static CExtFIELD_HEAD* CloneExt(CExtFIELD_HEAD* src)
    {
        if (src == null)
            return null;
        CExtFIELD_HEAD* e = NewExt(0, 0);
        CopyExt(e, src);
        return e;
    }

    internal static bool ExtEquals(CExtFIELD_HEAD* a, CExtFIELD_HEAD* b)
    {
        if (a == null || b == null)
            return a == b;
        for (int i = 0; i < EXT_DEF; i++)
            if (((byte*)a)[i] != ((byte*)b)[i])
                return false;
        for (int off = EXT_DEF; off <= EXT_MIN; off += 8)
            if (!StrEq(*Slot(a, off), *Slot(b, off)))
                return false;
        sbyte** sa = Shapes(a), sb = Shapes(b);
        for (int i = 0; i < 2 * ShapeNum(a); i++)
            if (!StrEq(sa == null ? null : sa[i], sb == null ? null : sb[i]))
                return false;
        return true;
    }

    // ---- field heads ----

    internal static CExtFIELD_HEAD* ExtOf(CFIELD_HEAD* f)
    {
        int id = *(int*)((byte*)f + FLD_EXT);
        if (id == 0)
            return null;
        lock (s_ext)
            return s_ext.TryGetValue(id, out IntPtr p) ? (CExtFIELD_HEAD*)p : null;
    }

    /// <summary>Gives the field head the extended head e (taken over), freeing the one it had.</summary>
    internal static void SetExt(CFIELD_HEAD* f, CExtFIELD_HEAD* e)
    {
        int* id = (int*)((byte*)f + FLD_EXT);
        CExtFIELD_HEAD* old = ExtOf(f);
        lock (s_ext)
        {
            if (*id != 0)
                s_ext.Remove(*id);
            *id = 0;
            if (e != null)
            {
                do { s_lastExt++; } while (s_lastExt == 0 || s_ext.ContainsKey(s_lastExt));
                s_ext[s_lastExt] = (IntPtr)e;
                *id = s_lastExt;
            }
        }
        if (old != null && old != e)
            FreeExt(old);
    }

    /// <summary>Copies a field head with its own copy of the extended head.</summary>
    internal static void CopyHead(CFIELD_HEAD* dst, CFIELD_HEAD* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        SetExt(dst, null);
        Module1.memcpy(dst, src, FLD_EXT);
        SetExt(dst, CloneExt(ExtOf(src)));
    }

    internal static bool HeadEquals(CFIELD_HEAD* a, CFIELD_HEAD* b)
    {
        if (a == null || b == null)
            return a == b;
        for (int i = 0; i < FLD_EXT; i++)
            if (((byte*)a)[i] != ((byte*)b)[i])
                return false;
        return ExtEquals(ExtOf(a), ExtOf(b));
    }

    internal static bool NameIs(CFIELD_HEAD* f, sbyte* name)
    {
        sbyte* n = (sbyte*)((byte*)f + FLD_NAME);
        int i = 0;
        for (; i < FLD_NAMELEN && n[i] != 0; i++)
            if (n[i] != name[i])
                return false;
        return name[i] == 0;
    }

    // ---- field tables ----

    internal static CFIELD_HEAD* Entry(CATT_STRU* att, int i) => (CFIELD_HEAD*)((byte*)att->fldEntry + i * FLD_SIZE);

    internal static void ClearAtt(CATT_STRU* att)
    {
        for (int i = 0; i < att->fldNum; i++)
            SetExt(Entry(att, i), null);
        Module1.free(att->fldEntry);
        att->fldEntry = null;
        att->fldNum = 0;
    }

    internal static void CopyAtt(CATT_STRU* dst, CATT_STRU* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearAtt(dst);
        InsertFields(dst, src->fldNum, src->fldEntry, 0);
    }

    /// <summary>Inserts num field heads from the array flds at pos; returns pos, or -1.</summary>
    internal static int InsertFields(CATT_STRU* att, int num, CFIELD_HEAD* flds, int pos)
    {
        int count = att->fldNum;
        if (num < 0 || (num > 0 && flds == null) || pos < 0 || pos > count || count + num > short.MaxValue)
            return -1;
        if (num == 0)
            return pos;
        var arr = (CFIELD_HEAD*)Module1.@new((uint)((count + num) * FLD_SIZE));
        if (count > 0)
        {
            Module1.memcpy(arr, att->fldEntry, (uint)(pos * FLD_SIZE));
            Module1.memcpy((byte*)arr + (pos + num) * FLD_SIZE, (byte*)att->fldEntry + pos * FLD_SIZE, (uint)((count - pos) * FLD_SIZE));
        }
        for (int i = 0; i < num; i++)
            CopyHead((CFIELD_HEAD*)((byte*)arr + (pos + i) * FLD_SIZE), (CFIELD_HEAD*)((byte*)flds + i * FLD_SIZE));
        Module1.free(att->fldEntry);
        att->fldEntry = arr;
        att->fldNum = (short)(count + num);
        return pos;
    }

    internal static int DeleteFieldAt(CATT_STRU* att, int index)
    {
        int count = att->fldNum;
        if (index < 0 || index >= count)
            return 0;
        SetExt(Entry(att, index), null);
        byte* to = (byte*)Entry(att, index), from = to + FLD_SIZE, end = (byte*)Entry(att, count);
        while (from < end)
            *to++ = *from++;
        att->fldNum = (short)(count - 1);
        if (att->fldNum == 0)
        {
            Module1.free(att->fldEntry);
            att->fldEntry = null;
        }
        return 1;
    }

    internal static short FieldNo(CATT_STRU* att, sbyte* name)
    {
        if (att == null || name == null)
            return -1;
        for (short i = 0; i < att->fldNum; i++)
            if (NameIs(Entry(att, i), name))
                return i;
        return -1;
    }

    // ---- records ----

    internal static int FieldCount(CRecord* r) => r == null || r->fields == null ? 0 : r->fields->fldNum;

    internal static void ClearRecord(CRecord* r)
    {
        int n = FieldCount(r);
        if (r->values != null)
        {
            for (int i = 0; i < n; i++)
                Module1.free(r->values[i]);
            Module1.free(r->values);
        }
        r->values = null;
        if (r->fields != null)
        {
            ClearAtt(r->fields);
            Module1.free(r->fields);
        }
        r->fields = null;
    }

    internal static void SetRecordFields(CRecord* r, CATT_STRU* att)
    {
        ClearRecord(r);
        if (att == null)
            return;
        r->fields = (CATT_STRU*)Module1.@new((uint)sizeof(CATT_STRU));
        CopyAtt(r->fields, att);
        if (r->fields->fldNum > 0)
            r->values = (sbyte**)Module1.@new((uint)(r->fields->fldNum * sizeof(sbyte*)));
    }

    internal static int RecordIndex(CRecord* r, sbyte* name) => r == null || r->fields == null ? -1 : FieldNo(r->fields, name);

    // ---- strings of a numeric value ----

    /// <summary>A decimal number: an optional sign, digits, an optional point and digits; at least one digit.</summary>
    internal static bool IsDecimal(sbyte* s)
    {
        int i = 0, digits = 0;
        if (s[i] == '+' || s[i] == '-')
            i++;
        for (; s[i] >= '0' && s[i] <= '9'; i++) digits++;
        if (s[i] == '.')
            for (i++; s[i] >= '0' && s[i] <= '9'; i++) digits++;
        return digits > 0 && s[i] == 0;
    }

    // ---- packed angles: ddd mm ss.ss as dddmmss.ss ----

    internal static void SplitDMS(double dms, out double sign, out double d, out double m, out double s)
    {
        sign = dms < 0 ? -1 : 1;
        double a = Math.Abs(dms);
        d = Math.Floor(a / 10000);
        m = Math.Floor((a - d * 10000) / 100);
        s = a - d * 10000 - m * 100;
    }

    internal static double PackSeconds(double seconds)
    {
        double sign = seconds < 0 ? -1 : 1;
        double a = Math.Abs(seconds);
        double d = Math.Floor(a / 3600);
        double m = Math.Floor((a - d * 3600) / 60);
        double s = a - d * 3600 - m * 60;
        if (s >= 60 - 1e-9) { s = 0; m++; }
        if (m >= 60) { m -= 60; d++; }
        return sign * (d * 10000 + m * 100 + s);
    }
}

internal unsafe partial class Module1
{
    /// <summary>The C runtime's strncpy takes its count as size_t.</summary>
    internal static sbyte* strncpy(sbyte* dst, sbyte* src, uint count) => strncpy(dst, src, (int)Math.Min(count, (uint)int.MaxValue));

    // ---- field heads ----

    internal static void DeleteField(CFIELD_HEAD* ptr, uint arg1)
    {
        if (ptr == null)
            return;
        AttStandIn.SetExt(ptr, null);
        free(ptr);
    }

    internal static void ayo(CFIELD_HEAD* dst, CFIELD_HEAD* src) => AttStandIn.CopyHead(dst, src);

    internal static void CopyField(CFIELD_HEAD* dst, CFIELD_HEAD* src) => AttStandIn.CopyHead(dst, src);

    internal static int SetField(CFIELD_HEAD* dst, CFIELD_HEAD* src)
    {
        if (dst == null || src == null)
            return 0;
        AttStandIn.CopyHead(dst, src);
        return 1;
    }

    internal static int FieldEquals(CFIELD_HEAD* a, CFIELD_HEAD* b) => a != null && b != null && AttStandIn.HeadEquals(a, b) ? 1 : 0;

    internal static int FieldHasExtField(CFIELD_HEAD* f) => f != null && AttStandIn.ExtOf(f) != null ? 1 : 0;

    internal static CExtFIELD_HEAD* GetFieldExtField(CFIELD_HEAD* f) => f == null ? null : AttStandIn.ExtOf(f);

    /// <summary>The field keeps its own copy of the extended field.</summary>
    internal static void SetFieldExtField(CFIELD_HEAD* f, CExtFIELD_HEAD* e)
    {
        if (f == null || e == null || e == AttStandIn.ExtOf(f))
            return;
        AttStandIn.SetExt(f, AttStandIn.CloneExt(e));
    }

    internal static int DeleteFieldExtField(CFIELD_HEAD* f)
    {
        if (f == null || AttStandIn.ExtOf(f) == null)
            return 0;
        AttStandIn.SetExt(f, null);
        return 1;
    }

    /// <summary>Bytes SaveField writes: the 52-byte head, then the extended field when there is one.</summary>
    internal static int CalculateFieldSize(CFIELD_HEAD* f)
    {
        if (f == null)
            return 0;
        CExtFIELD_HEAD* e = AttStandIn.ExtOf(f);
        if (e == null)
            return AttStandIn.FLD_SIZE;
        int size = AttStandIn.FLD_SIZE + AttStandIn.EXT_DEF;
        for (int off = AttStandIn.EXT_DEF; off <= AttStandIn.EXT_MIN; off += 8)
            size += 4 + StrBytes(*AttStandIn.Slot(e, off));
        sbyte** shp = AttStandIn.Shapes(e);
        for (int i = 0; i < 2 * AttStandIn.ShapeNum(e); i++)
            size += 4 + StrBytes(shp == null ? null : shp[i]);
        return size;
    }

    private static int StrBytes(sbyte* s) => s == null ? 0 : (int)strlen(s);

    internal static void SaveField(CFIELD_HEAD* f, sbyte* buf, uint nLen, int arg3)
    {
        if (f == null || buf == null || nLen < (uint)CalculateFieldSize(f))
            return;
        CExtFIELD_HEAD* e = AttStandIn.ExtOf(f);
        memcpy(buf, f, AttStandIn.FLD_EXT);
        *(int*)(buf + AttStandIn.FLD_EXT) = e != null ? 1 : 0;
        if (e == null)
            return;
        byte* p = (byte*)buf + AttStandIn.FLD_SIZE;
        memcpy(p, e, AttStandIn.EXT_DEF);
        p += AttStandIn.EXT_DEF;
        for (int off = AttStandIn.EXT_DEF; off <= AttStandIn.EXT_MIN; off += 8)
            p = PutStr(p, *AttStandIn.Slot(e, off));
        sbyte** shp = AttStandIn.Shapes(e);
        for (int i = 0; i < 2 * AttStandIn.ShapeNum(e); i++)
            p = PutStr(p, shp == null ? null : shp[i]);
    }

    private static byte* PutStr(byte* p, sbyte* s)
    {
        int n = s == null ? -1 : (int)strlen(s);
        *(int*)p = n;
        p += 4;
        if (n > 0)
            memcpy(p, s, (uint)n);
        return p + Math.Max(n, 0);
    }

    private static bool GetStr(ref byte* p, byte* end, out sbyte* s)
    {
        s = null;
        if (end - p < 4)
            return false;
        int n = *(int*)p;
        p += 4;
        if (n < 0)
            return true;
        if (end - p < n)
            return false;
        s = (sbyte*)malloc((uint)n + 1);
        memcpy(s, p, (uint)n);
        s[n] = 0;
        p += n;
        return true;
    }

    internal static int LoadField(CFIELD_HEAD* f, sbyte* buf, uint iLen, int arg3)
    {
        if (f == null || buf == null || iLen < AttStandIn.FLD_SIZE)
            return 0;
        byte* p = (byte*)buf + AttStandIn.FLD_SIZE, end = (byte*)buf + iLen;
        CExtFIELD_HEAD* e = null;
        if (*(int*)(buf + AttStandIn.FLD_EXT) != 0)
        {
            if (end - p < AttStandIn.EXT_DEF)
                return 0;
            short n = *(short*)(p + AttStandIn.EXT_SHPNUM);
            e = AttStandIn.NewExt(*(short*)(p + AttStandIn.EXT_TYPE), n);
            memcpy(e, p, AttStandIn.EXT_TYPE);
            p += AttStandIn.EXT_DEF;
            bool ok = true;
            for (int off = AttStandIn.EXT_DEF; ok && off <= AttStandIn.EXT_MIN; off += 8)
                ok = GetStr(ref p, end, out *AttStandIn.Slot(e, off));
            sbyte** shp = AttStandIn.Shapes(e);
            for (int i = 0; ok && i < 2 * AttStandIn.ShapeNum(e); i++)
                ok = GetStr(ref p, end, out shp[i]);
            if (!ok)
            {
                AttStandIn.FreeExt(e);
                return 0;
            }
        }
        AttStandIn.SetExt(f, null);
        memcpy(f, buf, AttStandIn.FLD_EXT);
        AttStandIn.SetExt(f, e);
        return 1;
    }

    // ---- extended field heads ----

    internal static CExtFIELD_HEAD* NewExtField(short type, short shapeInfoNum) => AttStandIn.NewExt(type, shapeInfoNum);

    internal static void DeleteExtField(CExtFIELD_HEAD* ptr, uint arg1) => AttStandIn.FreeExt(ptr);

    internal static short GetExtFieldType(CExtFIELD_HEAD* e) => e == null ? (short)-1 : *(short*)((byte*)e + AttStandIn.EXT_TYPE);

    internal static short GetExtFieldShapeInfoNum(CExtFIELD_HEAD* e) => e == null ? (short)0 : AttStandIn.ShapeNum(e);

    private static void SetExtVal(CExtFIELD_HEAD* e, int offset, sbyte* val)
    {
        if (e == null)
            return;
        sbyte** slot = AttStandIn.Slot(e, offset);
        free(*slot);
        *slot = AttStandIn.Dup(val);
    }

    internal static void SetExtFieldDefVal(CExtFIELD_HEAD* e, sbyte* defVal) => SetExtVal(e, AttStandIn.EXT_DEF, defVal);

    internal static void SetExtFieldMaxVal(CExtFIELD_HEAD* e, sbyte* maxVal) => SetExtVal(e, AttStandIn.EXT_MAX, maxVal);

    internal static void SetExtFieldMinVal(CExtFIELD_HEAD* e, sbyte* minVal) => SetExtVal(e, AttStandIn.EXT_MIN, minVal);

    internal static int ExtFieldHasDefVal(CExtFIELD_HEAD* e) => e != null && *AttStandIn.Slot(e, AttStandIn.EXT_DEF) != null ? 1 : 0;

    internal static int ExtFieldHasMaxVal(CExtFIELD_HEAD* e) => e != null && *AttStandIn.Slot(e, AttStandIn.EXT_MAX) != null ? 1 : 0;

    internal static int ExtFieldHasMinVal(CExtFIELD_HEAD* e) => e != null && *AttStandIn.Slot(e, AttStandIn.EXT_MIN) != null ? 1 : 0;

    /// <summary>Keeps the title and value of shape entry seqNo (0 .. ShapeInfoNum-1).</summary>
    internal static short SetExtFieldShapeInfo(CExtFIELD_HEAD* e, short seqNo, sbyte* ttlStr, sbyte* newVal)
    {
        if (e == null || seqNo < 0 || seqNo >= AttStandIn.ShapeNum(e))
            return 0;
        sbyte** shp = AttStandIn.Shapes(e);
        free(shp[2 * seqNo]);
        free(shp[2 * seqNo + 1]);
        shp[2 * seqNo] = AttStandIn.Dup(ttlStr);
        shp[2 * seqNo + 1] = AttStandIn.Dup(newVal);
        return 1;
    }

    internal static void CopyExtField(CExtFIELD_HEAD* dst, CExtFIELD_HEAD* src) => AttStandIn.CopyExt(dst, src);

    // ---- field tables ----

    internal static void DeleteAttStru(CATT_STRU* ptr, uint arg1)
    {
        if (ptr == null)
            return;
        AttStandIn.ClearAtt(ptr);
        free(ptr);
    }

    internal static short _GetFldNo(CATT_STRU* att, sbyte* name) => AttStandIn.FieldNo(att, name);

    internal static int aza(CATT_STRU* a, CATT_STRU* b)
    {
        if (a == null || b == null || a->fldNum != b->fldNum)
            return 0;
        for (int i = 0; i < a->fldNum; i++)
            if (!AttStandIn.HeadEquals(AttStandIn.Entry(a, i), AttStandIn.Entry(b, i)))
                return 0;
        return 1;
    }

    /// <summary>Lays the fields one after another: each offset is the sum of the lengths before it; returns the total.</summary>
    internal static int azb(CATT_STRU* att)
    {
        if (att == null)
            return 0;
        int offset = 0;
        for (int i = 0; i < att->fldNum; i++)
        {
            byte* f = (byte*)AttStandIn.Entry(att, i);
            *(int*)(f + AttStandIn.FLD_OFFSET) = offset;
            offset += *(short*)(f + AttStandIn.FLD_LEN);
        }
        return offset;
    }

    internal static void azc(CATT_STRU* dst, CATT_STRU* src) => AttStandIn.CopyAtt(dst, src);

    internal static int azd(CATT_STRU* att, sbyte* name) => att == null ? 0 : AttStandIn.DeleteFieldAt(att, AttStandIn.FieldNo(att, name));

    internal static int azd(CATT_STRU* att, short index) => att == null ? 0 : AttStandIn.DeleteFieldAt(att, index);

    internal static int aze(CATT_STRU* att, int num, CFIELD_HEAD* flds, short pos) => att == null ? -1 : AttStandIn.InsertFields(att, num, flds, pos);

    internal static int azf(CATT_STRU* att, int num, CFIELD_HEAD* flds) => att == null ? -1 : AttStandIn.InsertFields(att, num, flds, att->fldNum);

    // ---- records ----

    internal static void DeleteRecord(CRecord* ptr, uint arg1)
    {
        if (ptr == null)
            return;
        AttStandIn.ClearRecord(ptr);
        free(ptr);
    }

    internal static void RecordSetFields(CRecord* r, CATT_STRU* att)
    {
        if (r != null && att != r->fields)
            AttStandIn.SetRecordFields(r, att);
    }

    internal static void CopyRecord(CRecord* dst, CRecord* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        AttStandIn.SetRecordFields(dst, src->fields);
        for (int i = 0; i < AttStandIn.FieldCount(src); i++)
            dst->values[i] = AttStandIn.Dup(src->values[i]);
    }

    internal static int RecordIsFldNULL(CRecord* r, short index) => index >= 0 && index < AttStandIn.FieldCount(r) && r->values[index] == null ? 1 : 0;

    internal static int RecordIsFldNULL(CRecord* r, sbyte* name) => RecordIsFldNULL(r, (short)AttStandIn.RecordIndex(r, name));

    internal static void RecordSetFldNULL(CRecord* r, short index)
    {
        if (index < 0 || index >= AttStandIn.FieldCount(r))
            return;
        free(r->values[index]);
        r->values[index] = null;
    }

    internal static void RecordSetFldNULL(CRecord* r, sbyte* name) => RecordSetFldNULL(r, (short)AttStandIn.RecordIndex(r, name));

    internal static int RecordSetAllFldNULL(CRecord* r)
    {
        if (r == null || r->fields == null)
            return 0;
        for (short i = 0; i < AttStandIn.FieldCount(r); i++)
            RecordSetFldNULL(r, i);
        return 1;
    }

    internal static int RecordSetFldFromStr(CRecord* r, short index, sbyte* val)
    {
        if (val == null || index < 0 || index >= AttStandIn.FieldCount(r))
            return 0;
        free(r->values[index]);
        r->values[index] = AttStandIn.Dup(val);
        return 1;
    }

    internal static int RecordSetFldFromStr(CRecord* r, sbyte* name, sbyte* val) => RecordSetFldFromStr(r, (short)AttStandIn.RecordIndex(r, name), val);

    // ---- numerics ----

    internal static void DeleteNumeric(CNumeric* ptr, uint arg1)
    {
        if (ptr == null)
            return;
        free(ptr->strVal);
        free(ptr->bcdVal);
        free(ptr);
    }

    internal static sbyte* NumericGetStringVal(CNumeric* n) => n == null ? null : n->strVal;

    internal static sbyte* NumericGetBCDVal(CNumeric* n) => n == null ? null : n->bcdVal;

    /// <summary>Keeps the value as given; its other form would be the kernel's to compute, so it is dropped.</summary>
    internal static void NumericSetStringVal(CNumeric* n, sbyte* val)
    {
        if (n == null)
            return;
        free(n->strVal);
        free(n->bcdVal);
        n->bcdVal = null;
        n->strVal = AttStandIn.Dup(val);
    }

    internal static void NumericSetBCDVal(CNumeric* n, sbyte* val)
    {
        if (n == null)
            return;
        free(n->strVal);
        free(n->bcdVal);
        n->strVal = null;
        n->bcdVal = AttStandIn.Dup(val);
    }

    internal static int NumericIsStringValid(CNumeric* n, sbyte* val) => n != null && val != null && AttStandIn.IsDecimal(val) ? 1 : 0;

    internal static void CopyNumeric(CNumeric* dst, CNumeric* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        free(dst->strVal);
        free(dst->bcdVal);
        dst->strVal = AttStandIn.Dup(src->strVal);
        dst->bcdVal = AttStandIn.Dup(src->bcdVal);
    }

    // ---- subtypes ----

    internal static int SubTypesClear(CSubTypes* st)
    {
        if (st == null)
            return 0;
        for (int i = 0; i < st->count; i++)
            free(st->names[i]);
        free(st->codes);
        free(st->names);
        st->codes = null;
        st->names = null;
        st->count = 0;
        return 1;
    }

    internal static void DeleteSubTypes(CSubTypes* ptr, uint arg1)
    {
        if (ptr == null)
            return;
        SubTypesClear(ptr);
        free(ptr);
    }

    internal static int SubTypesGetCount(CSubTypes* st) => st == null ? 0 : st->count;

    internal static int SubTypesAddItem(CSubTypes* st, int code, sbyte* name)
    {
        if (st == null)
            return 0;
        int n = st->count;
        var codes = (int*)@new((uint)((n + 1) * sizeof(int)));
        var names = (sbyte**)@new((uint)((n + 1) * sizeof(sbyte*)));
        if (n > 0)
        {
            memcpy(codes, st->codes, (uint)(n * sizeof(int)));
            memcpy(names, st->names, (uint)(n * sizeof(sbyte*)));
        }
        codes[n] = code;
        names[n] = AttStandIn.Dup(name);
        free(st->codes);
        free(st->names);
        st->codes = codes;
        st->names = names;
        st->count = n + 1;
        return 1;
    }

    internal static int SubTypesUpdateItem(CSubTypes* st, int index, int code, sbyte* name)
    {
        if (st == null || index < 0 || index >= st->count)
            return 0;
        st->codes[index] = code;
        free(st->names[index]);
        st->names[index] = AttStandIn.Dup(name);
        return 1;
    }

    internal static int SubTypesDeleteItem(CSubTypes* st, int index)
    {
        if (st == null || index < 0 || index >= st->count)
            return 0;
        free(st->names[index]);
        for (int i = index; i < st->count - 1; i++)
        {
            st->codes[i] = st->codes[i + 1];
            st->names[i] = st->names[i + 1];
        }
        st->count--;
        return 1;
    }

    /// <summary>Hands back the code and name (the subtypes' own string) of item index.</summary>
    internal static int SubTypesGetItem(CSubTypes* st, int index, int* code, sbyte** name)
    {
        if (st == null || index < 0 || index >= st->count)
            return 0;
        *code = st->codes[index];
        *name = st->names[index];
        return 1;
    }

    // ---- plane transformation parameters ----

    internal static void CTransParam_Delete(CTRAN_PAR* ptr, uint arg1) => free(ptr);

    internal static double CTransParam_GetDx(CTRAN_PAR* p) => p->Dx;
    internal static double CTransParam_GetDy(CTRAN_PAR* p) => p->Dy;
    internal static double CTransParam_GetAngle(CTRAN_PAR* p) => p->Angle;
    internal static double CTransParam_GetRx(CTRAN_PAR* p) => p->Rx;
    internal static double CTransParam_GetRy(CTRAN_PAR* p) => p->Ry;
    internal static void CTransParam_SetDx(CTRAN_PAR* p, double value) => p->Dx = value;
    internal static void CTransParam_SetDy(CTRAN_PAR* p, double value) => p->Dy = value;
    internal static void CTransParam_SetAngle(CTRAN_PAR* p, double value) => p->Angle = value;
    internal static void CTransParam_SetRx(CTRAN_PAR* p, double value) => p->Rx = value;
    internal static void CTransParam_SetRy(CTRAN_PAR* p, double value) => p->Ry = value;

    /// <summary>Keeps the order of the (at most four) transformation steps.</summary>
    internal static int CTransParam_SetFirstPar(CTRAN_PAR* p, sbyte* transType, short icount)
    {
        if (p == null || transType == null || icount < 1 || icount > 4)
            return 0;
        for (int i = 0; i < icount; i++)
            p->first[i] = transType[i];
        p->firstNum = icount;
        return 1;
    }

    // ---- angles ----

    internal static double _DMSToD(double dms)
    {
        AttStandIn.SplitDMS(dms, out double sign, out double d, out double m, out double s);
        return sign * (d + m / 60 + s / 3600);
    }

    internal static double _DMSToS(double dms)
    {
        AttStandIn.SplitDMS(dms, out double sign, out double d, out double m, out double s);
        return sign * (d * 3600 + m * 60 + s);
    }

    internal static double _DToDMS(double d) => AttStandIn.PackSeconds(d * 3600);

    internal static double _SToDMS(double s) => AttStandIn.PackSeconds(s);

    internal static double _DToHuD(double d) => d * Math.PI / 180;

    internal static double _HuDToD(double angle) => angle * 180 / Math.PI;

    // ---- unit and height-datum tables, ellipsoid library: the kernel's ----

    internal static double _TransUnit(int srsUnit, int dstUnit) => 0;
    internal static double _OtherToH1985(short sret) => 0;
    internal static double _H1985ToOther(short sret) => 0;
    internal static int _GetElpCount() => 0;
    internal static GElpParam* _GetElpParam(int elpIndex) => null;
    internal static GElpParam* _GetElpParam0(sbyte* naitveName) => null;
    internal static int _GetElpTransParamCount() => 0;
    internal static GElpTransParam* _GetElpTransParam(int transIndex) => null;
    internal static GElpTransParam* _GetElpTransParam0(sbyte* naitveName) => null;
    internal static int _DelElpTransParam(int transNo) => 0;
    internal static int _DelElpTransParam0(sbyte* naitveName) => 0;
    internal static int _ClearElpTransParam() => 0;
    internal static int _LoadElpTransParam(sbyte* naitveName) => 0;
    internal static int _SaveElpTransParam(sbyte* naitveName) => 0;
}
