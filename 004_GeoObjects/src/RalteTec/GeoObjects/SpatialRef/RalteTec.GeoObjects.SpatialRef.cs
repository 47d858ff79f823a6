/*
 * Wraps one natively allocated MAP_SRSstruct spatial reference record in a disposable managed
 * object and exposes each of its fields as a property. The constructor allocates the record and
 * stores its pointer in an SrsHandle. Every property casts that handle back to a MAP_SRSstruct
 * pointer, returns a fixed default when the pointer is null, and otherwise reads or writes the
 * native field directly, so there is no managed copy to keep in sync. Text fields are copied in as
 * ANSI bytes with a per-field byte limit and a forced terminating zero, and enumerated fields are
 * translated between the managed enums and native integer codes through explicit switch tables.
 * Load and Save move the record to and from a byte array of at most 928 bytes, static helpers
 * forward unit and elevation-offset queries to Module1, and Dispose disposes the handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.SpatialRef
{

    /// <summary>
    /// Owns one native record for its whole lifetime: m_native is readonly and set once in the
    /// constructor, so two instances share a record only if a caller passes Handle from one to
    /// native code acting for another. Disposal is the only place in this class that disposes the
    /// handle, so callers should call Dispose or use a using block when finished.
    /// </summary>
    public class SRefData : IDisposable
    {

        /// <summary>
        /// Holds the native record pointer. Every member reads it by casting to MAP_SRSstruct* and
        /// checks that cast for null before touching a field, so a null pointer yields default
        /// values from getters and silently ignored writes from setters.
        /// </summary>
        private readonly SrsHandle m_native;

        /// <summary>
        /// Creates a new zeroed native spatial reference record that this object owns and frees on
        /// dispose.
        /// </summary>
        public unsafe SRefData()
        {
            // The handle object is created first so the readonly field is assigned exactly once
            // here; the pointer itself is then stored through op_Assign rather than by reassigning
            // the field.
            m_native = new SrsHandle();
            // Requests sizeof(MAP_SRSstruct) bytes from Module1.@new and hands the raw pointer to
            // the handle. If that pointer is null, every property below takes its null branch:
            // getters return their defaults (0, null, or a fixed enum member) and setters do
            // nothing.
            m_native.op_Assign((MAP_SRSstruct*)Module1.@new((uint)sizeof(MAP_SRSstruct)));
        }

        /// <summary>
        /// 透明指针(与GeoDB、AppDevelop 无关可以直接使用该指针)(只读)
        /// </summary>
        public unsafe IntPtr Handle { get { var obj = new IntPtr((MAP_SRSstruct*)m_native); return obj; } }

        /// <summary>
        ///SRS编码ID
        /// </summary>
        public unsafe int SRSID
        {
            // Returns 0 when there is no record, so a caller cannot tell a missing record from a
            // stored ID of 0 through this property alone.
            get
            {
                return ((MAP_SRSstruct*)m_native != null) ? (((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_uID) : 0;
            }
            // The write is dropped without any exception when there is no record, so the caller
            // gets no signal that the value was lost.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_uID = value;
            }
        }

        /// <summary>
        ///SRS名称
        /// </summary>
        public unsafe string SRSName
        {
            // Decodes the fixed name buffer up to its first zero byte into a new managed string on
            // every call; a missing record gives null, not an empty string.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szName); }
            // A null value leaves the stored name as it is, so assigning null cannot clear the
            // field; only a non-null value replaces the bytes.
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // Makes a zero-terminated ANSI copy of the value in unmanaged memory.
                    // Characters with no equivalent in the ANSI code page are replaced during this
                    // conversion, so reading SRSName back may not return the exact text that was
                    // assigned.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    // Points at the first byte of the record's name buffer; everything written
                    // through this pointer lands directly in the native record that Handle also
                    // exposes.
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szName);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 95 bytes of the ANSI-converted name are copied into the native
                    // buffer. This limit must not exceed the buffer's declared size.
                    Module1.strncpy(toname, pstr, 95);
                    // Writes the terminator at index 95 because a copy that stops at the 95-byte
                    // limit leaves no zero of its own. Example: a 120-byte ANSI name keeps its
                    // first 95 bytes and ends at this zero, so reading it back yields the
                    // truncated text.
                    toname[95] = 0;
                    // The temporary ANSI copy is freed only after the copy into the record
                    // finishes, because pstr points into it; the check skips the free if the
                    // conversion gave no buffer.
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///坐标系统名称
        /// </summary>
        public unsafe string Alias
        {
            // Same read path as SRSName but over the alias buffer; because the setter terminates
            // one element before the end, a value written here comes back at most one element
            // shorter than the buffer's declared length.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szAlias); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // The setter follows the same convert, copy, terminate and free sequence as
                    // SRSName; only the way it finds the copy limit differs.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szAlias);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // Takes the limit from the field's FixedBufferAttribute at run time instead of
                    // a literal, so it follows the struct declaration. Example: for a field
                    // declared with 64 elements aliasLen is 64, at most 63 bytes are copied and
                    // index 63 receives the terminator.
                    uint aliasLen = FixedBufferLength("sz_Stru_SRSType_szAlias");
                    Module1.strncpy(toname, pstr, aliasLen - 1);
                    // The terminator goes in the buffer's last element; the index is one less than
                    // the declared length, so it always lies inside the buffer.
                    toname[aliasLen - 1] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///缩略字符
        /// </summary>
        public unsafe string Abbreviation
        {
            // Returns null only when there is no record; otherwise the abbreviation is decoded up
            // to the first zero byte in its buffer.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szAbbreviation); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // Each assignment allocates and frees one unmanaged ANSI buffer, so setting
                    // this property repeatedly in a loop pays that allocation every time.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szAbbreviation);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 31 bytes are copied for the abbreviation.
                    Module1.strncpy(toname, pstr, 31);
                    // The terminator index equals the copy limit of 31, so the stored text
                    // occupies at most indices 0 to 30. Example: a 40-character ASCII abbreviation
                    // keeps its first 31 characters.
                    toname[31] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///备注
        /// </summary>
        public unsafe string Remark
        {
            // Reads the remark buffer up to its first zero byte; a missing record gives null.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szRemark); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // Any text, including non-ASCII characters, is reduced to ANSI bytes here
                    // before being copied, so multi-byte encodings count against the 63-byte limit
                    // byte by byte, not character by character.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szRemark);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 63 bytes are copied for the remark.
                    Module1.strncpy(toname, pstr, 63);
                    // Index 63 matches the 63-byte limit on the copy above; the two numbers must
                    // change together or the stored text is either left unterminated or cut one
                    // byte earlier than intended.
                    toname[63] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///类型
        /// </summary>
        public unsafe SRefType Type
        {
            // Translates the native eType code into SRefType with one case per code from 0 through
            // 9, in the same order the setter uses.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Codes outside 0 to 9 match no case and fall through to the NOPAR return
                    // below, exactly like a missing record.
                    switch (((MAP_SRSstruct*)m_native)->eType)
                    {
                        case 0:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.NOPAR;
                            }
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.JWD;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.LOC;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.PRJ;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.XYZ;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.VTC;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.PHG;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.SOS;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.DSP;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefType.MGC;
                            }
                    }
                }
                // NOPAR is returned for code 0, for any unrecognized code and for a missing
                // record, so these three situations cannot be told apart through this property.
                return RalteTec.GeoObjects.SpatialRef.SRefType.NOPAR;
            }
            // Writes the code that the getter maps back to the same member, so each of the ten
            // listed members round-trips unchanged.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // A value outside the ten listed members matches no case and leaves eType as
                    // it was, with no exception.
                    switch (value)
                    {
                        case RalteTec.GeoObjects.SpatialRef.SRefType.NOPAR:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 0;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.JWD:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 1;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.LOC:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 2;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.PRJ:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 3;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.XYZ:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 4;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.VTC:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 5;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.PHG:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 6;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.SOS:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 7;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.DSP:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 8;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefType.MGC:
                            {
                                ((MAP_SRSstruct*)m_native)->eType = 9;
                                break;

                            }
                    }
                }
            }
        }

        /// <summary>
        ///地理坐标系
        /// </summary>
        public unsafe string GCSName
        {
            // Reads the geographic coordinate system name buffer up to its first zero byte; a
            // missing record gives null.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szGeoName); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // As with the other text setters, the value is converted to ANSI first; a null
                    // value skips the whole block and keeps the old name.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szGeoName);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 63 bytes are copied for the geographic coordinate system name.
                    Module1.strncpy(toname, pstr, 63);
                    // Terminates at index 63 to match the 63-byte copy, so a 70-byte ANSI name is
                    // stored as its first 63 bytes.
                    toname[63] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///椭球类型
        /// </summary>
        public unsafe SRefEPType Spheroid
        {
            // Unlike Type, this getter casts the native eType1 byte straight to SRefEPType with no
            // lookup table, so any stored number comes back as an enum value even if no named
            // member carries it. A missing record reports IUGG1975, which is also a legitimate
            // stored value.
            get { return ((MAP_SRSstruct*)m_native == null) ? SRefEPType.IUGG1975 : (SRefEPType)((MAP_SRSstruct*)m_native)->eType1; }
            // The cast to sbyte keeps only the low eight bits of the enum's integer; for example
            // an underlying value of 200 would be stored as -56 and later read back as
            // (SRefEPType)(-56).
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->eType1 = (sbyte)value;
            }
        }

        /// <summary>
        ///长半轴a,单位米
        /// </summary>
        public unsafe double SemiMajorAxis
        {
            // Returns the stored semi-major axis unchanged; 0 is returned both for a missing
            // record and for a record whose field holds 0.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->A; }
            // The three ellipsoid values A, B and F are stored independently; nothing here derives
            // one from the others, so a caller that changes one must keep the other two
            // consistent.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->A = value;
            }
        }

        /// <summary>
        ///短半轴b,单位米
        /// </summary>
        public unsafe double SemiMinorAxis
        {
            // Reads field B without any comparison against A; a record can hold a semi-minor axis
            // larger than the semi-major axis.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->B; }
            // Stores B exactly as given, including 0 or negative values.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->B = value;
            }
        }

        /// <summary>
        ///椭圆扁率f
        /// </summary>
        public unsafe double Flattening
        {
            // Returns F as stored; it is not recomputed from A and B.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->F; }
            // Flattening is conventionally (A - B) / A; for example A = 100 and B = 99 give 0.01.
            // This setter stores whatever it is given without checking that relation.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->F = value;
            }
        }

        /// <summary>
        ///本初子午线名称
        /// </summary>
        public unsafe string PMName
        {
            // Reads the prime meridian name up to its first zero byte; a missing record gives
            // null.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szPMName); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // The ANSI conversion allocates unmanaged memory that must be freed below; the
                    // free happens after the copy, not before.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szPMName);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 31 bytes are copied for the prime meridian name.
                    Module1.strncpy(toname, pstr, 31);
                    // Terminates at index 31 to match the 31-byte copy, so the stored prime
                    // meridian name is at most 31 bytes long.
                    toname[31] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///相对国际子午线偏移,单位度<br/>
        ///(x+PMOffset重新量测(东经为正，西经为负))
        /// </summary>
        public unsafe double PMOffset
        {
            // Returns the offset in the units the summary names; 0 is returned for a missing
            // record and is also the value of a record with no offset.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dPMOffset; }
            // Stores the offset without range checks; a value such as 370 is kept as given rather
            // than reduced to a single turn.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dPMOffset = value;
            }
        }

        /// <summary>
        ///地理坐标系 EPSG Code
        /// </summary>
        public unsafe string GeoCode
        {
            // Unlike the one-line string getters, this one spells out the missing-record branch
            // separately, and like them it returns null in that case.
            get
            {
                if ((MAP_SRSstruct*)m_native == null)
                {
                    return null;
                }
                // Decodes the code from the buffer named sz_Stru_SRSType_szRes1; there is no field
                // with a code-specific name, so native code reading the record must use that
                // field.
                var str = new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szRes1);
                return str == null ? string.Empty : str;
            }
            // The setter writes the same sz_Stru_SRSType_szRes1 buffer that the getter reads, so
            // the two stay paired.
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // A null value leaves the stored code untouched; no other input is validated,
                    // so any text, not only digits, is accepted.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szRes1);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 31 bytes are copied into the code field sz_Stru_SRSType_szRes1.
                    Module1.strncpy(toname, pstr, 31);
                    // Terminates at index 31 to match the 31-byte limit, so a code longer than 31
                    // bytes is silently cut.
                    toname[31] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///投影坐标系名称
        /// </summary>
        public unsafe string PCSName
        {
            // Reads the projected coordinate system name up to its first zero byte; a missing
            // record gives null.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szPCSName); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // Converts to ANSI before copying, so the 63-byte limit below applies to
                    // encoded bytes.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szPCSName);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 63 bytes are copied for the projected coordinate system name.
                    Module1.strncpy(toname, pstr, 63);
                    // Index 63 is the terminator that pairs with the 63-byte copy, so the name
                    // never runs into the following field when read.
                    toname[63] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///投影方式名<br/>
        ///方式包含内容：SINUSOIDAL,Equirectangular_Cylindrical,Miller_Cylindrical,VanDerGrinten_I<br/>
        ///Mercator_OBlique,Eckert_II,Eckert_III,Eckert_IV,Eckert_V<br/>
        ///Polar_Stereographic
        /// </summary>
        public unsafe string ProjName
        {
            // Reads the projection method name as stored; this string is independent of ProjType,
            // and nothing here keeps the two consistent.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szProjName); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // A null value leaves the stored method name unchanged.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->sz_Stru_SRSType_szProjName);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 63 bytes are copied for the projection method name.
                    Module1.strncpy(toname, pstr, 63);
                    // Terminates at index 63 to pair with the 63-byte copy limit above.
                    toname[63] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///投影方式
        /// </summary>
        public unsafe SRefPrjType ProjType
        {
            // Maps native codes 0 through 20 to named SRefPrjType members in the order of the case
            // list; the setter uses the same numbering in reverse.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Reads eProType as stored; the setter's default branch below writes a short,
                    // so codes outside 0 to 20 appear here only if such a value was assigned or
                    // loaded.
                    switch (((MAP_SRSstruct*)m_native)->eProType)
                    {
                        case 0:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.LonLat;
                            }
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.UTM;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Albers_CEQA;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Lambert_CC;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Mercator;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.GaussKruger;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Polyconic;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.EQ_DC;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Mercator_Transverse;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.StereoGraphic;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Lambert_AEQA;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Azimuthal_EQD;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Gnomonic;
                            }
                        case 13:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Orthographic;
                            }
                        case 14:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.General_VNSP;
                            }
                        case 15:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Sinusoidal;
                            }
                        case 16:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Equirectangular;
                            }
                        case 17:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Miller_Cylindrical;
                            }
                        case 18:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.VDG_I;
                            }
                        case 19:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Mercator_Oblique;
                            }
                        case 20:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Polar_Srereographic;
                            }
                        // Any other code is kept rather than collapsed to a fixed member.
                        default:
                            // Casts the raw code straight to SRefPrjType; for example a stored 25
                            // reads back as (SRefPrjType)25, so an unknown projection code
                            // survives a read and write cycle.
                            return (RalteTec.GeoObjects.SpatialRef.SRefPrjType)((int)(((MAP_SRSstruct*)m_native)->eProType));
                    }
                }
                // Only a missing record reaches this line, because the default case above returns
                // for every other code; it reports Albers_CEQA.
                return RalteTec.GeoObjects.SpatialRef.SRefPrjType.Albers_CEQA;
            }
            // Inverse of the getter table: each named member writes the code that the getter maps
            // back to that member.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Unlike Type and LevelType, no value is dropped here, because the default
                    // branch stores anything outside the table.
                    switch (value)
                    {
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.LonLat:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 0;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.UTM:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 1;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Albers_CEQA:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 2;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Lambert_CC:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 3;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Mercator:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 4;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.GaussKruger:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 5;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Polyconic:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 6;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.EQ_DC:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 7;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Mercator_Transverse:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 8;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.StereoGraphic:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 9;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Lambert_AEQA:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 10;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Azimuthal_EQD:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 11;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Gnomonic:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 12;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Orthographic:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 13;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.General_VNSP:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 14;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Sinusoidal:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 15;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Equirectangular:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 16;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Miller_Cylindrical:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 17;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.VDG_I:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 18;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Mercator_Oblique:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 19;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefPrjType.Polar_Srereographic:
                            {
                                ((MAP_SRSstruct*)m_native)->eProType = 20;
                                break;
                            }
                        // Values outside the named table are stored by casting to short, which
                        // keeps only the low 16 bits.
                        default:
                            ((MAP_SRSstruct*)m_native)->eProType = (short)value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        ///带号类型
        /// </summary>
        public unsafe SRefZoneType ZoneType
        {
            // The native eZoneType is read as a signed byte and shifted up by one, so the stored
            // range -1 through 2 lines up with cases 0 through 3.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Example: a stored 0 gives 0 + 1 = 1 and reads as Degree6; a stored -1 gives
                    // 0 and reads as Unknown; a stored 5 gives 6, matches nothing and falls
                    // through to Unknown below.
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->eZoneType + 1)
                    {
                        case 0:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefZoneType.Unknown;
                            }
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefZoneType.Degree6;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefZoneType.Degree3;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefZoneType.Degree1P5;
                            }
                    }
                }
                // Reached for a missing record or an unmatched code, so Unknown is also what a
                // code outside -1 to 2 looks like.
                return RalteTec.GeoObjects.SpatialRef.SRefZoneType.Unknown;
            }
            // Adds one to the value's integer and compares the sum with the integers of Degree6,
            // Degree3 and Degree1P5 and with the literal 3, writing -1, 0, 1 and 2 respectively.
            // C# rejects duplicate case labels, so those four numbers are distinct.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    SRefZoneType var = value;
                    // A sum matching none of the four labels leaves eZoneType unchanged, and no
                    // label writes a value outside -1 to 2.
                    switch ((int)var + 1)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefZoneType.Degree6:
                            {
                                ((MAP_SRSstruct*)m_native)->eZoneType = -1;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefZoneType.Degree3:
                            {
                                ((MAP_SRSstruct*)m_native)->eZoneType = 0;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefZoneType.Degree1P5:
                            {
                                ((MAP_SRSstruct*)m_native)->eZoneType = 1;
                                break;
                            }
                        case 3:
                            {
                                ((MAP_SRSstruct*)m_native)->eZoneType = 2;
                                break;
                            }

                    }
                }
            }
        }

        /// <summary>
        ///投影所在带
        /// </summary>
        public unsafe int Zone
        {
            // Widens the native short to int; a missing record returns 0, which is also a possible
            // stored zone.
            get
            {
                return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->iZone;
            }
            // iZone is a short, so only the low 16 bits of the int are kept: 40000 becomes 40000 -
            // 65536 = -25536, while zones from -32768 to 32767 are stored unchanged.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->iZone = (short)value;
            }
        }

        /// <summary>
        ///中央子午线
        /// </summary>
        public unsafe double Lon
        {
            // Reads dLon as stored; the value is not checked against Lon1, Lon2, Lat or the zone.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLon; }
            // Stores the meridian value as given; nothing here recomputes Zone or ZoneType from it
            // or the reverse.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLon = value;
            }
        }

        /// <summary>
        ///标准纬线1
        /// </summary>
        public unsafe double Lon1
        {
            // Reads dLon1, a field separate from dLon and dLon2.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLon1; }
            // Writes only dLon1; the related parameters are left as they are.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLon1 = value;
            }
        }

        /// <summary>
        ///标准纬线1
        /// </summary>
        public unsafe double Lon2
        {
            // Reads dLon2, the third longitude-like field, independent of dLon and dLon1.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLon2; }
            // Writes only dLon2; which projections use it is not decided here.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLon2 = value;
            }
        }

        /// <summary>
        ///投影中央纬线
        /// </summary>
        public unsafe double Lat
        {
            // Reads dLat, the latitude parameter paired with Lat1 and Lat2.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLat; }
            // Writes dLat without range checks; a value outside -90 to 90 is kept.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLat = value;
            }
        }

        /// <summary>
        ///标准纬线1
        /// </summary>
        public unsafe double Lat1
        {
            // Reads dLat1; the getter does not compare it with Lat2.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLat1; }
            set
            {
                // Stores dLat1 exactly as given.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLat1 = value;
            }
        }

        /// <summary>
        ///标准纬线2
        /// </summary>
        public unsafe double Lat2
        {
            // Reads dLat2 as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLat2; }
            set
            {
                // Stores dLat2 exactly as given; ordering relative to Lat1 is not enforced.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLat2 = value;
            }
        }

        /// <summary>
        ///东伪偏移量<br/>
        ///（使用东伪偏移量后将中央子午线处的坐标系原点<br/>
        ///X坐标由中央子午线以东的有效数据的区域挪移到负轴上，<br/>
        ///向负轴挪移的量为东伪偏移量的值。）
        /// </summary>
        public unsafe double FalseE
        {
            // Reads the false easting as stored; 0 is also the result for a missing record.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dFalseEast; }
            // Stores the false easting unchanged; the shift it describes is not applied to any
            // coordinate by this class.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dFalseEast = value;
            }
        }

        /// <summary>
        ///北伪偏移量<br/>
        ///（使用北伪偏移量后投影中心纬线处的坐标系原点<br/>
        ///Y坐标由平行圈纬线以北挪移到负数区域，<br/>
        ///向负轴挪移的量为北伪偏移量的值。）
        /// </summary>
        public unsafe double FalseN
        {
            // Reads the false northing as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dFalseNorth; }
            // Stores the false northing unchanged; like FalseE, it is only recorded here.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dFalseNorth = value;
            }
        }

        /// <summary>
        ///单位变换比例系数，(W0=10000米 或（W0=100000.0度）
        /// </summary>
        public unsafe double X
        {
            // Reads field x directly; despite the property name, it is a stored parameter, not a
            // coordinate.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->x; }
            set
            {
                // Writes field x without any validation.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->x = value;
            }
        }

        /// <summary>
        ///单位坐标偏移，(W0=10000米 或（W0=100000.0度）
        /// </summary>
        public unsafe double Y
        {
            // Reads field y directly, paired with X.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->y; }
            set
            {
                // Writes field y without any validation.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->y = value;
            }
        }

        /// <summary>
        ///坐标空间维数<br/>
        ///如果纬度正常纬度返回3<br/>
        ///投影坐标系返回2<br/>
        ///其他坐标系返回1
        /// </summary>
        public unsafe byte Dimension
        {
            // The native field is a signed byte read through a byte cast, so a stored -1 reads as
            // 255; a missing record reads as 0, which is not among the dimensions the summary
            // lists.
            get { return ((MAP_SRSstruct*)m_native == null) ? (byte)0 : (byte)(((MAP_SRSstruct*)m_native)->iDimension); }
            // The byte is cast to sbyte, so values above 127 are stored as negatives; for example
            // 200 is stored as -56 and still reads back as 200 through the getter's byte cast.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->iDimension = (sbyte)value;
            }
        }

        /// <summary>
        ///第一坐标轴名称
        /// </summary>
        public unsafe string AxisName0
        {
            // Reads the first axis name up to its first zero byte; a missing record gives null.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->szAxisName0); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // A null value keeps the old axis name; the text is otherwise converted to
                    // ANSI and cut to the limit.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->szAxisName0);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // Axis names are limited to 7 bytes each. The same limit applies to all four
                    // axes.
                    Module1.strncpy(toname, pstr, 7);
                    // Index 7 is the terminator, so an axis name keeps at most 7 bytes; for
                    // example "Northing" (8 bytes) is stored as "Northin".
                    toname[7] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///第一坐标轴单位
        /// </summary>
        public unsafe SRefLenUnit AxisUnit0
        {
            // Stored codes 1 through 18 map in order to MilliMeter through D_MS, and code 0 also
            // maps to MilliMeter, so a field holding zero reads as MilliMeter.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // The field is widened through sbyte, so only codes 0 to 18 hit a case;
                    // negative or larger codes reach the CentiMeter return below.
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->iAxisUnit0)
                    {
                        case 0:
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
                            }
                        case 13:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch;
                            }
                        case 14:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard;
                            }
                        case 15:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile;
                            }
                        case 16:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile;
                            }
                        case 17:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S;
                            }
                        case 18:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.D_MS;
                            }
                    }
                }
                // CentiMeter is the fallback for a missing record and for an unknown code, and it
                // is also what code 12 maps to, so these three situations look the same to a
                // caller.
                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
            }
            // Subtracts one from the value's integer and compares the result with the integer of
            // each member from Unknown through DM_S, writing codes 1 through 18 in that order; a
            // result matching no member leaves iAxisUnit0 unchanged.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Because of the minus one, a value matches the label of whichever member's
                    // integer is one below its own, not the label bearing its own name.
                    switch ((int)value - 1)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 1;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 2;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 3;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 4;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 5;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 6;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 7;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 8;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 9;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 10;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 11;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 12;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 13;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 14;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 15;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 16;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 17;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit0 = 18;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        ///第一坐标轴数值范围—小
        /// </summary>
        public unsafe double AxisMin0
        {
            // Reads the lower bound of the first axis range as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMin0; }
            // Min and max are stored independently; nothing enforces AxisMin0 <= AxisMax0.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMin0 = value;
            }
        }

        /// <summary>
        ///第一坐标轴数值范围—大
        /// </summary>
        public unsafe double AxisMax0
        {
            // Reads the upper bound of the first axis range as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMax0; }
            set
            {
                // Stores the upper bound without comparing it to AxisMin0.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMax0 = value;
            }
        }

        /// <summary>
        /// 第一坐标精度
        /// </summary>
        public unsafe double Precision0
        {
            // Reads the first axis precision as stored; 0 comes back for a missing record.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dPrecision0; }
            set
            {
                // Stores the precision unchanged; it is not applied to any value by this class.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dPrecision0 = value;
            }
        }

        /// <summary>
        ///第二坐标轴名称
        /// </summary>
        public unsafe string AxisName1
        {
            // Reads the second axis name from szAxisName1 up to its first zero byte.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->szAxisName1); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // Same 7-byte rule as the first axis; a null value leaves the name unchanged.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->szAxisName1);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    Module1.strncpy(toname, pstr, 7);
                    // Terminator at index 7, pairing with the 7-byte copy on the line above.
                    toname[7] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///第二坐标轴单位
        /// </summary>
        public unsafe SRefLenUnit AxisUnit1
        {
            // Same code table as AxisUnit0, applied to iAxisUnit1; the four axis tables are
            // identical, so a change to one should be made to all four.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Codes outside 0 to 18 fall through to the CentiMeter return below.
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->iAxisUnit1)
                    {
                        case 0:
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
                            }
                        case 13:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch;
                            }
                        case 14:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard;
                            }
                        case 15:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile;
                            }
                        case 16:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile;
                            }
                        case 17:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S;
                            }
                        case 18:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.D_MS;
                            }
                    }
                }
                // Fallback for a missing record or unknown code, identical to code 12.
                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
            }
            // Same minus-one comparison as AxisUnit0, writing codes 1 through 18 into iAxisUnit1.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // A value whose integer minus one matches no member leaves iAxisUnit1
                    // unchanged.
                    switch ((int)value - 1)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 1;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 2;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 3;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 4;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 5;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 6;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 7;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 8;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 9;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 10;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 11;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 12;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 13;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 14;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 15;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 16;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 17;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit1 = 18;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        ///第二坐标轴数值范围—小
        /// </summary>
        public unsafe double AxisMin1
        {
            // Reads the lower bound of the second axis as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMin1; }
            set
            {
                // Stores the lower bound without comparing it to AxisMax1.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMin1 = value;
            }
        }

        /// <summary>
        ///第二坐标轴数值范围—大
        /// </summary>
        public unsafe double AxisMax1
        {
            // Reads the upper bound of the second axis as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMax1; }
            set
            {
                // Stores the upper bound unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMax1 = value;
            }
        }

        /// <summary>
        ///第二坐标精度
        /// </summary>
        public unsafe double Precision1
        {
            // Reads the second axis precision as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dPrecision1; }
            set
            {
                // Stores the second axis precision unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dPrecision1 = value;
            }
        }

        /// <summary>
        ///第三坐标轴名称
        /// </summary>
        public unsafe string AxisName2
        {
            // Reads the third axis name from szAxisName2 up to its first zero byte.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->szAxisName2); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // Same convert-copy-terminate-free sequence as the other axis names.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->szAxisName2);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    Module1.strncpy(toname, pstr, 7);
                    // Terminator at index 7, so the third axis name keeps at most 7 bytes.
                    toname[7] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///第三坐标轴单位
        /// </summary>
        public unsafe SRefLenUnit AxisUnit2
        {
            // Same code table as the other axis units, over iAxisUnit2.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Unrecognized codes fall through to CentiMeter below.
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->iAxisUnit2)
                    {
                        case 0:
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
                            }
                        case 13:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch;
                            }
                        case 14:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard;
                            }
                        case 15:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile;
                            }
                        case 16:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile;
                            }
                        case 17:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S;
                            }
                        case 18:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.D_MS;
                            }
                    }
                }
                // Fallback shared by a missing record and an unknown code.
                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
            }
            // Same minus-one comparison as the other axis unit setters, writing codes 1 through 18
            // into iAxisUnit2.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch ((int)value - 1)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 1;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 2;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 3;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 4;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 5;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 6;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 7;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 8;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 9;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 10;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 11;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 12;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 13;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 14;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 15;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 16;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 17;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit2 = 18;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        ///第三坐标轴数值范围—小
        /// </summary>
        public unsafe double AxisMin2
        {
            // Reads the lower bound of the third axis as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMin2; }
            set
            {
                // Stores the lower bound unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMin2 = value;
            }
        }

        /// <summary>
        ///第三坐标轴数值范围—大
        /// </summary>
        public unsafe double AxisMax2
        {
            // Reads the upper bound of the third axis as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMax2; }
            set
            {
                // Stores the upper bound unchanged; ordering against the minimum is not enforced.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMax2 = value;
            }
        }

        /// <summary>
        ///第三坐标精度
        /// </summary>
        public unsafe double Precision2
        {
            // Reads the third axis precision as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dPrecision2; }
            set
            {
                // Stores the third axis precision unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dPrecision2 = value;
            }
        }

        /// <summary>
        ///第四坐标轴名称
        /// </summary>
        public unsafe string AxisName3
        {
            // Reads the fourth axis name from szAxisName3 up to its first zero byte.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->szAxisName3); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // A null value skips the block and keeps the old fourth axis name.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->szAxisName3);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    Module1.strncpy(toname, pstr, 7);
                    // Terminator at index 7, matching the limit used for all four axis names.
                    toname[7] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///第四坐标轴单位
        /// </summary>
        public unsafe SRefLenUnit AxisUnit3
        {
            // Same code table as the other axis units, over iAxisUnit3.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Unrecognized codes fall through to CentiMeter below.
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->iAxisUnit3)
                    {
                        case 0:
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
                            }
                        case 13:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch;
                            }
                        case 14:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard;
                            }
                        case 15:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile;
                            }
                        case 16:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile;
                            }
                        case 17:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S;
                            }
                        case 18:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.D_MS;
                            }
                    }
                }
                // Fallback shared by a missing record and an unknown code.
                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
            }
            // Same minus-one comparison as the other axis unit setters, writing codes 1 through 18
            // into iAxisUnit3.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch ((int)value - 1)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 1;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 2;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 3;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 4;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 5;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 6;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 7;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 8;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 9;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 10;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 11;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 12;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 13;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 14;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 15;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 16;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 17;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S:
                            {
                                ((MAP_SRSstruct*)m_native)->iAxisUnit3 = 18;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        ///第四坐标轴数值范围—小
        /// </summary>
        public unsafe double AxisMin3
        {
            // Reads the lower bound of the fourth axis as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMin3; }
            set
            {
                // Stores the lower bound unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMin3 = value;
            }
        }

        /// <summary>
        ///第四坐标轴数值范围—大
        /// </summary>
        public unsafe double AxisMax3
        {
            // Reads the upper bound of the fourth axis as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAxisMax3; }
            set
            {
                // Stores the upper bound unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAxisMax3 = value;
            }
        }

        /// <summary>
        ///第四坐标精度
        /// </summary>
        public unsafe double Precision3
        {
            // Reads the fourth axis precision as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dPrecision3; }
            set
            {
                // Stores the fourth axis precision unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dPrecision3 = value;
            }
        }

        /// <summary>
        ///空间坐标一般计量单位(投影坐标时使用)
        /// </summary>
        public unsafe SRefLenUnit Unit
        {
            // Uses a reduced table: codes 0 and 1 read as MilliMeter, 2 as Meter, 6 as Foot and 10
            // through 16 as KiloMeter through Mile; codes 3, 4, 5, 7, 8 and 9 break out of the
            // switch and read as Unknown, as does any other code.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->iUnit)
                    {
                        case 0:
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter;
                            }
                        // Cases that only break end at the Unknown return below, the same result
                        // as an unrecognized code.
                        case 3:
                            {
                                break;
                            }
                        case 4:
                            {
                                break;
                            }
                        case 5:
                            {
                                break;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot;
                            }
                        case 7:
                            {
                                break;
                            }
                        case 8:
                            {
                                break;
                            }
                        case 9:
                            {
                                break;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
                            }
                        case 13:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch;
                            }
                        case 14:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard;
                            }
                        case 15:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile;
                            }
                        case 16:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile;
                            }

                    }
                }
                // Unknown here covers a missing record, the break cases and any code outside the
                // switch, unlike the axis units, which fall back to CentiMeter.
                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown;
            }
            // Uses the same minus-one comparison as the axis unit setters, but only the Unknown,
            // MilliMeter, DMS, Grad, KiloMeter, DeciMeter, CentiMeter, Inch, Yard and SeaMile
            // labels write a code, namely 1, 2, 6, 10, 11, 12, 13, 14, 15 and 16.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch ((int)value - 1)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 1;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 2;
                                break;
                            }
                        // The Meter, Second, Degree, Foot, Minute and Radian labels only break, so
                        // a value landing on one of them leaves iUnit as it was.
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 6;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 10;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 11;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 12;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 13;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 14;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 15;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnit = 16;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        ///转换成标准单位的系数
        /// </summary>
        public unsafe double UnitFactor
        {
            // Reads the conversion factor as stored; it is not derived from Unit, and the two are
            // not kept consistent here.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dUnitFactor; }
            set
            {
                // Stores the factor unchanged, including 0.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dUnitFactor = value;
            }
        }

        /// <summary>
        ///角度单位
        /// </summary>
        public unsafe SRefLenUnit AngUnit
        {
            // Only angle codes are recognized: 3, 4, 5, 7, 8, 9, 17 and 18 map to Second, Degree,
            // DMS, Minute, Radian, Grad, DM_S and D_MS.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Code 6 breaks out of the switch and, like every code not listed or a missing
                    // record, reads as Unknown.
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->iAngUnit)
                    {
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS;
                            }
                        case 6:
                            {
                                break;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad;
                            }
                        case 17:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S;
                            }
                        case 18:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.D_MS;
                            }
                    }
                }
                // Unknown is the single fallback for every unmatched angle code.
                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown;
            }
            // Subtracts three instead of one, so each value is compared against the label of the
            // member whose integer is three below its own.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // The Unknown, MilliMeter, Meter, Degree, DMS, Foot, Yard and SeaMile labels
                    // write 3, 4, 5, 7, 8, 9, 17 and 18, the codes the getter recognizes; every
                    // other label only breaks.
                    switch ((int)value - 3)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 3;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 4;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 5;
                                break;
                            }
                        // Breaking here leaves iAngUnit unchanged; no label writes code 6, which
                        // the getter also treats as Unknown.
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 7;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 8;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 9;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch:
                            {
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 17;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile:
                            {
                                ((MAP_SRSstruct*)m_native)->iAngUnit = 18;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        ///角度单位系数
        /// </summary>
        public unsafe double AngUnitFactor
        {
            // Reads the angle unit factor as stored; it is independent of AngUnit.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dAngUnitFactor; }
            set
            {
                // Stores the angle unit factor unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dAngUnitFactor = value;
            }
        }

        /// <summary>
        ///比例尺分母
        /// </summary>
        public unsafe double Rate
        {
            // Reads the scale denominator as stored; for a 1:10000 map this would be 10000.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dRate; }
            set
            {
                // Stores the denominator without checks, so 0 or negative values are accepted.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dRate = value;
            }
        }

        /// <summary>
        ///高程系统<br/>
        ///高程类型 高程系统值具体参考<br/>
        ///RalteTec_SpatialRefLib(坐标系统2002版)接口函数参考手册<br/>
        /// </summary>
        public unsafe SRefElevtype LevelType
        {
            // Codes 0 through 12 map in order to HH1985 through User.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    // Codes outside 0 to 12 leave the switch without a match and take the DaGu
                    // fallback below.
                    switch (((MAP_SRSstruct*)m_native)->eLevelType)
                    {
                        case 0:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.HH1985;
                            }
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.HH1956;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.HH1954;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.KanMen;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.WuSong;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.DaGu;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.DaLian;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.LuoXTaZero;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.WuSongZero;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.FeiHHeZero;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.DaGuZero;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.ZhuJiang;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.User;
                            }
                    }
                }
                // The fallback for unknown codes and a missing record is DaGu, which is also what
                // code 5 maps to, so the three cases cannot be told apart here.
                return RalteTec.GeoObjects.SpatialRef.SRefElevtype.DaGu;
            }
            // Writes 0 through 12 for the thirteen listed members, exactly the codes the getter
            // maps back; any other value leaves eLevelType unchanged.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch (value)
                    {
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.HH1985:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 0;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.HH1956:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 1;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.HH1954:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 2;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.KanMen:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 3;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.WuSong:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 4;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.DaGu:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 5;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.DaLian:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 6;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.LuoXTaZero:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 7;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.WuSongZero:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 8;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.FeiHHeZero:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 9;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.DaGuZero:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 10;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.ZhuJiang:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 11;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefElevtype.User:
                            {
                                ((MAP_SRSstruct*)m_native)->eLevelType = 12;
                                break;

                            }
                    }
                }
            }
        }

        /// <summary>
        ///用户定义的高程系统类型
        /// </summary>
        public unsafe string LevelName
        {
            // Reads the user-defined elevation system name up to its first zero byte.
            get { return ((MAP_SRSstruct*)m_native == null) ? null : new string(((MAP_SRSstruct*)m_native)->szLevelName); }
            set
            {
                if ((MAP_SRSstruct*)m_native != null && value != null)
                {
                    // A null value keeps the old name; the name is stored whether or not LevelType
                    // is User.
                    IntPtr unmanagedPointer = Marshal.StringToHGlobalAnsi(value);
                    sbyte* toname = (sbyte*)(((MAP_SRSstruct*)m_native)->szLevelName);
                    sbyte* pstr = (sbyte*)(unmanagedPointer.ToPointer());
                    // At most 31 bytes are copied for the user-defined elevation system name.
                    Module1.strncpy(toname, pstr, 31);
                    // Terminator at index 31, paired with the 31-byte copy limit.
                    toname[31] = 0;
                    if (unmanagedPointer != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        /// <summary>
        ///用户定义的高程系统偏移量
        /// </summary>
        public unsafe double LevelOffset
        {
            // Reads the user elevation offset as stored.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLevelOffset; }
            // Stored regardless of LevelType; nothing here ties it to the User member or applies
            // it to heights.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLevelOffset = value;
            }
        }

        /// <summary>
        ///大地测量北方向坐标
        /// </summary>
        public unsafe double GeoidUndulation
        {
            // Backed by field dLocN; the property name and field name differ, so native code
            // reading the record through Handle must use dLocN.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLocN; }
            set
            {
                // Writes dLocN unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLocN = value;
            }
        }

        /// <summary>
        ///大地测量高程
        /// </summary>
        public unsafe double HeightOffset
        {
            // Backed by field dLocH, not by a field named after the property.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dLocH; }
            set
            {
                // Writes dLocH unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dLocH = value;
            }
        }

        /// <summary>
        ///高程比例尺
        /// </summary>
        public unsafe double VRate
        {
            // Backed by dRateVTC, a scale kept separate from Rate.
            get { return ((MAP_SRSstruct*)m_native == null) ? 0 : ((MAP_SRSstruct*)m_native)->dRateVTC; }
            set
            {
                // Stores the vertical scale unchanged.
                if ((MAP_SRSstruct*)m_native != null)
                    ((MAP_SRSstruct*)m_native)->dRateVTC = value;
            }
        }

        /// <summary>
        ///VTC 单位
        /// </summary>
        public unsafe SRefLenUnit VUnit
        {
            // Same code table as the axis units, over iUnitVTC, except that an unknown code or a
            // missing record reads as Unknown instead of CentiMeter.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch ((int)(sbyte)((MAP_SRSstruct*)m_native)->iUnitVTC)
                    {
                        case 0:
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree;
                            }
                        case 5:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS;
                            }
                        case 6:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot;
                            }
                        case 7:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute;
                            }
                        case 8:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian;
                            }
                        case 9:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad;
                            }
                        case 10:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter;
                            }
                        case 11:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter;
                            }
                        case 12:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter;
                            }
                        case 13:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch;
                            }
                        case 14:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard;
                            }
                        case 15:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile;
                            }
                        case 16:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile;
                            }
                        case 17:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S;
                            }
                        case 18:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.D_MS;
                            }
                    }
                }
                // Unknown is returned for a missing record and for any code outside 0 to 18.
                return RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown;
            }
            // Same minus-one comparison and 1 to 18 codes as the axis unit setters, written into
            // iUnitVTC.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch ((int)value - 1)
                    {
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Unknown:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 1;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.MilliMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 2;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Meter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 3;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Second:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 4;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Degree:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 5;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DMS:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 6;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Foot:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 7;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Minute:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 8;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Radian:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 9;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Grad:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 10;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.KiloMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 11;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DeciMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 12;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.CentiMeter:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 13;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Inch:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 14;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Yard:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 15;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.SeaMile:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 16;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.Mile:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 17;
                                break;
                            }
                        case (int)RalteTec.GeoObjects.SpatialRef.SRefLenUnit.DM_S:
                            {
                                ((MAP_SRSstruct*)m_native)->iUnitVTC = 18;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        ///垂直基准类型
        /// </summary>
        public unsafe SRefVDatumType VerticalDatumType
        {
            // Codes 0 to 4 map to the five SRefVDatumType members in order.
            get
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch (((MAP_SRSstruct*)m_native)->eVerticalDatumType)
                    {
                        case 0:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefVDatumType.Orthometric;
                            }
                        case 1:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefVDatumType.Ellipsoidal;
                            }
                        case 2:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefVDatumType.GeoidModelDerived;
                            }
                        case 3:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefVDatumType.AltitudeBarometric;
                            }
                        case 4:
                            {
                                return RalteTec.GeoObjects.SpatialRef.SRefVDatumType.DepthDatum;
                            }
                    }
                }
                // Any other code and a missing record read as Orthometric, the same as code 0.
                return RalteTec.GeoObjects.SpatialRef.SRefVDatumType.Orthometric;
            }
            // Writes 0 through 4 for the five members, the codes the getter reads back; other
            // values leave eVerticalDatumType unchanged.
            set
            {
                if ((MAP_SRSstruct*)m_native != null)
                {
                    switch (value)
                    {
                        case RalteTec.GeoObjects.SpatialRef.SRefVDatumType.Orthometric:
                            {
                                ((MAP_SRSstruct*)m_native)->eVerticalDatumType = 0;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefVDatumType.Ellipsoidal:
                            {
                                ((MAP_SRSstruct*)m_native)->eVerticalDatumType = 1;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefVDatumType.GeoidModelDerived:
                            {
                                ((MAP_SRSstruct*)m_native)->eVerticalDatumType = 2;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefVDatumType.AltitudeBarometric:
                            {
                                ((MAP_SRSstruct*)m_native)->eVerticalDatumType = 3;
                                break;
                            }
                        case RalteTec.GeoObjects.SpatialRef.SRefVDatumType.DepthDatum:
                            {
                                ((MAP_SRSstruct*)m_native)->eVerticalDatumType = 4;
                                break;

                            }
                    }
                }
            }
        }

        /// <summary>
        ///读内存中对象坐标系对象的内容
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Load(byte[] b)
        {
            // A missing record or a null array fails with false without touching the record.
            if ((MAP_SRSstruct*)m_native == null || b == null)
                return false;
            try
            {
                var len = b.Length;
                // An empty array is rejected too, so a successful Load always overwrites at least
                // one byte.
                if (len < 1)
                    return false;
                // Stages the bytes in a temporary unmanaged buffer of the array's full length
                // before copying into the record; a null buffer makes Load fail without changes.
                var t = (byte*)Module1.AllocUnmanagedBuffer((uint)len);
                if (t == null)
                    return false;
                var h = new IntPtr((byte*)t);
                // Copies the whole managed array into the staging buffer; only the following
                // memcpy is capped.
                Marshal.Copy(b, 0, h, len);
                // Overwrites at most 928 bytes of the record, the same count Save writes. Example:
                // a 1000-byte array copies 928 bytes and ignores the rest; a 100-byte array
                // replaces only the first 100 bytes and leaves later fields as they were. The
                // content is not validated, so any bytes become field values.
                Module1.memcpy((MAP_SRSstruct*)m_native, t, (uint)Math.Min(len, 928));
                // Releases the staging buffer once its bytes are in the record; t is cleared and
                // not used again.
                Module1.FreeUnmanagedBuffer((t));
                t = null;
                return true;
            }
            catch (Exception)
            {
                // Any exception during staging or copying is reported as false instead of
                // propagating.
                return false;
            }
        }

        /// <summary>
        ///保存坐标系信息方法
        /// </summary>
        public unsafe byte[] Save()
        {
            // Returns null instead of an array when there is no record.
            if ((MAP_SRSstruct*)m_native == null)
                return null;
            byte[] b = null;
            try
            {
                // Always copies exactly 928 bytes, the cap used by Load, so an array from Save
                // passed to Load writes the same bytes back.
                var len = 928;
                var t = (byte*)Module1.AllocUnmanagedBuffer((uint)len);
                // A failed staging allocation returns null, the same result as a missing record.
                if (t == null)
                    return null;
                // Copies the record into the staging buffer first, then into a new managed array
                // of the same length.
                Module1.memcpy(t, (MAP_SRSstruct*)m_native, (uint)len);
                b = new byte[len];
                var h = new IntPtr((byte*)t);
                Marshal.Copy(h, b, 0, len);
                Module1.FreeUnmanagedBuffer((t));
                t = null;
            }
            catch (Exception)
            {
            }
            // Exceptions inside the try are swallowed, so a null result means either no record, a
            // failed allocation, or a failure before the array was created.
            return b;
        }

        /// <summary>
        ///单位转换<br/>
        ///RalteTec_SpatialRefLib(坐标系统2002版)接口函数参考手册<br/>
        ///里面的SRefLenUnit 某一类单位的特殊值视为：SRefLenUnit::Unknown<br/>
        ///如SRefLenUnit::mm SRefLenUnit::mm 都视为SRefLenUnit::Unknown<br/>
        ///SRefLenUnit::度 SRefLenUnit::DMS SRefLenUnit::度DMS 都视为SRefLenUnit::Unknown<br/>
        ///没有转换关系返回0，返回值为数值宽度
        /// </summary>
        public static double UnitConvert(SRefLenUnit srsUnit, SRefLenUnit dstUnit)
        {
            // Passes both members as their plain enum integers, not the translated codes the unit
            // properties store, to Module1._TransUnit, and returns its double unchanged.
            var v = Module1._TransUnit((int)srsUnit, (int)(dstUnit));

            return v;
        }

        /// <summary>
        ///其他高程系统到1985年国家高程系统偏移<br/>
        ///RalteTec_SpatialRefLib(坐标系统2002版)接口函数参考手册<br/>
        ///返回X:其他高程系统值-X=I85值，返回值为数值宽度<br/>
        /// </summary>
        public static double OtherToH1985(SRefElevtype sret)
        {
            // Casts the member's integer to short before forwarding. Example of applying the
            // result: if it returns 0.3, a height of 10.3 in the other system becomes 10.3 - 0.3 =
            // 10.0 in the 1985 system.
            var v = Module1._OtherToH1985((short)sret);
            return v;
        }

        /// <summary>
        ///1985年国家高程系统到其他高程系统偏移<br/>
        ///RalteTec_SpatialRefLib(坐标系统2002版)接口函数参考手册<br/>
        ///返回值为X:1985高程系统值-X=其他高程系统值，返回值为数值宽度<br/>
        /// </summary>
        public static double H1985ToOther(SRefElevtype sret)
        {
            // Counterpart of OtherToH1985 with the same short cast; the result is subtracted from
            // a 1985 height to obtain the other system's height.
            return Module1._H1985ToOther((short)sret);
        }

        /// <summary>
        /// Does work only when called with true; Dispose() passes true, and a false call returns
        /// without touching the handle.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // The finally block disposes the handle even if ReleaseResources throws, so every
                // true call reaches the handle's Dispose.
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }
        /// <summary>
        /// Has an empty body, so Dispose(true) amounts to disposing the handle.
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// Looks up the named public field of MAP_SRSstruct by reflection and returns the length
        /// from its FixedBufferAttribute. A name matching no public field makes GetField return
        /// null and the attribute lookup throw; a field without the attribute gives a null attr and
        /// an exception on the return line. The lookup is repeated on every call.
        /// </summary>
        private static uint FixedBufferLength(string fieldName)
        {
            var field = typeof(MAP_SRSstruct).GetField(fieldName);
            var attr = (FixedBufferAttribute)Attribute.GetCustomAttribute(field, typeof(FixedBufferAttribute));
            return (uint)attr.Length;
        }

        /// <summary>
        /// Disposes through Dispose(true) and then suppresses finalization. Nothing guards against
        /// a second call, so calling Dispose twice runs the handle's Dispose twice.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
