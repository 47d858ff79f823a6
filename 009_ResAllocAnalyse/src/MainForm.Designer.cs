using System.Windows.Forms;
namespace ResAllocAnalyse
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnNetAnlyse = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TxtAllLen = new System.Windows.Forms.TextBox();
            this.TxtAllArea = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.RBtnAllocSink = new System.Windows.Forms.RadioButton();
            this.RBtnAllocSource = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TxtLen = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtArea = new System.Windows.Forms.TextBox();
            this.BtnClearElem = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.BtnDelElem = new System.Windows.Forms.Button();
            this.BtnSelElem = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CmbOpenNet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CmbOpenGDB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(766, 518);
            this.splitContainer1.SplitterDistance = 282;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BtnCancel);
            this.groupBox3.Controls.Add(this.BtnNetAnlyse);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.RBtnAllocSink);
            this.groupBox3.Controls.Add(this.RBtnAllocSource);
            this.groupBox3.Location = new System.Drawing.Point(6, 355);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(273, 159);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分析参数";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(107, 127);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(76, 24);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnNetAnlyse
            // 
            this.BtnNetAnlyse.Location = new System.Drawing.Point(11, 128);
            this.BtnNetAnlyse.Name = "BtnNetAnlyse";
            this.BtnNetAnlyse.Size = new System.Drawing.Size(76, 24);
            this.BtnNetAnlyse.TabIndex = 2;
            this.BtnNetAnlyse.Text = "执行分析";
            this.BtnNetAnlyse.UseVisualStyleBackColor = true;
            this.BtnNetAnlyse.Click += new System.EventHandler(this.BtnNetAnlyse_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.TxtAllLen);
            this.groupBox4.Controls.Add(this.TxtAllArea);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Location = new System.Drawing.Point(11, 47);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(261, 75);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "服务总面积:";
            // 
            // TxtAllLen
            // 
            this.TxtAllLen.Location = new System.Drawing.Point(101, 48);
            this.TxtAllLen.Name = "TxtAllLen";
            this.TxtAllLen.ReadOnly = true;
            this.TxtAllLen.Size = new System.Drawing.Size(88, 21);
            this.TxtAllLen.TabIndex = 1;
            this.TxtAllLen.Text = "0.0000";
            // 
            // TxtAllArea
            // 
            this.TxtAllArea.Location = new System.Drawing.Point(101, 14);
            this.TxtAllArea.Name = "TxtAllArea";
            this.TxtAllArea.ReadOnly = true;
            this.TxtAllArea.Size = new System.Drawing.Size(88, 21);
            this.TxtAllArea.TabIndex = 1;
            this.TxtAllArea.Text = "0.0000";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "服务总距离:";
            // 
            // RBtnAllocSink
            // 
            this.RBtnAllocSink.AutoSize = true;
            this.RBtnAllocSink.Location = new System.Drawing.Point(107, 25);
            this.RBtnAllocSink.Name = "RBtnAllocSink";
            this.RBtnAllocSink.Size = new System.Drawing.Size(59, 16);
            this.RBtnAllocSink.TabIndex = 0;
            this.RBtnAllocSink.Text = "到中心";
            this.RBtnAllocSink.UseVisualStyleBackColor = true;
            // 
            // RBtnAllocSource
            // 
            this.RBtnAllocSource.AutoSize = true;
            this.RBtnAllocSource.Checked = true;
            this.RBtnAllocSource.Location = new System.Drawing.Point(15, 25);
            this.RBtnAllocSource.Name = "RBtnAllocSource";
            this.RBtnAllocSource.Size = new System.Drawing.Size(59, 16);
            this.RBtnAllocSource.TabIndex = 0;
            this.RBtnAllocSource.TabStop = true;
            this.RBtnAllocSource.Text = "从中心";
            this.RBtnAllocSource.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TxtLen);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.TxtArea);
            this.groupBox1.Controls.Add(this.BtnClearElem);
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Controls.Add(this.BtnDelElem);
            this.groupBox1.Controls.Add(this.BtnSelElem);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(3, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 263);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设置中心点信息";
            // 
            // TxtLen
            // 
            this.TxtLen.Location = new System.Drawing.Point(71, 70);
            this.TxtLen.Name = "TxtLen";
            this.TxtLen.ReadOnly = true;
            this.TxtLen.Size = new System.Drawing.Size(161, 21);
            this.TxtLen.TabIndex = 14;
            this.TxtLen.Text = "0.0000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "服务距离:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "服务面积:";
            // 
            // TxtArea
            // 
            this.TxtArea.Location = new System.Drawing.Point(71, 45);
            this.TxtArea.Name = "TxtArea";
            this.TxtArea.ReadOnly = true;
            this.TxtArea.Size = new System.Drawing.Size(161, 21);
            this.TxtArea.TabIndex = 12;
            this.TxtArea.Text = "0.0000";
            // 
            // BtnClearElem
            // 
            this.BtnClearElem.Location = new System.Drawing.Point(140, 231);
            this.BtnClearElem.Name = "BtnClearElem";
            this.BtnClearElem.Size = new System.Drawing.Size(79, 26);
            this.BtnClearElem.TabIndex = 10;
            this.BtnClearElem.Text = "清空中心点";
            this.BtnClearElem.UseVisualStyleBackColor = true;
            this.BtnClearElem.Click += new System.EventHandler(this.BtnClearElem_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(6, 97);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(261, 128);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "中心名称";
            this.columnHeader1.Width = 72;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "容量";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 53;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "限度";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 56;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "延迟";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 61;
            // 
            // BtnDelElem
            // 
            this.BtnDelElem.Location = new System.Drawing.Point(6, 231);
            this.BtnDelElem.Name = "BtnDelElem";
            this.BtnDelElem.Size = new System.Drawing.Size(79, 26);
            this.BtnDelElem.TabIndex = 9;
            this.BtnDelElem.Text = "删除中心点";
            this.BtnDelElem.UseVisualStyleBackColor = true;
            this.BtnDelElem.Click += new System.EventHandler(this.BtnDelElem_Click);
            // 
            // BtnSelElem
            // 
            this.BtnSelElem.Location = new System.Drawing.Point(153, 14);
            this.BtnSelElem.Name = "BtnSelElem";
            this.BtnSelElem.Size = new System.Drawing.Size(79, 25);
            this.BtnSelElem.TabIndex = 1;
            this.BtnSelElem.Text = "选择中心点";
            this.BtnSelElem.UseVisualStyleBackColor = true;
            this.BtnSelElem.Click += new System.EventHandler(this.BtnSelElem_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(143, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "在视图中点击选择中心点:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CmbOpenNet);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.CmbOpenGDB);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(275, 77);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "打开网络类图层";
            // 
            // CmbOpenNet
            // 
            this.CmbOpenNet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOpenNet.FormattingEnabled = true;
            this.CmbOpenNet.Location = new System.Drawing.Point(95, 49);
            this.CmbOpenNet.Name = "CmbOpenNet";
            this.CmbOpenNet.Size = new System.Drawing.Size(137, 20);
            this.CmbOpenNet.TabIndex = 2;
            this.CmbOpenNet.SelectedIndexChanged += new System.EventHandler(this.CmbOpenNet_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择数据库";
            // 
            // CmbOpenGDB
            // 
            this.CmbOpenGDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOpenGDB.FormattingEnabled = true;
            this.CmbOpenGDB.Location = new System.Drawing.Point(95, 16);
            this.CmbOpenGDB.Name = "CmbOpenGDB";
            this.CmbOpenGDB.Size = new System.Drawing.Size(137, 20);
            this.CmbOpenGDB.TabIndex = 2;
            this.CmbOpenGDB.SelectedIndexChanged += new System.EventHandler(this.CmbOpenGDB_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "选择网络类";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 518);
            this.Controls.Add(this.splitContainer1);
            this.Name = "MainForm";
            this.Text = "资源分配";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SplitContainer splitContainer1;
        private GroupBox groupBox2;
        private ComboBox CmbOpenNet;
        private ComboBox CmbOpenGDB;
        private Label label2;
        private Label label1;
        private GroupBox groupBox1;
        private Button BtnSelElem;
        private Label label3;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button BtnClearElem;
        private Button BtnDelElem;
        private GroupBox groupBox3;
        private RadioButton RBtnAllocSink;
        private RadioButton RBtnAllocSource;
        private Button BtnCancel;
        private Button BtnNetAnlyse;
        private GroupBox groupBox4;
        private Label label6;
        private TextBox TxtAllLen;
        private TextBox TxtAllArea;
        private Label label7;
        private TextBox TxtLen;
        private Label label5;
        private Label label4;
        private TextBox TxtArea;
    }
}
