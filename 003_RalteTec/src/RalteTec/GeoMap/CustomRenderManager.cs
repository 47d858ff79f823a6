/*
 * Wraps a native CGCustomRenderManager pointer obtained from Module1.ebf. The constructor is
 * private, so CreateInstance is the only way to get an instance, and it returns null instead of a
 * wrapper around a null pointer. Each query checks the pointer first and returns -1 when it is
 * missing, so callers must read -1 as "no manager" rather than as a count.
 */
using System;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 自定义渲染分析处理类
    /// </summary>
    public class CustomRenderManager
    {
        /// <summary>
        /// 非托管类镶嵌管理器指针
        /// </summary>
        private unsafe CGCustomRenderManager* m_native;

        /// <summary>
        /// 构造函数(内部方法,不允许客户端调用)
        /// </summary>
        /// <param name="handle">指针对象</param>
        private unsafe CustomRenderManager(IntPtr handle)
        {
            this.m_native = null;
            // The handle is stored as given; the wrapper keeps no flag about who owns the native
            // object.
            this.m_native = (CGCustomRenderManager*)handle.ToPointer();
        }

        /// <summary>
        /// 获取用户自定义渲染模式索引个数
        /// </summary>
        /// <returns>自定义模块的个数</returns>
        public unsafe int GetCustomRenderCount()
        {
            int result;
            if (this.m_native != null)
            {
                result = Module1.ebk(this.m_native);
            }
            else
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        ///  判断指定类型有没有自定义渲染
        /// </summary>
        /// <param name="dataType">类型</param>
        /// <returns>大于0自定义渲染列表中该类型的自定义渲染的个数</returns>
        public unsafe int GetCustomRenderCountFromType(short dataType)
        {
            int result;
            if (this.m_native != null)
            {
                result = Module1.ebj(this.m_native, dataType);
            }
            else
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// 释放用户自定义渲染参数
        /// </summary>
        /// <param name="baseInfo">基本图层类型</param>
        /// <param name="handle">插件数据</param>
        public unsafe int FreeCustomRender(CustomBaseInfo baseInfo, IntPtr handle)
        {
            int result;
            // Any missing input yields -1 before any pointer is read, so a null baseInfo never
            // reaches baseInfo.Handle.
            if (this.m_native == null || baseInfo == null || handle == IntPtr.Zero)
            {
                result = -1;
            }
            else
            {
                IntPtr handle2 = baseInfo.Handle;
                GCustomBaseInfo* info = (GCustomBaseInfo*)handle2.ToPointer();
                GLayerRender* render = (GLayerRender*)handle.ToPointer();
                // A CustomBaseInfo whose Handle is IntPtr.Zero also yields -1 instead of reaching
                // Module1.ebg.
                result = ((info != null && render != null) ? Module1.ebg(this.m_native, info, render) : -1);
            }
            return result;
        }

        /// <summary>
        /// 创建实例并返回此实例
        /// </summary>
        /// <returns>CustomRenderManager实例</returns>
        public unsafe static CustomRenderManager CreateInstance()
        {
            CGCustomRenderManager* tmpManager = Module1.ebf();
            CustomRenderManager result;
            // A null result from Module1.ebf gives a null return, so callers must check before
            // use.
            if (tmpManager == null)
            {
                result = null;
            }
            else
            {
                IntPtr handle = new IntPtr((void*)tmpManager);
                result = new CustomRenderManager(handle);
            }
            return result;
        }
    }

}
