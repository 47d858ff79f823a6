/*
 * A form that asks for a database name and a numeric feature dataset ID. The caller sets or reads
 * GDBName and FdsID around showing it, and OK or Cancel closes it with the matching result.
 */
using System.Windows.Forms;

namespace XClsOperate
{
    /// <summary>
    /// Asks for the database and the feature dataset to move a class to.
    /// </summary>
    public class SelectFds : Form
    {
        private readonly TextBox textGDB = new TextBox { Left = 100, Top = 12, Width = 172 };
        /// <summary>
        /// The box shows whole numbers because DecimalPlaces stays at 0. Its maximum of
        /// int.MaxValue means the cast in FdsID cannot overflow.
        /// </summary>
        private readonly NumericUpDown numFds = new NumericUpDown { Left = 100, Top = 42, Width = 172, Maximum = int.MaxValue };

        public SelectFds()
        {
            Text = "选择要素数据集";
            ClientSize = new System.Drawing.Size(284, 110);
            var ok = new Button { Text = "确定", Left = 116, Top = 74, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "取消", Left = 197, Top = 74, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "数据库", Left = 12, Top = 15, Width = 80 }, textGDB,
                new Label { Text = "要素数据集ID", Left = 12, Top = 45, Width = 80 }, numFds, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string GDBName
        {
            get { return textGDB.Text; }
            set { textGDB.Text = value; }
        }

        public int FdsID
        {
            get { return (int)numFds.Value; }
            // A negative ID throws ArgumentOutOfRangeException, because the box's Minimum is 0.
            set { numFds.Value = value; }
        }
    }
}
