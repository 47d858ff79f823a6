/*
 * Exposes a native CTopRule record as a topology rule by reading and writing fixed byte offsets
 * through the pointer held in a TopRuleNative holder. OrigClsID sits at byte 8, OrigSubType at 12,
 * DestClsID at 16 and DestSubType at 20. TopoType is a short at 24, the name runs from 26 up to
 * 192, and the help text runs from 192 to the end of the record. Getters fall back to zero, an
 * empty string or TopoRuleAny when no record is held, and setters then do nothing. Dispose hands
 * the record to the holder.
 */
using RalteTec;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    public unsafe class TopoRule : IRule, IDisposable
    {
        /// <summary>
        /// Created in the constructor and never replaced; every accessor reaches the record through
        /// its conversion to CTopRule*.
        /// </summary>
        private readonly TopRuleNative m_native;

        public virtual IntPtr Handle
        {
            get
            {
                return new IntPtr((void*)(CTopRule*)this.m_native);
            }
        }

        public virtual RuleType Type
        {
            get
            {
                return RuleType.Topo;
            }
        }

        public virtual string HelpString
        {
            get
            {
                string empty;
                if ((CTopRule*)this.m_native == null)
                {
                    empty = string.Empty;
                }
                else
                {
                    // The help text starts at byte 192, where the name slot ends.
                    empty = new string((sbyte*)(CTopRule*)this.m_native + 192 / sizeof(sbyte));
                }
                return empty;
            }
            set
            {
                sbyte* value1;
                if ((CTopRule*)this.m_native != null && value != null)
                {
                    value1 = Module1.ManagedString2UnmanagedStringA(value);
                    if (value1 != null)
                    {
                        // The copy length is bounded by the space left in the record after byte 192,
                        // so longer strings are truncated.
                        Module1.lstrcpynA((sbyte*)(CTopRule*)this.m_native + 192 / sizeof(sbyte), value1, sizeof(CTopRule) - 192);
                        Module1.dyb(value1);
                    }
                }
            }
        }

        public virtual object Category
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        public int OrigClsID
        {
            get
            {
                int num;
                if ((CTopRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // Index 2 of an int pointer is bytes 8..11.
                    int* mNative = (int*)(CTopRule*)this.m_native + 2;
                    num = *mNative;
                }
                return num;
            }
            set
            {
                // Negative IDs are skipped, leaving the old value; the other ID and subtype
                // setters do the same.
                if ((CTopRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CTopRule*)this.m_native + 2;
                    *mNative = value;
                }
            }
        }

        public int DestClsID
        {
            get
            {
                int num;
                if ((CTopRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // Index 4 is bytes 16..19, so the origin and destination fields interleave:
                    // OrigClsID 8, OrigSubType 12, DestClsID 16, DestSubType 20.
                    int* mNative = (int*)(CTopRule*)this.m_native + 4;
                    num = *mNative;
                }
                return num;
            }
            set
            {
                if ((CTopRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CTopRule*)this.m_native + 4;
                    *mNative = value;
                }
            }
        }

        public int OrigSubType
        {
            get
            {
                int num;
                if ((CTopRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // 12 / sizeof(int) is 3, so this uses bytes 12..15.
                    int* mNative = (int*)(CTopRule*)this.m_native + 12 / sizeof(int);
                    num = *mNative;
                }
                return num;
            }
            set
            {
                if ((CTopRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CTopRule*)this.m_native + 12 / sizeof(int);
                    *mNative = value;
                }
            }
        }

        public int DestSubType
        {
            get
            {
                int num;
                if ((CTopRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // 20 / sizeof(int) is 5: bytes 20..23, just before the two-byte TopoType at
                    // 24.
                    int* mNative = (int*)(CTopRule*)this.m_native + 20 / sizeof(int);
                    num = *mNative;
                }
                return num;
            }
            set
            {
                if ((CTopRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CTopRule*)this.m_native + 20 / sizeof(int);
                    *mNative = value;
                }
            }
        }

        public string Name
        {
            get
            {
                string empty;
                if ((CTopRule*)this.m_native == null)
                {
                    empty = string.Empty;
                }
                else
                {
                    // The name starts at byte 26, straight after the short TopoType.
                    empty = new string((sbyte*)(CTopRule*)this.m_native + 26 / sizeof(sbyte));
                }
                return empty;
            }
            set
            {
                sbyte* value1;
                // Null or empty names are skipped, so the name cannot be blanked through this
                // setter.
                if ((CTopRule*)this.m_native != null && !string.IsNullOrEmpty(value))
                {
                    value1 = Module1.ManagedString2UnmanagedStringA(value);
                    if (value1 != null)
                    {
                        // The cap of 166 (192 − 26) is the whole slot. lstrcpynA copies at most
                        // 165 characters and writes a terminator, so a 300-character name keeps
                        // its first 165.
                        Module1.lstrcpynA((sbyte*)(CTopRule*)this.m_native + 26 / sizeof(sbyte), value1, 192 - 26);
                        Module1.dyb(value1);
                    }
                }
            }
        }

        public ValueType Guid
        {
            set
            {
            }
        }

        public TopoRuleType TopoType
        {
            get
            {
                TopoRuleType topoRule;
                if ((CTopRule*)this.m_native == null)
                {
                    topoRule = TopoRuleType.TopoRuleAny;
                }
                else
                {
                    // Read as a 16-bit value at byte 24 and cast to TopoRuleType.
                    topoRule = (TopoRuleType)(*(short*)((sbyte*)(CTopRule*)this.m_native + 24 / sizeof(sbyte)));
                }
                return topoRule;
            }
            set
            {
                // Stored in the same two bytes the getter reads, narrowed to short.
                if ((CTopRule*)this.m_native != null)
                {
                    *(short*)((sbyte*)(CTopRule*)this.m_native + 24 / sizeof(sbyte)) = (short)value;
                }
            }
        }

        public void ReleaseUnmanaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            if (!flag)
            {
                return;
            }
            // The finally block disposes the holder even if ReleaseUnmanaged throws.
            try
            {
                this.ReleaseUnmanaged();
            }
            finally
            {
                this.m_native.Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new TopoRule with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe TopoRule()
        {
            this.m_native = new TopRuleNative();
            this.m_native.op_Assign(Module1.gdb_New<CTopRule>());
        }
    }
}
