/*
 * A window that opens the tile file at the address given to its constructor. It shows the tile
 * size and level range in a label at the top, and one grid row per level below. The file is read
 * once, when the form loads, and is not kept open afterwards.
 */
using System;
using System.Windows.Forms;
using RalteTec.GeoMap;

namespace TileCache
{
    /// <summary>瓦片浏览：opens the tile cache at the given address and shows its head and its levels.</summary>
    public class TilevView : Form
    {
        private readonly string m_url;
        private Label LblInfo;
        private DataGridView DataGridLevels;

        public TilevView(string url)
        {
            m_url = url;
            LblInfo = new Label { Name = "LblInfo", Dock = DockStyle.Top, Height = 40 };
            DataGridLevels = new DataGridView
            {
                Name = "DataGridLevels",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                ReadOnly = true
            };
            DataGridLevels.Columns.Add("Level", "级数");
            DataGridLevels.Columns.Add("Scale", "比例尺");
            DataGridLevels.Columns.Add("BeginRow", "起始行");
            DataGridLevels.Columns.Add("EndRow", "终止行");
            DataGridLevels.Columns.Add("TileLogic", "瓦片逻辑大小");
            Controls.Add(DataGridLevels);
            // The Fill grid is added before the Top label, so docking lays out the label's strip
            // first and the grid takes the space that is left.
            Controls.Add(LblInfo);
            Text = "瓦片浏览";
            Width = 600;
            Height = 400;
            Load += TilevView_Load;
        }

        private void TilevView_Load(object sender, EventArgs e)
        {
            ShowCache();
        }

        //打开瓦片文件，显示其头信息与各级信息
        private void ShowCache()
        {
            // The rows are cleared first, so a failed open leaves an empty grid under its message.
            DataGridLevels.Rows.Clear();
            if (string.IsNullOrEmpty(m_url))
            {
                LblInfo.Text = "未设置瓦片路径";
                return;
            }
            // The using block disposes the handle even when one of the early returns leaves the
            // block.
            using (GeoTileHDF tileHDF = new GeoTileHDF())
            {
                // A result of zero or less is treated as failure, and the address is shown so the
                // user can check it.
                if (tileHDF.Open(m_url) <= 0)
                {
                    LblInfo.Text = "无法打开瓦片文件：" + m_url;
                    return;
                }
                GeoGTileHeadInfo headInfo;
                tileHDF.GetTileHeadInfo(out headInfo);
                LblInfo.Text = m_url + "\n" + headInfo.TileWidth + "x" + headInfo.TileHeight
                    + "，级数 " + headInfo.BeginLevel + "-" + headInfo.EndLevel;
                // Both bounds are inclusive: BeginLevel 3 and EndLevel 5 give the rows for levels
                // 3, 4 and 5.
                for (int i = headInfo.BeginLevel; i <= headInfo.EndLevel; i++)
                {
                    GeoGTileLevelInfo levelInfo = headInfo[i];
                    // A level with no information is skipped, so the grid can have fewer rows than
                    // the range has levels.
                    if (levelInfo == null) continue;
                    DataGridLevels.Rows.Add(i, levelInfo.Scale, levelInfo.BeginRow, levelInfo.EndRow, levelInfo.XTileLogic);
                }
                tileHDF.Close();
            }
        }
    }
}
