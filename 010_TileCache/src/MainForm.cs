/*
 * Lets the user open a map document, set tiling options and write tiles of the map's first map
 * into an HDF file. Form load fills the level-scale grid and default tile options. Opening a
 * document stores its first map in the shared field, copies its extent into the origin and range
 * boxes, and lists its layers. The cache button builds a tile header from the controls, works out
 * each level's tile size and row range, then creates the file, writes the header and fills it. Any
 * failed conversion or call during caching ends in one generic warning.
 */
#region
using System;
using System.Windows.Forms;
using RalteTec.GeoMap;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
#endregion

namespace TileCache
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Stays null until a document containing at least one map is opened; InitTxtBox,
        /// InitLayersList and the origin checkbox handler do nothing while it is null.
        /// </summary>
        private Map map = null;
        /// <summary>
        /// These three are replaced with new instances on every CacheTile call.
        /// </summary>
        private GeoTileHDF tileHDF = null;
        private GeoGTileCache cache = null;
        private GeoGCachDisplayInfo disInfo = null;

        public MainForm()
        {
            InitializeComponent();
        }

        //打开地图文档
        public void OpenMapDoc()
        {
            Document doc = new Document();
            OpenFileDialog opFDlog = new OpenFileDialog();
            opFDlog.Filter = "地图文档|*.mapx";
            // On cancel nothing changes, and when a document holds no maps the field keeps
            // whatever map it held before.
            if (opFDlog.ShowDialog() != DialogResult.OK) return;
            string filePathName = opFDlog.FileName;
            textBox1.Text = filePathName;
            doc.Open(filePathName);
            Maps maps = doc.GetMaps();
            if (maps.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("该地图文档中地图的个数为0，请重新打开");
            }
            else
                map = maps.GetMap(0);
        }

        //初始化起始坐标与地图范围
        public void InitTxtBox()
        {
            if (map == null) return;
            TxtOriginX.Text = map.Range.XMin.ToString();
            // The origin defaults to the map's top-left corner (XMin, YMax), because CalCacheGrid
            // counts rows downward from OriginY.
            TxtOriginY.Text = map.Range.YMax.ToString();
            TxtXmax.Text = map.Range.XMax.ToString();
            TxtXmin.Text = map.Range.XMin.ToString();
            TxtYmax.Text = map.Range.YMax.ToString();
            TxtYmin.Text = map.Range.YMin.ToString();
        }

        //初始化各图层级数记录Grid

        public void InitLayersList()
        {
            if (map == null) return;
            MapLayer mapLayer = null;
            LayerEnum layerEnum = map.LayerEnum;
            if (layerEnum.MoveToFirst() == false) return;

            mapLayer = layerEnum.Next();
            while (mapLayer != null)
            {
                DataGridViewRow dataRow = new DataGridViewRow();  //新建行模板
                // The row is built from clones of each column's cell template so it has one cell
                // per column; only the name is set, and the level combos show their default null
                // values "1" and "2".
                foreach (DataGridViewColumn col in DataGridLayerLevels.Columns)
                    dataRow.Cells.Add(col.CellTemplate.Clone() as DataGridViewCell);//在各单元格内添加行
                dataRow.Cells[0].Value = mapLayer.Name;  //将各控件布局到Row上显示
                DataGridLayerLevels.Rows.Add(dataRow); //将row模板显示到Grid上
                mapLayer = layerEnum.Next();
            }

        }

        //设置比例尺Grid
        public void InitDataGridLevScale()
        {
            // Each level halves the previous scale, so level 2 is 26000000 and level 14 is
            // 52000000 / 8192 = 6347.65625.
            double scale = 52000000;  //起始比例尺是52000000
            int rowIndex = 0;
            for (int i = 1; i <= 14; i++)
            {
                // The grid still allows user-added rows, so Add inserts before the blank new-row
                // line and the added row sits at index i - 1.
                DataGridLevelScale.Rows.Add();
                DataGridViewRow dataRow = DataGridLevelScale.Rows[rowIndex];
                dataRow.Cells[0].Value = i.ToString();
                dataRow.Cells[1].Value = scale.ToString();
                scale = scale / 2;
                rowIndex++;
            }
        }

        //选择裁剪后瓦片要保存的路径
        public string GetSavePath()
        {
            string path = "";
            SaveFileDialog opdlog = new SaveFileDialog();
            opdlog.Filter = "HDF|*.HDF";
            // The dialog result is ignored, so a cancel returns the dialog's empty FileName and
            // clears the path box.
            opdlog.ShowDialog();
            path = opdlog.FileName;
            return path;
        }

        // 瓦片裁剪操作
        public void CacheTile()
        {
            try
            {
                GeoGTileLevelInfo tempLevelInfo = null;
                tileHDF = new GeoTileHDF();
                cache = new GeoGTileCache();
                disInfo = new GeoGCachDisplayInfo();
                GeoGTileHeadInfo headInfo = new GeoGTileHeadInfo();
                InitTileHeadInfo(headInfo);
                headInfo.BeginLevel = Convert.ToInt32(CbxBeginLevel.Text);
                headInfo.EndLevel = Convert.ToInt32(CbxEndLevel.Text);
                Rect CacheGridRect = new Rect();

                // Both bounds are inclusive; levels for which the header returns no level info are
                // skipped.
                for (int i = headInfo.BeginLevel; i < headInfo.EndLevel + 1; i++)
                {
                    tempLevelInfo = headInfo[i];

                    if (tempLevelInfo != null)
                    {

                        int lStart = 0;
                        int lEnd = 0;
                        // Receives the scale for level i; it stays 1.0 when the scale grid has no
                        // row for that level, for example after rows were deleted.
                        double width = 1.0;
                        GetScaleFromLevel(i, ref width);
                        SRefData sRef = map[0].GetSrefInfo();
                        // One size is used for both axes, so every tile covers a square of map
                        // units.
                        double tileLogicSize = GeoTileHDF.CalcTileLogicSizeByMapScale(sRef, headInfo.TileWidth, width, headInfo.JpgCompactRate);
                        CalCacheGrid(headInfo, tileLogicSize, tileLogicSize, out lStart, out lEnd,
                            out CacheGridRect);
                        tempLevelInfo.BeginRow = lStart;
                        tempLevelInfo.EndRow = lEnd;
                        tempLevelInfo.XTileLogic = tileLogicSize;
                        tempLevelInfo.YTileLogic = tileLogicSize;
                        // Map units per pixel: a tile size of 1000 with 512-pixel tiles gives
                        // 1.953125.
                        tempLevelInfo.Scale = (double)tileLogicSize / headInfo.TileWidth;
                        tempLevelInfo.TileLogicRect = CacheGridRect;
                    }
                }

                // The file must be created before the header is written and the tiles are cached.
                if (tileHDF.Create(TxtTileUrl.Text, 2) <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("创建" + TxtTileUrl.Text + "出错", "提示");
                    return;
                }
                tileHDF.SetTileHeadInfo(headInfo);
                if (cache.CacheTile(map, tileHDF, disInfo) > 0)
                {
                    System.Windows.Forms.MessageBox.Show("裁剪完成!");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("裁剪失败!");
                }
                tileHDF.Close();
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("请将裁剪信息设置完整！！！", "提示",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
            }

        }

        //配置瓦片头信息
        private void InitTileHeadInfo(GeoGTileHeadInfo headInfo)
        {
            // Width and height come from the same combo, so tiles are always square.
            headInfo.TileHeight = Convert.ToInt32(CbxTileSize.Text);
            headInfo.TileWidth = Convert.ToInt32(CbxTileSize.Text);
            // Index 0 (GIF) maps to 1, 1 (PNG) to 2 and 2 (JPG) to 3; with no selection TileType
            // keeps its default.
            switch (CbxImgType.SelectedIndex)
            {
                case 0:
                headInfo.TileType = 1;
                break;

                case 1:
                headInfo.TileType = 2;
                break;

                case 2:
                headInfo.TileType = 3;
                break;
            }
            headInfo.GroupSize = 1024;
            headInfo.XMax = Convert.ToDouble(TxtXmax.Text);
            headInfo.XMin = Convert.ToDouble(TxtXmin.Text);
            headInfo.YMax = Convert.ToDouble(TxtYmax.Text);
            headInfo.YMin = Convert.ToDouble(TxtYmin.Text);
            headInfo.OriginX = Convert.ToDouble(TxtOriginX.Text);
            headInfo.OriginY = Convert.ToDouble(TxtOriginY.Text);
            headInfo.QualityMode = 1;
            headInfo.GifTransparentFlag = 1;
            headInfo.JpgCompactRate = 96;
            headInfo.BackClr = 9;
            headInfo.ChgPal = true;
            headInfo.Author = "Author";
            headInfo.Remark = "Remarks";



        }


        //计算瓦片行列索引
        public int CalCacheGrid(GeoGTileHeadInfo headInfo, double dx, double dy, out int lStart, out int lEnd, out Rect CacheGridRect)
        {
            CacheGridRect = new Rect();
            // Widens the requested extent outward to whole tiles. With origin (0, 1000), tile size
            // 100 and extent X 150–420, Y 330–870: XMin 1.5 floors to 1 giving 100, XMax 4.2 ceils
            // to 5 giving 500, YMin 6.7 ceils to 7 giving 300, YMax 1.3 floors to 1 giving 900.
            CacheGridRect.XMin = headInfo.OriginX + ToLong((headInfo.XMin - headInfo.OriginX) / dx, false) * dx;
            CacheGridRect.XMax = headInfo.OriginX + ToLong((headInfo.XMax - headInfo.OriginX) / dx, true) * dx;
            CacheGridRect.YMin = headInfo.OriginY - ToLong((headInfo.OriginY - headInfo.YMin) / dy, true) * dy;
            CacheGridRect.YMax = headInfo.OriginY - ToLong((headInfo.OriginY - headInfo.YMax) / dy, false) * dy;

            // Rows count down from the origin; continuing the example, lStart is 1 and lEnd is 7 -
            // 1 = 6, six rows covering Y 900 down to 300.
            lStart = ToLong((headInfo.OriginY - CacheGridRect.YMax) / dy, true);
            lEnd = ToLong((headInfo.OriginY - CacheGridRect.YMin) / dy, true) - 1;

            return 1;
        }
        //取整
        public int ToLong(double size, bool bCeil)
        {
            // The 0.001 tolerance stops float noise from adding a tile: 2.0004 ceils to 2, not 3,
            // and 1.9996 floors to 2, not 1.
            return bCeil ? (int)Math.Ceiling(size - 0.001) : (int)Math.Floor(size + 0.001);
        }
        //根据级数得到比例尺
        public void GetScaleFromLevel(int i, ref double scale)
        {
            // The last matching row wins; the blank new-row line converts to 0 and never matches,
            // and with no match the caller's value is left unchanged.
            foreach (DataGridViewRow dr in DataGridLevelScale.Rows)
            {
                if (Convert.ToInt32(dr.Cells[0].Value) == i)
                {
                    scale = Convert.ToDouble(dr.Cells[1].Value);
                }
            }
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            InitDataGridLevScale();
            // Setting Text on these drop-down-list combos selects the matching item, so the JPG
            // index is 2.
            CbxTileSize.Text = "512";
            CbxImgType.Text = "JPG";
        }
        private void Btn_OpenMap_Click(object sender, EventArgs e)
        {
            OpenMapDoc();
            InitTxtBox();
            InitLayersList();
        }
        private void BtnSelectPath_Click(object sender, EventArgs e)
        {
            TxtTileUrl.Text = GetSavePath();
        }
        private void BtnCache_Click(object sender, EventArgs e)
        {
            CacheTile();
        }

        private void BtnDeleteRow_Click(object sender, EventArgs e)
        {
            // The last row is the uncommitted new-row line, so the last data row sits at Count -
            // 2; with 14 levels Count is 15 and index 13 (level 14) is removed.
            int rowIndex = DataGridLevelScale.Rows.Count - 2;
            if (rowIndex < 0) return;
            DataGridLevelScale.Rows.RemoveAt(rowIndex);
        }



        private void BtnTileView_Click(object sender, EventArgs e)
        {
            TilevView tileView = new TilevView(TxtTileUrl.Text);
            tileView.Show();

        }

        private void Cbox_isMapOrig_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking the box copies the corner; unchecking leaves the current values in
            // place.
            if (Cbox_isMapOrig.Checked && map != null)
            {
                TxtOriginX.Text = map.Range.XMin.ToString();
                TxtOriginY.Text = map.Range.YMax.ToString();
            }
        }
    }
}
