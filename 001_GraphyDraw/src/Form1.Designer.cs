namespace GraphyDraw
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.Button btnDispPolygon;
            System.Windows.Forms.Button btnDispPoint;
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnClear = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDrawReg = new System.Windows.Forms.Button();
            this.btnDrawVarLine = new System.Windows.Forms.Button();
            this.btnDrawPoint = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDispCircle = new System.Windows.Forms.Button();
            this.btnDispArc = new System.Windows.Forms.Button();
            this.btnDispBezier = new System.Windows.Forms.Button();
            this.btnDispRect = new System.Windows.Forms.Button();
            this.btnDispVarLine = new System.Windows.Forms.Button();
            this.btnDispAnn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtPenColor = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPenWidth = new System.Windows.Forms.TextBox();
            btnDispPolygon = new System.Windows.Forms.Button();
            btnDispPoint = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDispPolygon
            // 
            btnDispPolygon.Location = new System.Drawing.Point(7, 90);
            btnDispPolygon.Name = "btnDispPolygon";
            btnDispPolygon.Size = new System.Drawing.Size(75, 23);
            btnDispPolygon.TabIndex = 3;
            btnDispPolygon.Text = "多边形";
            btnDispPolygon.UseVisualStyleBackColor = true;
            btnDispPolygon.Click += new System.EventHandler(this.btnDispPolygon_Click);
            // 
            // btnDispPoint
            // 
            btnDispPoint.Location = new System.Drawing.Point(7, 21);
            btnDispPoint.Name = "btnDispPoint";
            btnDispPoint.Size = new System.Drawing.Size(75, 23);
            btnDispPoint.TabIndex = 0;
            btnDispPoint.Text = "子图";
            btnDispPoint.UseVisualStyleBackColor = true;
            btnDispPoint.Click += new System.EventHandler(this.btnDispPoint_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel1.Controls.Add(this.BtnCancel);
            this.splitContainer1.Panel1.Controls.Add(this.BtnClear);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(553, 380);
            this.splitContainer1.SplitterDistance = 214;
            this.splitContainer1.TabIndex = 0;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(125, 344);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(80, 24);
            this.BtnCancel.TabIndex = 6;
            this.BtnCancel.Text = "退出";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Location = new System.Drawing.Point(12, 344);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(83, 24);
            this.BtnClear.TabIndex = 6;
            this.BtnClear.Text = "清除结果";
            this.BtnClear.UseVisualStyleBackColor = true;
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDrawReg);
            this.groupBox2.Controls.Add(this.btnDrawVarLine);
            this.groupBox2.Controls.Add(this.btnDrawPoint);
            this.groupBox2.Location = new System.Drawing.Point(3, 185);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(202, 84);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "交互绘制";
            // 
            // btnDrawReg
            // 
            this.btnDrawReg.Location = new System.Drawing.Point(7, 55);
            this.btnDrawReg.Name = "btnDrawReg";
            this.btnDrawReg.Size = new System.Drawing.Size(75, 23);
            this.btnDrawReg.TabIndex = 2;
            this.btnDrawReg.Text = "区块";
            this.btnDrawReg.UseVisualStyleBackColor = true;
            this.btnDrawReg.Click += new System.EventHandler(this.btnDrawReg_Click);
            // 
            // btnDrawVarLine
            // 
            this.btnDrawVarLine.Location = new System.Drawing.Point(111, 21);
            this.btnDrawVarLine.Name = "btnDrawVarLine";
            this.btnDrawVarLine.Size = new System.Drawing.Size(75, 23);
            this.btnDrawVarLine.TabIndex = 1;
            this.btnDrawVarLine.Text = "折线";
            this.btnDrawVarLine.UseVisualStyleBackColor = true;
            this.btnDrawVarLine.Click += new System.EventHandler(this.btnDrawVarLine_Click);
            // 
            // btnDrawPoint
            // 
            this.btnDrawPoint.Location = new System.Drawing.Point(7, 21);
            this.btnDrawPoint.Name = "btnDrawPoint";
            this.btnDrawPoint.Size = new System.Drawing.Size(75, 23);
            this.btnDrawPoint.TabIndex = 0;
            this.btnDrawPoint.Text = "子图";
            this.btnDrawPoint.UseVisualStyleBackColor = true;
            this.btnDrawPoint.Click += new System.EventHandler(this.btnDrawPoint_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDispCircle);
            this.groupBox1.Controls.Add(this.btnDispArc);
            this.groupBox1.Controls.Add(this.btnDispBezier);
            this.groupBox1.Controls.Add(btnDispPolygon);
            this.groupBox1.Controls.Add(this.btnDispRect);
            this.groupBox1.Controls.Add(this.btnDispVarLine);
            this.groupBox1.Controls.Add(this.btnDispAnn);
            this.groupBox1.Controls.Add(btnDispPoint);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(202, 158);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本绘制";
            // 
            // btnDispCircle
            // 
            this.btnDispCircle.Location = new System.Drawing.Point(111, 126);
            this.btnDispCircle.Name = "btnDispCircle";
            this.btnDispCircle.Size = new System.Drawing.Size(75, 23);
            this.btnDispCircle.TabIndex = 1;
            this.btnDispCircle.Text = "圆";
            this.btnDispCircle.UseVisualStyleBackColor = true;
            this.btnDispCircle.Click += new System.EventHandler(this.btnDispCircle_Click);
            // 
            // btnDispArc
            // 
            this.btnDispArc.Location = new System.Drawing.Point(7, 126);
            this.btnDispArc.Name = "btnDispArc";
            this.btnDispArc.Size = new System.Drawing.Size(75, 23);
            this.btnDispArc.TabIndex = 1;
            this.btnDispArc.Text = "弧段";
            this.btnDispArc.UseVisualStyleBackColor = true;
            this.btnDispArc.Click += new System.EventHandler(this.btnDispArc_Click);
            // 
            // btnDispBezier
            // 
            this.btnDispBezier.Location = new System.Drawing.Point(111, 90);
            this.btnDispBezier.Name = "btnDispBezier";
            this.btnDispBezier.Size = new System.Drawing.Size(75, 23);
            this.btnDispBezier.TabIndex = 1;
            this.btnDispBezier.Text = "贝塞尔曲线";
            this.btnDispBezier.UseVisualStyleBackColor = true;
            this.btnDispBezier.Click += new System.EventHandler(this.btnDispBezier_Click);
            // 
            // btnDispRect
            // 
            this.btnDispRect.Location = new System.Drawing.Point(111, 55);
            this.btnDispRect.Name = "btnDispRect";
            this.btnDispRect.Size = new System.Drawing.Size(75, 23);
            this.btnDispRect.TabIndex = 1;
            this.btnDispRect.Text = "矩形";
            this.btnDispRect.UseVisualStyleBackColor = true;
            this.btnDispRect.Click += new System.EventHandler(this.btnDispRect_Click);
            // 
            // btnDispVarLine
            // 
            this.btnDispVarLine.Location = new System.Drawing.Point(7, 55);
            this.btnDispVarLine.Name = "btnDispVarLine";
            this.btnDispVarLine.Size = new System.Drawing.Size(75, 23);
            this.btnDispVarLine.TabIndex = 2;
            this.btnDispVarLine.Text = "折线";
            this.btnDispVarLine.UseVisualStyleBackColor = true;
            this.btnDispVarLine.Click += new System.EventHandler(this.btnDispVarLine_Click);
            // 
            // btnDispAnn
            // 
            this.btnDispAnn.Location = new System.Drawing.Point(111, 21);
            this.btnDispAnn.Name = "btnDispAnn";
            this.btnDispAnn.Size = new System.Drawing.Size(75, 23);
            this.btnDispAnn.TabIndex = 1;
            this.btnDispAnn.Text = "注记";
            this.btnDispAnn.UseVisualStyleBackColor = true;
            this.btnDispAnn.Click += new System.EventHandler(this.btnDispAnn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtPenColor);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtPenWidth);
            this.groupBox3.Location = new System.Drawing.Point(3, 274);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(202, 64);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "系统设置";
            // 
            // txtPenColor
            // 
            this.txtPenColor.Location = new System.Drawing.Point(153, 23);
            this.txtPenColor.Name = "txtPenColor";
            this.txtPenColor.Size = new System.Drawing.Size(33, 21);
            this.txtPenColor.TabIndex = 2;
            this.txtPenColor.Text = "6";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "笔宽:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "笔色:";
            // 
            // txtPenWidth
            // 
            this.txtPenWidth.Location = new System.Drawing.Point(47, 23);
            this.txtPenWidth.Name = "txtPenWidth";
            this.txtPenWidth.Size = new System.Drawing.Size(35, 21);
            this.txtPenWidth.TabIndex = 1;
            this.txtPenWidth.Text = "1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 380);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Form1";
            this.Text = "图形绘制";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnDrawReg;
        private System.Windows.Forms.Button btnDrawVarLine;
        private System.Windows.Forms.Button btnDrawPoint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDispCircle;
        private System.Windows.Forms.Button btnDispArc;
        private System.Windows.Forms.Button btnDispBezier;
        private System.Windows.Forms.Button btnDispRect;
        private System.Windows.Forms.Button btnDispVarLine;
        private System.Windows.Forms.Button btnDispAnn;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnClear;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtPenColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPenWidth;
    }
}
