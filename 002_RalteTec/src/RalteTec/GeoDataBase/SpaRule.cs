/*
 * Exposes a native CSpaRule record as rule properties by reading and writing fixed byte offsets
 * through the pointer held in a SpaRuleHandle. The ints sit at bytes 8, 12, 24 and 28 and a double
 * at 16, followed by help text from byte 32 to the end of the record. Every getter returns zero or
 * an empty string when no record is held, and every setter then does nothing. Dispose hands the
 * record to the holder for release.
 */
using RalteTec;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    public unsafe class SpaRule : IRule, IDisposable
    {
        /// <summary>
        /// Created in the constructor and never replaced; the accessors cast it to CSpaRule*
        /// through its implicit conversion.
        /// </summary>
        private readonly SpaRuleHandle m_native;

        public virtual IntPtr Handle
        {
            get
            {
                return new IntPtr((void*)(CSpaRule*)this.m_native);
            }
        }

        public virtual RuleType Type
        {
            get
            {
                return RuleType.Spa;
            }
        }

        public virtual string HelpString
        {
            get
            {
                string empty;
                if ((CSpaRule*)this.m_native == null)
                {
                    empty = string.Empty;
                }
                else
                {
                    // The text runs from byte 32 to the end of the CSpaRule record.
                    empty = new string((sbyte*)(CSpaRule*)this.m_native + 32 / sizeof(sbyte));
                }
                return empty;
            }
            set
            {
                sbyte* value1;
                if ((CSpaRule*)this.m_native != null && value != null)
                {
                    value1 = Module1.ManagedString2UnmanagedStringA(value);
                    if (value1 != null)
                    {
                        // The copy length is the smaller of the string with its terminator and the
                        // bytes left after offset 32. For "abc" that is 4 bytes, and a string
                        // longer than the tail is cut to fit with a terminator.
                        Module1.lstrcpynA((sbyte*)(CSpaRule*)this.m_native + 32 / sizeof(sbyte), value1, Math.Min((int)Module1.strlen(value1) + 1, sizeof(CSpaRule) - 32));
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

        public virtual int SubType
        {
            get
            {
                int num;
                if ((CSpaRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // Index 2 of an int pointer is bytes 8..11; SpaRel follows at index 3, bytes
                    // 12..15.
                    int* mNative = (int*)(CSpaRule*)this.m_native + 2;
                    num = *mNative;
                }
                return num;
            }
            set
            {
                // Negative values are dropped silently; for example, SubType = -1 leaves the
                // stored value unchanged. SpaRel, RefClsID and RefSubType follow the same rule.
                if ((CSpaRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CSpaRule*)this.m_native + 2;
                    *mNative = value;
                }
            }
        }

        public virtual int SpaRel
        {
            get
            {
                int num;
                if ((CSpaRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    int* mNative = (int*)(CSpaRule*)this.m_native + 3;
                    num = *mNative;
                }
                return num;
            }
            set
            {
                if ((CSpaRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CSpaRule*)this.m_native + 3;
                    *mNative = value;
                }
            }
        }

        public virtual double Distance
        {
            get
            {
                double num;
                if ((CSpaRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // Index 2 of a double pointer is bytes 16..23, between SpaRel (ending at 15)
                    // and RefClsID (at 24).
                    double* mNative = (double*)(CSpaRule*)this.m_native + 2;
                    num = *mNative;
                }
                return num;
            }
            set
            {
                // Unlike the int setters, this one has no range check, so any double, including a
                // negative one, is stored.
                if ((CSpaRule*)this.m_native != null)
                {
                    double* mNative = (double*)(CSpaRule*)this.m_native + 2;
                    *mNative = value;
                }
            }
        }

        public virtual int RefClsID
        {
            get
            {
                int num;
                if ((CSpaRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // Index 6 is bytes 24..27, right after the double.
                    int* mNative = (int*)(CSpaRule*)this.m_native + 6;
                    num = *mNative;
                }
                return num;
            }
            set
            {
                if ((CSpaRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CSpaRule*)this.m_native + 6;
                    *mNative = value;
                }
            }
        }

        public virtual int RefSubType
        {
            get
            {
                int num;
                if ((CSpaRule*)this.m_native == null)
                {
                    num = 0;
                }
                else
                {
                    // 28 / sizeof(int) is 7, so this uses bytes 28..31, the last int before the
                    // help text at 32.
                    int* mNative = (int*)(CSpaRule*)this.m_native + 28 / sizeof(int);
                    num = *mNative;
                }
                return num;
            }
            set
            {
                if ((CSpaRule*)this.m_native != null && value >= 0)
                {
                    int* mNative = (int*)(CSpaRule*)this.m_native + 28 / sizeof(int);
                    *mNative = value;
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
            // Running the holder's Dispose in finally releases the record even if ReleaseUnmanaged
            // throws; the false path is left to the holder.
            try
            {
                this.ReleaseUnmanaged();
            }
            finally
            {
                ((IDisposable)this.m_native).Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new SpaRule with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe SpaRule()
        {
            this.m_native = new SpaRuleHandle();
            this.m_native.op_Assign(Module1.gdb_New<CSpaRule>());
        }
    }
}
