/*
 * Hosts a native attribute grid inside a Windows Forms user control and exposes its settings,
 * column visibility and displayed data through managed members. The grid is created through
 * Module1.GRID_Create on the control's Load event, resized to the client area on SizeChanged, and
 * destroyed through ReleaseGridControl when the control is disposed. Every property and method
 * first checks the grid pointer, so before Load, in design mode or after disposal, reads return
 * false, 0, Color.Empty or IntPtr.Zero, and writes are dropped. SetXCls hands the native handles
 * of a vector class and a record set to the grid and keeps the managed objects for GetXCls. The
 * events are raised through the protected raise_ methods, which the private On methods call.
 */
namespace RalteTec.GISControl
{
    using RalteTec.GeoDataBase;
    using std;

    /// <summary>
    /// 属性窗口用来显示和编辑属性数据，把属性数据以表格形式显示出来，以表格为单位进行编辑。不同的行表示不同的记录，
    /// 不同的列表示不同的属性项。属性数据表列类型是空间数据的属性类型。
    /// </summary>
    public partial class AttControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Native grid owned by this control: null until AttControl_Load creates it, and null again
        /// after ReleaseGridControl destroys it. Every member tests it against null before passing
        /// it to Module1, so that test is the only guard against calling into a grid that does not
        /// exist.
        /// </summary>
        private unsafe CGisGridCtrl* m_gisGridCtrl;
        /// <summary>
        /// Managed vector class from the last SetXCls call that succeeded; GetXCls returns it and
        /// ReleaseGridControl clears it. A failed SetXCls leaves it unchanged.
        /// </summary>
        private IVectorCls m_pDispCls;
        /// <summary>
        /// Managed record set paired with m_pDispCls; it is set, read and cleared together with
        /// that field.
        /// </summary>
        private RecordSet m_pDispSet;
        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so it stays null unless other
        /// code sets it, and ReleaseGridControl disposes it only when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;

        /// AttEndEditEventHandler：处理AttControl的AttEndEdit事件的方法。
        /// 当用户或程序代码完成编辑任务后发生该事件。
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttEndEditEventArgs
        public delegate void AttEndEditEventHandler(object sender, RalteTec.GISControl.AttCommEventArgs e);
        /// AttLBtDownEventHandler：处理AttControl的AttLButtonDown事件的方法。
        /// 当用户或程序代码按下鼠标的左键后发生该事件。 
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttLBtDownEventArgs。
        public delegate void AttLBtDownEventHandler(object sender, RalteTec.GISControl.AttCommEventArgs e);
        /// AttLBtUpEventHandler：处理AttControl的AttLButtonUp事件的方法。
        /// 当用户或程序代码放开鼠标的左键后发生该事件。
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttLBtUpEventArgs
        public delegate void AttLBtUpEventHandler(object sender, RalteTec.GISControl.AttCommEventArgs e);
        /// AttLDbClickEventHandler：处理AttControl的AttLDbClick事件的方法。
        /// 当用户或程序代码双击鼠标左键后发生该事件。
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttLDbClickEventArgs
        public delegate void AttLDbClickEventHandler(object sender, RalteTec.GISControl.AttCommEventArgs e);
        /// AttMouseMoveEventHandler：处理AttControl的AttMouseMove事件的方法。
        /// 当用户或程序代码移动鼠标时发生该事件。
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttMouseMoveEventArgs。
        public delegate void AttMouseMoveEventHandler(object sender, RalteTec.GISControl.AttCommEventArgs e);
        /// AttRBtDownEventHandler：处理AttControl的AttRButtonDown事件的方法。
        /// 当用户或程序代码按下鼠标的右键后发生该事件。
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttRBtDownEventArgs
        public delegate void AttRBtDownEventHandler(object sender, RalteTec.GISControl.AttCommEventArgs e);
        /// AttRBtUpEventHandler：处理AttControl的AttRButtonUp事件的方法。
        /// 当用户或程序代码放开鼠标的右键后发生该事件。
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttRBtUpEventArgs。
        public delegate void AttRBtUpEventHandler(object sender, RalteTec.GISControl.AttCommEventArgs e);
        /// AttSelRowChangedEventHandler：处理AttControl的AttSelRowChanged事件的方法。
        /// 当用户或程序代码更改属性窗口当前选择的行时发生该事件。
        /// Parameters
        /// sender:触发该事件的对象
        /// e：包含事件数据的AttSelRowEventArgs。
        public delegate void AttSelRowChangedEventHandler(object sender, RalteTec.GISControl.AttSelRowEventArgs e);

