using System.Windows.Forms;

namespace TileCache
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.BtnTileView = new System.Windows.Forms.Button();
            this.BtnCache = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.Cbox_isMapOrig = new System.Windows.Forms.CheckBox();
            this.Btn_OpenMap = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.BtnDeleteRow = new System.Windows.Forms.Button();
            this.DataGridLevelScale = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.CbxEndLevel = new System.Windows.Forms.ComboBox();
            this.CbxBeginLevel = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.CbxImgType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CbxTileSize = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.TxtOriginY = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtOriginX = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.TxtYmax = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.TxtYmin = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.TxtXmax = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TxtXmin = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.BtnSelectPath = new System.Windows.Forms.Button();
            this.TxtTileUrl = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DataGridLayerLevels = new System.Windows.Forms.DataGridView();
            this.LayerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeginLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.EndLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridLevelScale)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridLayerLevels)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnTileView
            // 
            this.BtnTileView.Location = new System.Drawing.Point(526, 490);
            this.BtnTileView.Name = "BtnTileView";
            this.BtnTileView.Size = new System.Drawing.Size(73, 23);
            this.BtnTileView.TabIndex = 12;
            this.BtnTileView.Text = "瓦片浏览";
            this.BtnTileView.UseVisualStyleBackColor = true;
            this.BtnTileView.Click += new System.EventHandler(this.BtnTileView_Click);
            // 
            // BtnCache
            // 
            this.BtnCache.Location = new System.Drawing.Point(425, 490);
            this.BtnCache.Name = "BtnCache";
            this.BtnCache.Size = new System.Drawing.Size(73, 23);
            this.BtnCache.TabIndex = 11;
            this.BtnCache.Text = "瓦片裁剪";
            this.BtnCache.UseVisualStyleBackColor = true;
            this.BtnCache.Click += new System.EventHandler(this.BtnCache_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox10);
            this.groupBox1.Controls.Add(this.groupBox9);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Location = new System.Drawing.Point(2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(609, 237);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "第一步：配置裁剪信息";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.Cbox_isMapOrig);
            this.groupBox10.Controls.Add(this.Btn_OpenMap);
            this.groupBox10.Controls.Add(this.textBox1);
            this.groupBox10.Controls.Add(this.label5);
            this.groupBox10.Location = new System.Drawing.Point(11, 21);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(354, 77);
            this.groupBox10.TabIndex = 10;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "选择地图";
            // 
            // Cbox_isMapOrig
            // 
            this.Cbox_isMapOrig.AutoSize = true;
            this.Cbox_isMapOrig.Location = new System.Drawing.Point(6, 55);
            this.Cbox_isMapOrig.Name = "Cbox_isMapOrig";
            this.Cbox_isMapOrig.Size = new System.Drawing.Size(192, 16);
            this.Cbox_isMapOrig.TabIndex = 9;
            this.Cbox_isMapOrig.Text = "是否设置地图左上角为坐标原点";
            this.Cbox_isMapOrig.UseVisualStyleBackColor = true;
            this.Cbox_isMapOrig.CheckedChanged += new System.EventHandler(this.Cbox_isMapOrig_CheckedChanged);
            // 
            // Btn_OpenMap
            // 
            this.Btn_OpenMap.Location = new System.Drawing.Point(301, 25);
            this.Btn_OpenMap.Name = "Btn_OpenMap";
            this.Btn_OpenMap.Size = new System.Drawing.Size(47, 21);
            this.Btn_OpenMap.TabIndex = 8;
            this.Btn_OpenMap.Text = "......";
            this.Btn_OpenMap.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Btn_OpenMap.UseVisualStyleBackColor = true;
            this.Btn_OpenMap.Click += new System.EventHandler(this.Btn_OpenMap_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(101, 26);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(202, 21);
            this.textBox1.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "打开地图文档：";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.BtnDeleteRow);
            this.groupBox9.Controls.Add(this.DataGridLevelScale);
            this.groupBox9.Location = new System.Drawing.Point(376, 21);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(227, 210);
            this.groupBox9.TabIndex = 5;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "各级对应比例尺";
            // 
            // BtnDeleteRow
            // 
            this.BtnDeleteRow.Location = new System.Drawing.Point(160, 179);
            this.BtnDeleteRow.Name = "BtnDeleteRow";
            this.BtnDeleteRow.Size = new System.Drawing.Size(64, 23);
            this.BtnDeleteRow.TabIndex = 1;
            this.BtnDeleteRow.Text = "删除末行";
            this.BtnDeleteRow.UseVisualStyleBackColor = true;
            this.BtnDeleteRow.Click += new System.EventHandler(this.BtnDeleteRow_Click);
            // 
            // DataGridLevelScale
            // 
            this.DataGridLevelScale.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.DataGridLevelScale.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridLevelScale.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.DataGridLevelScale.Location = new System.Drawing.Point(3, 17);
            this.DataGridLevelScale.Name = "DataGridLevelScale";
            this.DataGridLevelScale.RowTemplate.Height = 23;
            this.DataGridLevelScale.Size = new System.Drawing.Size(221, 156);
            this.DataGridLevelScale.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "级数";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 120F;
            this.Column2.HeaderText = "比例尺";
            this.Column2.Name = "Column2";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.CbxEndLevel);
            this.groupBox6.Controls.Add(this.CbxBeginLevel);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Location = new System.Drawing.Point(213, 104);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(155, 75);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "裁剪级数范围";
            // 
            // CbxEndLevel
            // 
            this.CbxEndLevel.FormattingEnabled = true;
            this.CbxEndLevel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.CbxEndLevel.Location = new System.Drawing.Point(83, 48);
            this.CbxEndLevel.Name = "CbxEndLevel";
            this.CbxEndLevel.Size = new System.Drawing.Size(61, 20);
            this.CbxEndLevel.TabIndex = 4;
            this.CbxEndLevel.Text = "14";
            // 
            // CbxBeginLevel
            // 
            this.CbxBeginLevel.FormattingEnabled = true;
            this.CbxBeginLevel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.CbxBeginLevel.Location = new System.Drawing.Point(83, 18);
            this.CbxBeginLevel.Name = "CbxBeginLevel";
            this.CbxBeginLevel.Size = new System.Drawing.Size(61, 20);
            this.CbxBeginLevel.TabIndex = 3;
            this.CbxBeginLevel.Text = "1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "终止级数:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "起始级数:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.CbxImgType);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.CbxTileSize);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(6, 185);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(363, 46);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "图片参数";
            // 
            // CbxImgType
            // 
            this.CbxImgType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbxImgType.FormattingEnabled = true;
            this.CbxImgType.Items.AddRange(new object[] {
            "GIF",
            "PNG",
            "JPG"});
            this.CbxImgType.Location = new System.Drawing.Point(277, 18);
            this.CbxImgType.Name = "CbxImgType";
            this.CbxImgType.Size = new System.Drawing.Size(75, 20);
            this.CbxImgType.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(206, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "图片格式:";
            // 
            // CbxTileSize
            // 
            this.CbxTileSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbxTileSize.FormattingEnabled = true;
            this.CbxTileSize.Items.AddRange(new object[] {
            "256",
            "512"});
            this.CbxTileSize.Location = new System.Drawing.Point(106, 18);
            this.CbxTileSize.Name = "CbxTileSize";
            this.CbxTileSize.Size = new System.Drawing.Size(88, 20);
            this.CbxTileSize.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "高宽(像素):";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.TxtOriginY);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.TxtOriginX);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(7, 104);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 75);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "原点坐标";
            // 
            // TxtOriginY
            // 
            this.TxtOriginY.Location = new System.Drawing.Point(41, 46);
            this.TxtOriginY.Name = "TxtOriginY";
            this.TxtOriginY.Size = new System.Drawing.Size(153, 21);
            this.TxtOriginY.TabIndex = 3;
            this.TxtOriginY.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Y:";
            // 
            // TxtOriginX
            // 
            this.TxtOriginX.Location = new System.Drawing.Point(41, 17);
            this.TxtOriginX.Name = "TxtOriginX";
            this.TxtOriginX.Size = new System.Drawing.Size(153, 21);
            this.TxtOriginX.TabIndex = 1;
            this.TxtOriginX.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "X:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox8);
            this.groupBox3.Controls.Add(this.groupBox7);
            this.groupBox3.Location = new System.Drawing.Point(2, 346);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(609, 137);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "第三步：配置瓦片输出";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.TxtYmax);
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.TxtYmin);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.TxtXmax);
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.TxtXmin);
            this.groupBox8.Controls.Add(this.label10);
            this.groupBox8.Location = new System.Drawing.Point(7, 78);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(596, 51);
            this.groupBox8.TabIndex = 9;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "瓦片裁剪范围";
            // 
            // TxtYmax
            // 
            this.TxtYmax.Location = new System.Drawing.Point(500, 23);
            this.TxtYmax.Name = "TxtYmax";
            this.TxtYmax.Size = new System.Drawing.Size(90, 21);
            this.TxtYmax.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(454, 26);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 12);
            this.label13.TabIndex = 13;
            this.label13.Text = "Ymax:";
            // 
            // TxtYmin
            // 
            this.TxtYmin.Location = new System.Drawing.Point(358, 23);
            this.TxtYmin.Name = "TxtYmin";
            this.TxtYmin.Size = new System.Drawing.Size(90, 21);
            this.TxtYmin.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(317, 26);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 11;
            this.label12.Text = "Ymin:";
            // 
            // TxtXmax
            // 
            this.TxtXmax.Location = new System.Drawing.Point(198, 23);
            this.TxtXmax.Name = "TxtXmax";
            this.TxtXmax.Size = new System.Drawing.Size(90, 21);
            this.TxtXmax.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(157, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "Xmax:";
            // 
            // TxtXmin
            // 
            this.TxtXmin.Location = new System.Drawing.Point(59, 23);
            this.TxtXmin.Name = "TxtXmin";
            this.TxtXmin.Size = new System.Drawing.Size(90, 21);
            this.TxtXmin.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "Xmin:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.BtnSelectPath);
            this.groupBox7.Controls.Add(this.TxtTileUrl);
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Location = new System.Drawing.Point(7, 21);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(596, 51);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "瓦片存储路径";
            // 
            // BtnSelectPath
            // 
            this.BtnSelectPath.Location = new System.Drawing.Point(517, 21);
            this.BtnSelectPath.Name = "BtnSelectPath";
            this.BtnSelectPath.Size = new System.Drawing.Size(73, 23);
            this.BtnSelectPath.TabIndex = 8;
            this.BtnSelectPath.Text = "选择";
            this.BtnSelectPath.UseVisualStyleBackColor = true;
            this.BtnSelectPath.Click += new System.EventHandler(this.BtnSelectPath_Click);
            // 
            // TxtTileUrl
            // 
            this.TxtTileUrl.Location = new System.Drawing.Point(83, 23);
            this.TxtTileUrl.Name = "TxtTileUrl";
            this.TxtTileUrl.ReadOnly = true;
            this.TxtTileUrl.Size = new System.Drawing.Size(419, 21);
            this.TxtTileUrl.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "设置路径:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DataGridLayerLevels);
            this.groupBox2.Location = new System.Drawing.Point(2, 246);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(609, 94);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "第二步：配置图层信息";
            // 
            // DataGridLayerLevels
            // 
            this.DataGridLayerLevels.AllowUserToAddRows = false;
            this.DataGridLayerLevels.AllowUserToDeleteRows = false;
            this.DataGridLayerLevels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridLayerLevels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LayerName,
            this.BeginLevel,
            this.EndLevel});
            this.DataGridLayerLevels.Location = new System.Drawing.Point(11, 20);
            this.DataGridLayerLevels.MultiSelect = false;
            this.DataGridLayerLevels.Name = "DataGridLayerLevels";
            this.DataGridLayerLevels.RowTemplate.Height = 23;
            this.DataGridLayerLevels.Size = new System.Drawing.Size(589, 69);
            this.DataGridLayerLevels.TabIndex = 10;
            // 
            // LayerName
            // 
            this.LayerName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LayerName.HeaderText = "图层名";
            this.LayerName.Name = "LayerName";
            this.LayerName.ReadOnly = true;
            // 
            // BeginLevel
            // 
            this.BeginLevel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.NullValue = "1";
            this.BeginLevel.DefaultCellStyle = dataGridViewCellStyle1;
            this.BeginLevel.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.BeginLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BeginLevel.HeaderText = "起始级数>=";
            this.BeginLevel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.BeginLevel.Name = "BeginLevel";
            this.BeginLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BeginLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // EndLevel
            // 
            this.EndLevel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.NullValue = "2";
            this.EndLevel.DefaultCellStyle = dataGridViewCellStyle2;
            this.EndLevel.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.EndLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EndLevel.HeaderText = "终止级数<=";
            this.EndLevel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.EndLevel.Name = "EndLevel";
            this.EndLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EndLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 525);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.BtnTileView);
            this.Controls.Add(this.BtnCache);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "瓦片裁剪";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridLevelScale)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridLayerLevels)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Button BtnTileView;
        private Button BtnCache;
        private GroupBox groupBox1;
        private GroupBox groupBox10;
        private CheckBox Cbox_isMapOrig;
        private Button Btn_OpenMap;
        private TextBox textBox1;
        private Label label5;
        private GroupBox groupBox9;
        private Button BtnDeleteRow;
        private DataGridView DataGridLevelScale;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private GroupBox groupBox6;
        private ComboBox CbxEndLevel;
        private ComboBox CbxBeginLevel;
        private Label label6;
        private Label label7;
        private GroupBox groupBox5;
        private ComboBox CbxImgType;
        private Label label3;
        private ComboBox CbxTileSize;
        private Label label4;
        private GroupBox groupBox4;
        private TextBox TxtOriginY;
        private Label label2;
        private TextBox TxtOriginX;
        private Label label1;
        private GroupBox groupBox3;
        private GroupBox groupBox8;
        private TextBox TxtYmax;
        private Label label13;
        private TextBox TxtYmin;
        private Label label12;
        private TextBox TxtXmax;
        private Label label11;
        private TextBox TxtXmin;
        private Label label10;
        private GroupBox groupBox7;
        private Button BtnSelectPath;
        private TextBox TxtTileUrl;
        private Label label9;
        private GroupBox groupBox2;
        private DataGridView DataGridLayerLevels;
        private DataGridViewTextBoxColumn LayerName;
        private DataGridViewComboBoxColumn BeginLevel;
        private DataGridViewComboBoxColumn EndLevel;






    }
}
