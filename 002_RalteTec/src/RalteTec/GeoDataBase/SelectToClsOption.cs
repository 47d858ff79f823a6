/*
 * SelectToClsOption holds a native CSelectToCls in a SelectToClsHandle and records, on the managed
 * side, which options have been set. SetOption maps each SelToClsType to a bit in m_seltype, a
 * slot in m_selval and a numeric code passed to Module1.euq. GetOption rebuilds its answer only
 * from m_seltype and m_selval and does not read the native record back.
 */
using System;


namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// SelectToClsOption  选择要素到图层的选项管理类
    /// </summary>
    public class SelectToClsOption : IDisposable
    {
        private readonly SelectToClsHandle m_native;
        /// <summary>
        /// Bits 1, 2, 4, 8, 16, 32 and 64 stand for CopyMode, CursorType, HasContract, HasInfo,
        /// NoAtt, UseCluster and UseOrigObjID. A bit stays set once any value has been stored for
        /// that option.
        /// </summary>
        private SByte m_seltype;
        /// <summary>
        /// Index 0 to 6 holds the last value given for each option, in the same order as the bits
        /// of m_seltype.
        /// </summary>
        private int[] m_selval;

        /// <summary>
        /// 返回Handle
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                CSelectToCls* ptr2;
                IntPtr ptr3 = new IntPtr((void*)((CSelectToCls*)m_native));
                ptr2 = (CSelectToCls*)ptr3.ToPointer();
                IntPtr ptr4 = new IntPtr((void*)ptr2);
                return ptr4;
            }
        }

        /// <summary>
        /// Returns euq's result, or 0 when there is no native record or the type is not listed.
        /// </summary>
        public unsafe int SetOption(SelToClsType seltype, int selval)
        {
            if ((CSelectToCls*)m_native == null)
                return 0;

            int lret = 0;
            switch ((seltype))
            {
              
                case SelToClsType.CopyMode:
                    m_seltype |= (SByte)1;
                    m_selval[0] = selval;
                    // Code 16 is sent with the value narrowed to SByte, so values outside
                    // -128..127 wrap; for example, 300 becomes 44.
                    lret = Module1.euq(m_native, 16, (SByte)selval);
                    break;

                case SelToClsType.CursorType:

                    m_seltype |= (SByte)2;
                    m_selval[1] = selval;
                    // The values 0, 1 and 2 are sent as 1, 2 and 4. Any other value is still
                    // recorded in m_seltype and m_selval, but euq is not called and 0 is returned.
                    if (selval == 0)
                        lret = Module1.euq(m_native, 1024, 1);
                    else if (selval == 1)
                        lret = Module1.euq(m_native, 1024, 2);
                    else if (selval == 2)
                        lret = Module1.euq(m_native, 1024, 4);

                    break;
          
                case SelToClsType.HasContract:
                    m_seltype |= (SByte)4;
                    m_selval[2] = selval;

                    // The remaining options send codes 64 (HasContract), 32 (HasInfo), 128
                    // (NoAtt), 4 (UseCluster) and 8 (UseOrigObjID), each with the value narrowed
                    // to SByte.
                    lret = Module1.euq(m_native, 64, (SByte)selval);
                    break;
          
                case SelToClsType.HasInfo:
                    m_seltype |= (SByte)8;
                    m_selval[3] = selval;

                    lret = Module1.euq(m_native, 32, (SByte)selval);
                    break;

                case SelToClsType.NoAtt:
                    m_seltype |= (SByte)16;
                    m_selval[4] = selval;

                    lret = Module1.euq(m_native, 128, (SByte)selval);
                    break;
          
                case SelToClsType.UseCluster:
                    m_seltype |= (SByte)32;
                    m_selval[5] = selval;

                    lret = Module1.euq(m_native, 4, (SByte)selval);
                    break;
          
                case SelToClsType.UseOrigObjID:
                    m_seltype |= (SByte)64;
                    m_selval[6] = selval;

                    lret = Module1.euq(m_native, 8, (SByte)selval);
                    break;
           
                default:
                    lret = 0;
                    break;
            }

            return lret;
        }


        /// <summary>
        /// Both arrays always have seven slots. A slot holds the option type and its value only
        /// when that option's bit is set; otherwise it holds UnKnown and 0. For example, after only
        /// SetOption(HasInfo, 1), selarr[3] is HasInfo and selvalarr[3] is 1. A missing native
        /// record returns null and sets selvalarr to null.
        /// </summary>
        public unsafe  SelToClsType[] GetOption(out  int[] selvalarr)
        {
            SelToClsType[] selarr = null;
            selvalarr = null;
            //Param check
            if ((CSelectToCls*)m_native == null)
                return null;

            selarr = new SelToClsType[7] { SelToClsType.UnKnown, SelToClsType.UnKnown, SelToClsType.UnKnown, SelToClsType.UnKnown, SelToClsType.UnKnown, SelToClsType.UnKnown, SelToClsType.UnKnown };
            selvalarr = new int[7] { 0, 0, 0, 0, 0, 0, 0 };

            if ((m_seltype & 1) != 0)
            {
                selarr[0] = SelToClsType.CopyMode;
                selvalarr[0] = m_selval[0];
            }
            if ((m_seltype & 2) != 0)
            {
                selarr[1] = SelToClsType.CursorType;
                selvalarr[1] = m_selval[1];
            }
            if ((m_seltype & 4) != 0)
            {
                selarr[2] = SelToClsType.HasContract;
                selvalarr[2] = m_selval[2];
            }
            if ((m_seltype & 8) != 0)
            {
                selarr[3] = SelToClsType.HasInfo;
                selvalarr[3] = m_selval[3];
            }
            if ((m_seltype & 16) != 0)
            {
                selarr[4] = SelToClsType.NoAtt;
                selvalarr[4] = m_selval[4];
            }
            if ((m_seltype & 32) != 0)
            {
                selarr[5] = SelToClsType.UseCluster;
                selvalarr[5] = m_selval[5];
            }
            if ((m_seltype & 64) != 0)
            {
                selarr[6] = SelToClsType.UseOrigObjID;
                selvalarr[6] = m_selval[6];
            }

            return selarr;
        }

        public void DisposeManaged()
        {
        }

        protected virtual void Dispose(bool b)
        {
            // With false nothing is released.
            if (b)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Dispose 方法
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new SelectToClsOption with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe SelectToClsOption()
        {
            this.m_native = new SelectToClsHandle();
            // The pointer from gdb_New is attached while _bFree is true, so disposing this object
            // frees it.
            this.m_native.op_Assign(Module1.gdb_New<CSelectToCls>());
        }
    }
}