        // Methods

        /// 重写Dispose方法,清理掉控件中的所有资源
        /// Parameters:
        /// disposing:如果正在释放资源，为true。如果正在终结，为false。
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit Dispose path touches the native grid and the managed fields; the
            // finalizer path goes straight to the base class.
            if (disposing)
            {
                // The try/finally makes the base UserControl dispose its window and resources even
                // when GRID_Destroy or components.Dispose throws.
                try
                {
                    this.ReleaseGridControl();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // When called from the finalizer (disposing == false), ReleaseGridControl is not
                // called, so the grid pointer and the two display fields are left as they are.
                base.Dispose(false);
            }
        }

        /// 构造属性窗口: the grid itself is made when the control loads.
        public unsafe AttControl()
        {
            // All three fields start empty, so every property reads its default until the Load
            // event has created the grid.
            this.m_gisGridCtrl = null;
            this.m_pDispCls = null;
            this.m_pDispSet = null;
            // Besides setting the size and scaling, InitializeComponent subscribes AttControl_Load
            // and AttControl_SizeChanged; without those subscriptions the grid would never be
            // created or resized.
            this.InitializeComponent();
        }

        /// 创建属性表格: the native grid is made in this control's window when the control loads.
        private unsafe void AttControl_Load(object sender, System.EventArgs e)
        {
            // In the designer no native grid is made, and the non-null test keeps a second Load
            // from creating a second grid and losing the pointer to the first.
            if (this.DesignMode || (this.m_gisGridCtrl != null))
            {
                return;
            }
            // Reading this.Handle gives the control's window handle (Windows Forms creates it if
            // it does not exist yet), and the grid is created inside that window. The pointer
            // returned is stored as-is, so if GRID_Create returns null, the control behaves as if
            // no grid existed.
            this.m_gisGridCtrl = Module1.GRID_Create((HWND__*) this.Handle.ToPointer());
        }

        /// The native grid fills the control, so it follows the control's size.
        private unsafe void AttControl_SizeChanged(object sender, System.EventArgs e)
        {
            // SizeChanged can fire before Load or after disposal; the null test skips the call
            // while no grid exists.
            if (this.m_gisGridCtrl != null)
            {
                // ClientSize leaves out borders, so the grid covers exactly the drawable area; for
                // the default 320 x 188 control without a border both numbers pass unchanged.
                Module1.GRID_Resize(this.m_gisGridCtrl, this.ClientSize.Width, this.ClientSize.Height);
            }
        }

        /// Destroys the native grid and forgets the class and record set it showed; a second call
        /// does nothing.
        private unsafe void ReleaseGridControl()
        {
            // GRID_Destroy runs only for a live pointer, and the pointer is cleared straight
            // after, so later property calls see null instead of a destroyed grid.
            if (this.m_gisGridCtrl != null)
            {
                Module1.GRID_Destroy(this.m_gisGridCtrl);
                this.m_gisGridCtrl = null;
            }
            // The managed class and record set are dropped so that GetXCls no longer hands out
            // objects that were bound to the destroyed grid.
            this.m_pDispCls = null;
            this.m_pDispSet = null;
            if (this.components != null)
            {
                // The container is disposed on every call that finds it non-null, whether or not a
                // grid existed.
                this.components.Dispose();
            }
        }

        /// 在初始化时调用，无需手动调用
        protected void InitializeComponent()
        {
            this.SuspendLayout();
            System.Drawing.SizeF ef = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleDimensions = ef;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AttControl";
            System.Drawing.Size size = new System.Drawing.Size(320, 0xbc);
            this.Size = size;
            this.Load += new System.EventHandler(this.AttControl_Load);
            this.SizeChanged += new System.EventHandler(this.AttControl_SizeChanged);
            this.ResumeLayout(false);
        }

