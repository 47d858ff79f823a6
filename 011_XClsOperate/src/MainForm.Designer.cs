namespace XClsOperate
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.简单要素类ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.简单要素类ToolStrip创建 = new System.Windows.Forms.ToolStripMenuItem();
            this.简单要素类ToolStrip导入 = new System.Windows.Forms.ToolStripMenuItem();
            this.简单要素类ToolStrip删除 = new System.Windows.Forms.ToolStripMenuItem();
            this.移动到数据集ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.对象类ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.创建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.移动到数据集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.注记类ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.创建ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.移动到数据集ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.网络类ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.创建网络类ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除网络类ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.要素数据集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.创建ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listView2);
            this.groupBox2.Location = new System.Drawing.Point(207, 28);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(415, 364);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "矢量类信息";
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader8});
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(3, 17);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(409, 344);
            this.listView2.TabIndex = 0;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "类ID";
            this.columnHeader1.Width = 42;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "类名称";
            this.columnHeader2.Width = 54;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "所属要素集ID";
            this.columnHeader3.Width = 94;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "所属要素集名称";
            this.columnHeader4.Width = 102;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "数据类型";
            this.columnHeader8.Width = 99;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Location = new System.Drawing.Point(0, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(185, 365);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "数据库信息";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(3, 17);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(179, 345);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "数据库ID";
            this.columnHeader5.Width = 69;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "数据库名称";
            this.columnHeader6.Width = 95;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.简单要素类ToolStripMenuItem,
            this.对象类ToolStripMenuItem,
            this.注记类ToolStripMenuItem,
            this.网络类ToolStripMenuItem1,
            this.要素数据集ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(634, 25);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 简单要素类ToolStripMenuItem
            // 
            this.简单要素类ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.简单要素类ToolStrip创建,
            this.简单要素类ToolStrip导入,
            this.简单要素类ToolStrip删除,
            this.移动到数据集ToolStripMenuItem1});
            this.简单要素类ToolStripMenuItem.Name = "简单要素类ToolStripMenuItem";
            this.简单要素类ToolStripMenuItem.Size = new System.Drawing.Size(80, 21);
            this.简单要素类ToolStripMenuItem.Text = "简单要素类";
            // 
            // 简单要素类ToolStrip创建
            // 
            this.简单要素类ToolStrip创建.Name = "简单要素类ToolStrip创建";
            this.简单要素类ToolStrip创建.Size = new System.Drawing.Size(148, 22);
            this.简单要素类ToolStrip创建.Text = "创建";
            this.简单要素类ToolStrip创建.Click += new System.EventHandler(this.简单要素类ToolStrip创建_Click);
            // 
            // 简单要素类ToolStrip导入
            // 
            this.简单要素类ToolStrip导入.Name = "简单要素类ToolStrip导入";
            this.简单要素类ToolStrip导入.Size = new System.Drawing.Size(148, 22);
            this.简单要素类ToolStrip导入.Text = "导入";
            this.简单要素类ToolStrip导入.Click += new System.EventHandler(this.简单要素类ToolStrip导入_Click);
            // 
            // 简单要素类ToolStrip删除
            // 
            this.简单要素类ToolStrip删除.Name = "简单要素类ToolStrip删除";
            this.简单要素类ToolStrip删除.Size = new System.Drawing.Size(148, 22);
            this.简单要素类ToolStrip删除.Text = "删除";
            this.简单要素类ToolStrip删除.Click += new System.EventHandler(this.简单要素类ToolStrip删除_Click);
            // 
            // 移动到数据集ToolStripMenuItem1
            // 
            this.移动到数据集ToolStripMenuItem1.Name = "移动到数据集ToolStripMenuItem1";
            this.移动到数据集ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.移动到数据集ToolStripMenuItem1.Text = "移动到数据集";
            this.移动到数据集ToolStripMenuItem1.Click += new System.EventHandler(this.简单要素类ToolStrip移动到数据集_Click);
            // 
            // 对象类ToolStripMenuItem
            // 
            this.对象类ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.移动到数据集ToolStripMenuItem});
            this.对象类ToolStripMenuItem.Name = "对象类ToolStripMenuItem";
            this.对象类ToolStripMenuItem.Size = new System.Drawing.Size(56, 21);
            this.对象类ToolStripMenuItem.Text = "对象类";
            // 
            // 创建ToolStripMenuItem
            // 
            this.创建ToolStripMenuItem.Name = "创建ToolStripMenuItem";
            this.创建ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.创建ToolStripMenuItem.Text = "创建";
            this.创建ToolStripMenuItem.Click += new System.EventHandler(this.创建_对象类ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除_对象类ToolStripMenuItem_Click);
            // 
            // 移动到数据集ToolStripMenuItem
            // 
            this.移动到数据集ToolStripMenuItem.Name = "移动到数据集ToolStripMenuItem";
            this.移动到数据集ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.移动到数据集ToolStripMenuItem.Text = "移动到数据集";
            this.移动到数据集ToolStripMenuItem.Click += new System.EventHandler(this.移动到数据集_对象类ToolStripMenuItem_Click);
            // 
            // 注记类ToolStripMenuItem
            // 
            this.注记类ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建ToolStripMenuItem1,
            this.删除ToolStripMenuItem1,
            this.移动到数据集ToolStripMenuItem2});
            this.注记类ToolStripMenuItem.Name = "注记类ToolStripMenuItem";
            this.注记类ToolStripMenuItem.Size = new System.Drawing.Size(56, 21);
            this.注记类ToolStripMenuItem.Text = "注记类";
            // 
            // 创建ToolStripMenuItem1
            // 
            this.创建ToolStripMenuItem1.Name = "创建ToolStripMenuItem1";
            this.创建ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.创建ToolStripMenuItem1.Text = "创建";
            this.创建ToolStripMenuItem1.Click += new System.EventHandler(this.创建_注记类ToolStripMenuItem1_Click);
            // 
            // 删除ToolStripMenuItem1
            // 
            this.删除ToolStripMenuItem1.Name = "删除ToolStripMenuItem1";
            this.删除ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.删除ToolStripMenuItem1.Text = "删除";
            this.删除ToolStripMenuItem1.Click += new System.EventHandler(this.删除_注记类ToolStripMenuItem1_Click);
            // 
            // 移动到数据集ToolStripMenuItem2
            // 
            this.移动到数据集ToolStripMenuItem2.Name = "移动到数据集ToolStripMenuItem2";
            this.移动到数据集ToolStripMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.移动到数据集ToolStripMenuItem2.Text = "移动到数据集";
            this.移动到数据集ToolStripMenuItem2.Click += new System.EventHandler(this.移动到数据集_注记类ToolStripMenuItem2_Click);
            // 
            // 网络类ToolStripMenuItem1
            // 
            this.网络类ToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建网络类ToolStripMenuItem,
            this.删除网络类ToolStripMenuItem});
            this.网络类ToolStripMenuItem1.Name = "网络类ToolStripMenuItem1";
            this.网络类ToolStripMenuItem1.Size = new System.Drawing.Size(56, 21);
            this.网络类ToolStripMenuItem1.Text = "网络类";
            // 
            // 创建网络类ToolStripMenuItem
            // 
            this.创建网络类ToolStripMenuItem.Name = "创建网络类ToolStripMenuItem";
            this.创建网络类ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.创建网络类ToolStripMenuItem.Text = "创建";
            this.创建网络类ToolStripMenuItem.Click += new System.EventHandler(this.创建网络类ToolStripMenuItem_Click);
            // 
            // 删除网络类ToolStripMenuItem
            // 
            this.删除网络类ToolStripMenuItem.Name = "删除网络类ToolStripMenuItem";
            this.删除网络类ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.删除网络类ToolStripMenuItem.Text = "删除";
            this.删除网络类ToolStripMenuItem.Click += new System.EventHandler(this.删除网络类ToolStripMenuItem_Click);
            // 
            // 要素数据集ToolStripMenuItem
            // 
            this.要素数据集ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建ToolStripMenuItem2,
            this.删除ToolStripMenuItem2});
            this.要素数据集ToolStripMenuItem.Name = "要素数据集ToolStripMenuItem";
            this.要素数据集ToolStripMenuItem.Size = new System.Drawing.Size(80, 21);
            this.要素数据集ToolStripMenuItem.Text = "要素数据集";
            // 
            // 创建ToolStripMenuItem2
            // 
            this.创建ToolStripMenuItem2.Name = "创建ToolStripMenuItem2";
            this.创建ToolStripMenuItem2.Size = new System.Drawing.Size(100, 22);
            this.创建ToolStripMenuItem2.Text = "创建";
            this.创建ToolStripMenuItem2.Click += new System.EventHandler(this.创建_要素数据集ToolStripMenuItem2_Click);
            // 
            // 删除ToolStripMenuItem2
            // 
            this.删除ToolStripMenuItem2.Name = "删除ToolStripMenuItem2";
            this.删除ToolStripMenuItem2.Size = new System.Drawing.Size(100, 22);
            this.删除ToolStripMenuItem2.Text = "删除";
            this.删除ToolStripMenuItem2.Click += new System.EventHandler(this.删除_要素数据集ToolStripMenuItem2_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 402);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "矢量类操作";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 简单要素类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 简单要素类ToolStrip创建;
        private System.Windows.Forms.ToolStripMenuItem 简单要素类ToolStrip删除;
        private System.Windows.Forms.ToolStripMenuItem 移动到数据集ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 对象类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 创建ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 移动到数据集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 注记类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 创建ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 移动到数据集ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 网络类ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 创建网络类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除网络类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 要素数据集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 创建ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 简单要素类ToolStrip导入;
	}
}
