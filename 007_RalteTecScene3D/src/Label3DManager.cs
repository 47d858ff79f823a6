/*
 * Manages 3D text labels through a native label display created in the constructor. Methods taking
 * a name or file path turn it into a native sbyte buffer with
 * Module1.ManagedString2UnmanagedStringA, pass it to the native object, then free it with
 * Module1.delete. Each method exits early when m_label is null, and disposal calls CloseFile(0) on
 * the native object.
 */
using System;
using RalteTec.GeoObjects.Geometry;


namespace RalteTec.Scene3D
{
    /// <summary>
    /// 三维文本图层管理类
    /// </summary>
    public class Label3DManager : IDisposable
    {
        private unsafe CG3DLabelDisplay* m_label;

        public unsafe Label3DManager()
        {
            // If this returns null, every method exits early, and Pick then returns string.Empty.
            m_label = Module1.G3DLabelDisplay_New();
        }

        private  unsafe void OnDispose(bool disposing)
        {
            if (m_label != null) m_label->CloseFile(0);
        }

        /// <summary>
        /// 更新文本位置
        /// </summary>
        public void UpdateLabelPos(string name, Dot3D pos)
        {

        }

        /// <summary>
        /// 删除文本
        /// </summary>
        public unsafe void RemoveLabel(string name)
        {
            if (m_label == null) return;
            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);

            m_label->RemoveText(pName);

            // The buffer is freed as soon as the native call returns, so the native side must not
            // keep the pointer.
            if (pName != null) Module1.delete(pName);
        }

        /// <summary>
        /// 清空
        /// </summary>
        public unsafe void RemoveLabelAll()
        {
            if (m_label == null) return;

            m_label->Clear();
        }

        /// <summary>
        /// 拾取文本标识
        /// </summary>
        public unsafe string Pick(int x,int y)
        {
            if (m_label == null) return string.Empty;

            sbyte* p = m_label->Pick(x,y);

            // A null native result is reported as string.Empty, the same value given when m_label
            // is null. Otherwise the native text is copied into a new managed string.
            if (p == null) return string.Empty;

            return new string(p);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public unsafe void Save(string xmlFile)
        {
            if (m_label == null) return;

            sbyte* pName = Module1.ManagedString2UnmanagedStringA(xmlFile);

            m_label->SaveFile(pName);

            if (pName != null) Module1.delete(pName);
        }

        /// <summary>
        /// 读取 
        /// </summary>
        public unsafe void Load(string xmlFile)
        {
            if (m_label == null) return;

            sbyte* pName = Module1.ManagedString2UnmanagedStringA(xmlFile);

            m_label->LoadFile(pName);

            if (pName != null) Module1.delete(pName);
        }

        /// <summary>
        /// 设置当前分屏窗口
        /// </summary>
        public unsafe void SetActiveView(SceneControl control)
		{
            if (control == null)return;

            if (m_label != null)
            {
                IntPtr sceneView = control.SceneView;
                // The control's SceneView IntPtr is reinterpreted as a CGSceneView pointer, with
                // no check that it is non-zero.
                m_label->SetView((CGSceneView*)sceneView.ToPointer());
            }
            
		}

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose(disposing);
            }
            else
            {
                OnDispose(disposing);
            }
        }

        public void Dispose()
        {
            // Dispose(true) runs OnDispose, and SuppressFinalize then tells the garbage collector
            // not to finalize this object.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