        /// 用户或程序代码按下鼠标的左键后触发鼠标左键按下
        /// Parameters: e:包含事件数据的AttLBtDownEventArgs

        private void OnLBtDown(AttCommEventArgs e)
        {
            // Forwards with this control as sender; the left-button down, left-button up,
            // mouse-move, right-button down, right-button up, end-edit and row-change wrappers
            // below follow the same one-line pattern.
            this.raise_AttLButtonDown(this, e);
        }

        /// 触发绑定到AttLButtonUp的所有事件处理程序
        /// 用户或程序代码放开鼠标的左键后触发鼠标左键抬起
        /// Parameters: e:包含事件数据的AttLBtUpEventArgs
        private void OnLBtUp(AttCommEventArgs e)
        {
            // Raises AttLButtonUp through raise_AttLButtonUp, passing this control as the sender.
            this.raise_AttLButtonUp(this, e);
        }

        /// 触发绑定到AttMouseMove的所有事件处理程序
        /// 用户或程序代码移动鼠标
        /// Parameters: e:包含事件数据的AttMouseMoveEventArgs
        private void OnMouseMove(AttCommEventArgs e)
        {
            // Raises AttMouseMove, the control's own mouse-move event.
            this.raise_AttMouseMove(this, e);
        }

        /// 触发绑定到AttRButtonDown的所有事件处理程序
        /// 用户或程序代码按下鼠标的右键后触发鼠标右键按下
        /// Parameters: e:包含事件数据的AttRBtDownEventArgs
        private void OnRBtDown(AttCommEventArgs e)
        {
            // Raises AttRButtonDown through raise_AttRButtonDown.
            this.raise_AttRButtonDown(this, e);
        }

        /// 触发绑定到AttRButtonUp的所有事件处理程序
        /// 用户或程序代码放开鼠标的右键后触发事件
        /// Parameters: e:包含事件数据的AttRBtUpEventArgs
        private void OnRBtUp(AttCommEventArgs e)
        {
            // Raises AttRButtonUp through raise_AttRButtonUp.
            this.raise_AttRButtonUp(this, e);
        }

        /// 触发绑定到AttEndEdit的所有事件处理程序
        /// 用户或程序代码完成编辑任务后触发事件
        /// Parameters: e:包含事件数据的AttEndEditEventArgs
        private void OnEndEdit(AttCommEventArgs e)
        {
            // Raises AttEndEdit through raise_AttEndEdit.
            this.raise_AttEndEdit(this, e);
        }

        /// 触发绑定到AttSelRowChanged的所有事件处理程序
        /// 用户或程序代码更改属性窗口当前选择的行时触发事件
        /// Parameters: e:包含事件数据的AttSelRowEventArgs
        private void OnSelRowChanged(AttSelRowEventArgs e)
        {
            // Uses the only event whose argument type is AttSelRowEventArgs instead of
            // AttCommEventArgs.
            this.raise_AttSelRowChanged(this, e);
        }

        /// 触发绑定到AttLButtonDown的所有事件处理程序
        protected void raise_AttLButtonDown(object sender, AttCommEventArgs e)
        {
            // Copying the event's delegate to a local first means that a handler removed between
            // the null test and the call cannot make the call go through a null reference.
            RalteTec.GISControl.AttControl.AttLBtDownEventHandler handler = this.AttLButtonDown;
            // With no subscribers the event field is null and nothing is raised.
            if (handler != null)
            {
                // The caller's sender is passed on unchanged, so derived classes may raise the
                // event on behalf of another object.
                handler(sender, e);
            }
        }

