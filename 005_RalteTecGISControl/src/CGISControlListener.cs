/*
 * Keeps one unmanaged function pointer per control event and lets a caller register a handler by
 * event kind. SetAddress picks the field for the given EventType, overwrites whatever pointer it
 * held, and marks the listener as active. Module1.SetEventCallback does the same per-event
 * dispatch by writing to fixed byte offsets of a CGISControlListener pointer instead of naming the
 * fields.
 */
namespace RalteTec.GISControl
{
	public unsafe struct CGISControlListener
	{
        /// <summary>
        /// Always returns true, whatever the type. An EventType with no matching case leaves every
        /// slot unchanged but still sets the listen flag. Passing null stores null in that event's
        /// slot.
        /// </summary>
        public bool SetAddress(void* fun, EventType type)
        {
            switch (type)
            {
                case EventType.Click:
                    m_Click = fun;
                    break;
                case EventType.Destroy:
                    m_Destroy = fun;
                    break;
                case EventType.DblClick:
                    m_DblClk = fun;
                    break;
                case EventType.CurrentTool:
                    m_CurrentTool = fun;
                    break;
                case EventType.KeyDown:
                    m_KeyDown = fun;
                    break;
                case EventType.KeyPress:
                    m_KeyPress = fun;
                    break;
                case EventType.KeyUp:
                    m_KeyUp = fun;
                    break;
                case EventType.MouseDown:
                    m_MouseDown = fun;
                    break;
                case EventType.MouseHover:
                    m_MouseHover = fun;
                    break;
                case EventType.MouseMove:
                    m_MouseMove = fun;
                    break;
                case EventType.MouseUp:
                    m_MouseUp = fun;
                    break;
                case EventType.Resize:
                    m_Resize = fun;
                    break;
                case EventType.Size:
                    m_Size = fun;
                    break;
                case EventType.OnDraw:
                    m_Draw = fun;
                    break;
                case EventType.Paint:
                    m_Paint = fun;
                    break;
                case EventType.SetFocus:
                    m_SetFocus = fun;
                    break;
                case EventType.KillFocus:
                    m_KillFocus = fun;
                    break;
                // MouseClick and PointToPoint have no slot here, so registering them only switches
                // the listener on.
                case EventType.MouseClick:
                    break;
                case EventType.PointToPoint:
                    break;
                case EventType.DragDrop:
                    m_DragDrop = fun;
                    break;
                case EventType.GoogleAddressToPoint:
                    m_GoogleAddressToPoint = fun;
                    break;
                case EventType.GetPolygonArea:
                    m_GetPolygonArea = fun;
                    break;
            }

            // Set after every call, including calls that stored nothing. Nothing in this struct
            // ever resets it.
            m_ListenFlag = true;
            return true;
        }

        /// <summary>
        /// Each slot holds a raw address given by the caller; the struct neither checks nor frees
        /// what it points to.
        /// </summary>
        private void* m_Click;
        private void* m_Destroy;
        private void* m_DblClk;
        private void* m_CurrentTool;
        private void* m_GetPolygonArea;
        private void* m_KeyDown;
        private void* m_KeyPress;
        private void* m_KeyUp;
        private void* m_MouseDown;
        private void* m_MouseHover;
        private void* m_MouseMove;
        private void* m_MouseUp;
        private void* m_Paint;
        private void* m_Resize;
        private void* m_Size;
        private void* m_Draw;
        private void* m_SetFocus;
        private void* m_KillFocus;
        private void* m_DragDrop;
        private void* m_GoogleAddressToPoint;
        private bool m_ListenFlag;
    }
}