        /// 触发绑定到AttLButtonUp的所有事件处理程序
        protected void raise_AttLButtonUp(object sender, AttCommEventArgs e)
        {
            RalteTec.GISControl.AttControl.AttLBtUpEventHandler handler = this.AttLButtonUp;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// 触发绑定到AttLDbClick的所有事件处理程序
        protected void raise_AttLDbClick(object sender, AttCommEventArgs e)
        {
            // AttLDbClick is raised only through this protected method, with the same
            // copy-then-test pattern.
            RalteTec.GISControl.AttControl.AttLDbClickEventHandler handler = this.AttLDbClick;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// 触发绑定到AttRButtonDown的所有事件处理程序
        protected void raise_AttRButtonDown(object sender, AttCommEventArgs e)
        {
            RalteTec.GISControl.AttControl.AttRBtDownEventHandler handler = this.AttRButtonDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// 触发绑定到AttRButtonUp的所有事件处理程序
        protected void raise_AttRButtonUp(object sender, AttCommEventArgs e)
        {
            RalteTec.GISControl.AttControl.AttRBtUpEventHandler handler = this.AttRButtonUp;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// 触发绑定到AttMouseMove的所有事件处理程序
        protected void raise_AttMouseMove(object sender, AttCommEventArgs e)
        {
            RalteTec.GISControl.AttControl.AttMouseMoveEventHandler handler = this.AttMouseMove;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// 触发绑定到AttEndEdit的所有事件处理程序
        protected void raise_AttEndEdit(object sender, AttCommEventArgs e)
        {
            RalteTec.GISControl.AttControl.AttEndEditEventHandler handler = this.AttEndEdit;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// 触发绑定到AttSelRowChanged的所有事件处理程序
        protected void raise_AttSelRowChanged(object sender, AttSelRowEventArgs e)
        {
            // The same pattern, but the delegate and the argument type are the row-change ones.
            RalteTec.GISControl.AttControl.AttSelRowChangedEventHandler handler = this.AttSelRowChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        // Properties

        /// 属性框是否可以编辑
        [System.ComponentModel.Description("设置/获取属性能否进行编辑")]
        public unsafe bool EditEnable
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int num2;
                int num = 0;
                // With no grid, editing reads as disabled.
                if (this.m_gisGridCtrl == null)
                {
                    return false;
                }
                // Module1.beg takes the grid pointer typed as CGisGridCtrl*, while most other
                // calls cast it to CGridCtrl*.
                num = Module1.beg(this.m_gisGridCtrl);
                // Only an exact 1 maps to true; 0, 2 or -1 from the native side all read as false.
                if (num == 1)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                return (num2 != 0);
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (this.m_gisGridCtrl != null)
                {
                    int num;
                    // The bool is sent as 1 or 0, the same values the getter treats as true and
                    // false.
                    if (value)
                    {
                        num = 1;
                    }
                    else
                    {
                        num = 0;
                    }
                    // Without a grid the assignment is silently lost, and it is not replayed after
                    // Load.
                    Module1.bef(this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取是否选择行是否总是高亮
        [System.ComponentModel.Description("设置/获取是否选择行是否总是高亮")]
        public unsafe bool SelectionAlways
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int num2;
                int num = 0;
                if (this.m_gisGridCtrl == null)
                {
                    return false;
                }
                // The grid pointer is cast to CGridCtrl* for this and the remaining property
                // calls.
                num = Module1.bee((CGridCtrl*) this.m_gisGridCtrl);
                // As with EditEnable, only a native result of exactly 1 reads as true.
                if (num == 1)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                return (num2 != 0);
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (this.m_gisGridCtrl != null)
                {
                    int num;
                    if (value)
                    {
                        num = 1;
                    }
                    else
                    {
                        num = 0;
                    }
                    // Writes 1 or 0; no grid means the value is dropped.
                    Module1.bed((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取行高
        [System.ComponentModel.Description("设置/获取行高")]
        public unsafe int RowHeight
        {
            get
            {
                if (this.m_gisGridCtrl == null)
                {
                    // 0 here means "no grid", not a real row height.
                    return 0;
                }
                return Module1.bec((CGridCtrl*) this.m_gisGridCtrl);
            }
            set
            {
                // Negative heights are ignored without an error, so setting -5 leaves the current
                // height in place; 0 is passed through.
                if ((this.m_gisGridCtrl != null) && (value >= 0))
                {
                    Module1.beb((CGridCtrl*) this.m_gisGridCtrl, value);
                }
            }
        }

        /// 设置/获取列宽
        [System.ComponentModel.Description("设置/获取列宽")]
        public unsafe int ColumnWidth
        {
            get
            {
                if (this.m_gisGridCtrl == null)
                {
                    return 0;
                }
                // With no grid the getter returns 0, the same as for RowHeight.
                return Module1.bea((CGridCtrl*) this.m_gisGridCtrl);
            }
            set
            {
                // Unlike RowHeight there is no range test here, so any int, negatives included,
                // reaches Module1.bdz.
                if (this.m_gisGridCtrl != null)
                {
                    Module1.bdz((CGridCtrl*) this.m_gisGridCtrl, value);
                }
            }
        }

        /// 设置/获取网格线颜色
        [System.ComponentModel.Description("设置/获取网格线颜色")]
        public unsafe System.Drawing.Color GridLineColor
        {
            get
            {
                uint num;
                // Color.Empty is returned only when no grid exists; its IsEmpty is true, unlike
                // any color read back from the grid.
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // The native value keeps red in bits 0-7, green in bits 8-15 and blue in bits
                // 16-23.
                num = (uint) Module1.bdy((CGridCtrl*) this.m_gisGridCtrl);
                // Each channel is masked and shifted back out; for 0x00FF8000, red = 0x00, green =
                // 0x80, blue = 0xFF. FromArgb with three arguments sets alpha to 255, so a color
                // read back is always opaque, whatever alpha was set.
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                // Color.Empty is treated as "no change", so assigning it cannot clear a color.
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs in the same layout the getter reads: Color.FromArgb(255, 128, 0)
                    // becomes 0xFF | 0x80 << 8 | 0x00 << 16 = 0x0080FF. The alpha channel is
                    // dropped.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdx((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取控件背景颜色
        [System.ComponentModel.Description("设置/获取控件背景颜色")]
        public unsafe System.Drawing.Color BkColor
        {
            get
            {
                uint num;
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // Uses the same unpacking as GridLineColor, but reads the value through
                // Module1.bdw.
                num = (uint) Module1.bdw((CGridCtrl*) this.m_gisGridCtrl);
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs red, green and blue as in GridLineColor and sends the value through
                    // Module1.bdv.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdv((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取文本颜色
        [System.ComponentModel.Description("设置/获取文本颜色")]
        public unsafe System.Drawing.Color TextColor
        {
            get
            {
                uint num;
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // Reads through Module1.bdu and unpacks the channels as in GridLineColor.
                num = (uint) Module1.bdu((CGridCtrl*) this.m_gisGridCtrl);
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs as in GridLineColor for Module1.bdt; an empty color or a missing grid
                    // leaves the value unchanged.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdt((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取文本背景色
        [System.ComponentModel.Description("设置/获取文本背景色")]
        public unsafe System.Drawing.Color TextBkColor
        {
            get
            {
                uint num;
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // Reads through Module1.bds and unpacks the channels in the same byte layout.
                num = (uint) Module1.bds((CGridCtrl*) this.m_gisGridCtrl);
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs as in GridLineColor for Module1.bdr.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdr((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取当前项文本颜色
        [System.ComponentModel.Description("设置/获取当前项文本颜色")]
        public unsafe System.Drawing.Color FocusTextColor
        {
            get
            {
                uint num;
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // Reads through Module1.bdq and unpacks the channels as in GridLineColor.
                num = (uint) Module1.bdq((CGridCtrl*) this.m_gisGridCtrl);
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs as in GridLineColor for Module1.bdp.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdp((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取当前项文本背景颜色
        [System.ComponentModel.Description("设置/获取当前项文本背景颜色")]
        public unsafe System.Drawing.Color FocusTextBkColor
        {
            get
            {
                uint num;
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // Reads through Module1.bdo and unpacks the channels in the same byte layout.
                num = (uint) Module1.bdo((CGridCtrl*) this.m_gisGridCtrl);
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs as in GridLineColor for Module1.bdn.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdn((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取选中文本颜色
        [System.ComponentModel.Description("设置/获取选中文本颜色")]
        public unsafe System.Drawing.Color SelectTextColor
        {
            get
            {
                uint num;
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // Reads through Module1.bdm and unpacks the channels as in GridLineColor.
                num = (uint) Module1.bdm((CGridCtrl*) this.m_gisGridCtrl);
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs as in GridLineColor for Module1.bdl.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdl((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 设置/获取选中文本背景颜色
        [System.ComponentModel.Description("设置/获取选中文本背景颜色")]
        public unsafe System.Drawing.Color SelectTextBkColor
        {
            get
            {
                uint num;
                if (this.m_gisGridCtrl == null)
                {
                    return System.Drawing.Color.Empty;
                }
                // Reads through Module1.bdk and unpacks the channels in the same byte layout.
                num = (uint) Module1.bdk((CGridCtrl*) this.m_gisGridCtrl);
                return System.Drawing.Color.FromArgb((int) ((byte) (num & 0xff)), (int) ((byte) ((num >> 8) & 0xff)), (int) ((byte) ((num >> 0x10) & 0xff)));
            }
            set
            {
                if ((this.m_gisGridCtrl != null) && !value.IsEmpty)
                {
                    // Packs as in GridLineColor for Module1.bdj.
                    uint num = value.R;
                    num |= ((uint) value.G) << 8;
                    num |= ((uint) value.B) << 0x10;
                    Module1.bdj((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        /// 如果从其他地方获取控件的窗口句柄，则需要手动获取
        [System.ComponentModel.Description("获取窗口句柄")]
        public virtual unsafe System.IntPtr Handle1
        {
            get
            {
                if (this.m_gisGridCtrl == null)
                {
                    // Before Load or after disposal the handle is IntPtr.Zero.
                    return System.IntPtr.Zero;
                }
                // Instead of calling into Module1, this reads a 32-bit value at a fixed byte
                // offset inside the native grid object and wraps it in an IntPtr. The layout of
                // that object therefore decides the result.
                return new System.IntPtr(*((int*) (((byte*) this.m_gisGridCtrl) + 0x20)));
            }
        }

        /// 设置/获取允许隐藏列
        [System.ComponentModel.Description("设置/获取允许隐藏列")]
        public unsafe bool AllowHideCol
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int num2;
                int num = 0;
                if (this.m_gisGridCtrl == null)
                {
                    return false;
                }
                // Asks the native grid through Module1.bdi; as with the other flags, only an exact
                // 1 reads as true.
                num = Module1.bdi((CGridCtrl*) this.m_gisGridCtrl);
                if (num == 1)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                return (num2 != 0);
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (this.m_gisGridCtrl != null)
                {
                    int num;
                    if (value)
                    {
                        num = 1;
                    }
                    else
                    {
                        num = 0;
                    }
                    // Sends 1 or 0 through Module1.bdh; a missing grid drops the value.
                    Module1.bdh((CGridCtrl*) this.m_gisGridCtrl, num);
                }
            }
        }

        // Events
        /// <summary>
        /// 当用户或程序代码完成编辑任务后发生该事件
        /// </summary>
        [System.ComponentModel.Description("单元格结束编辑")]
        public event RalteTec.GISControl.AttControl.AttEndEditEventHandler AttEndEdit;
        /// <summary>
        /// 当用户或程序代码按下鼠标的左键后发生该事件
        /// </summary>
        [System.ComponentModel.Description("鼠标左键按下")]
        public event RalteTec.GISControl.AttControl.AttLBtDownEventHandler AttLButtonDown;
        /// <summary>
        /// 当用户或程序代码放开鼠标的左键后发生该事件
        /// </summary>
        [System.ComponentModel.Description("鼠标左键放开")]
        public event RalteTec.GISControl.AttControl.AttLBtUpEventHandler AttLButtonUp;
        /// <summary>
        /// 当用户或程序代码双击鼠标左键后发生该事件
        /// </summary>
        [System.ComponentModel.Description("鼠标双击")]
        public event RalteTec.GISControl.AttControl.AttLDbClickEventHandler AttLDbClick;
        /// <summary>
        /// 当用户或程序代码移动鼠标时发生该事件
        /// </summary>
        [System.ComponentModel.Description("鼠标移动")]
        public event RalteTec.GISControl.AttControl.AttMouseMoveEventHandler AttMouseMove;
        /// <summary>
        /// 当用户或程序代码按下鼠标的右键后发生该事件 
        /// </summary>
        [System.ComponentModel.Description("鼠标右键按下")]
        public event RalteTec.GISControl.AttControl.AttRBtDownEventHandler AttRButtonDown;
        /// <summary>
        /// 当用户或程序代码放开鼠标的右键后发生该事件
        /// </summary>
        [System.ComponentModel.Description("鼠标右键放开")]
        public event RalteTec.GISControl.AttControl.AttRBtUpEventHandler AttRButtonUp;
        /// <summary>
        /// 当用户或程序代码更改属性窗口当前选择的行时发生该事件
        /// </summary>
        [System.ComponentModel.Description("选择行发生变化")]
        public event RalteTec.GISControl.AttControl.AttSelRowChangedEventHandler AttSelRowChanged;

        // Methods

        /// 获取一个RecordSet对象
        /// cls,属性表所属的属性结构
        /// rset，指定的RecordSet对象
        /// 如果成功，返回true，否则返回false
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool GetXCls(ref IVectorCls cls, ref RecordSet rset)
        {
            // False means only that no grid exists; the ref arguments are then left untouched.
            if (this.m_gisGridCtrl == null)
            {
                return false;
            }
            // Returns the stored managed objects without asking the native grid. Before any
            // SetXCls has succeeded, both come back null while the method still returns true.
            cls = this.m_pDispCls;
            rset = this.m_pDispSet;
            return true;
        }

        /// 隐藏指定序列的列
        ///col:要隐藏列的序列，从0开始
        /// ture隐藏成功，false隐藏失败。
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool HideCol(int col)
        {
            if (this.m_gisGridCtrl == null)
            {
                return false;
            }
            // The upper bound comes from Module1.bda on each call; if it returns 5, columns 0 to 4
            // pass, while 5 or -1 return false without calling Module1.bcw.
            if ((col < 0) || (col >= Module1.bda((CGridCtrl*) this.m_gisGridCtrl)))
            {
                return false;
            }
            // Only a positive result from Module1.bcw counts as success; 0 and negative results
            // both give false.
            if (Module1.bcw((CGridCtrl*) this.m_gisGridCtrl, col) <= 0)
            {
                return false;
            }
            return true;
        }

        /// 显示指定序列的列
        ///col:要显示列的序列，从0开始
        /// ture显示成功，false显示失败。
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool ShowCol(int col)
        {
            if (this.m_gisGridCtrl == null)
            {
                return false;
            }
            // Uses the same bound from Module1.bda as HideCol, so an index out of range fails
            // before the native call.
            if ((col < 0) || (col >= Module1.bda((CGridCtrl*) this.m_gisGridCtrl)))
            {
                return false;
            }
            // Success requires a positive result from Module1.bcv, as HideCol does with bcw.
            if (Module1.bcv((CGridCtrl*) this.m_gisGridCtrl, col) <= 0)
            {
                return false;
            }
            return true;
        }

        /// 通过调用SetXCls指定需要显示的空间实体类和对应的属性记录集
        ///cls: 要显示的空间实体类
        ///rset: 要显示的属性记录集
        /// 如果成功，返回true，否则返回false
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool SetXCls(IVectorCls cls, RecordSet rset)
        {
            if (this.m_gisGridCtrl == null)
            {
                return false;
            }
            // A null record set is allowed and reaches the grid as a null pointer.
            CAttributeSpace* pRept = null;
            if (null != rset)
            {
                // The record set's Handle is turned into a raw pointer typed as CAttributeSpace*
                // for the native call.
                System.IntPtr setHandle = rset.Handle;
                pRept = (CAttributeSpace*) setHandle.ToPointer();
            }
            CAttributeSpace* pSpace = null;
            if (null != cls)
            {
                // The cast to IBasCls throws InvalidCastException if cls does not also implement
                // that interface; a null cls skips the cast and passes a null pointer.
                System.IntPtr clsHandle = ((IBasCls) cls).Handle;
                pSpace = (CAttributeSpace*) clsHandle.ToPointer();
            }
            // Module1.bdc receives the class pointer before the record pointer; a result of 0 or
            // less fails the call.
            if (Module1.bdc(this.m_gisGridCtrl, pSpace, pRept) <= 0)
            {
                return false;
            }
            // The managed objects are stored only after the native call succeeds, so on failure
            // GetXCls still reports the previous pair.
            this.m_pDispCls = cls;
            this.m_pDispSet = rset;
            return true;
        }
    }
}
