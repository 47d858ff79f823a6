/*
 * A form with a single text box for a class name, read and written through DataName, closed by OK
 * or Cancel with the matching result.
 */
using System.Windows.Forms;

namespace XClsOperate
{
    /// <summary>
    /// Asks for the name of an imported or moved class.
    /// </summary>
    public class SetCvrName : Form
    {
        private readonly TextBox textName = new TextBox { Left = 12, Top = 12, Width = 260 };

        public SetCvrName()
        {
            Text = "名称";
            ClientSize = new System.Drawing.Size(284, 80);
            // Enter triggers OK and Escape triggers Cancel, through AcceptButton and CancelButton.
            var ok = new Button { Text = "确定", Left = 116, Top = 44, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "取消", Left = 197, Top = 44, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { textName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string DataName
        {
            get { return textName.Text; }
            set { textName.Text = value; }
        }
    }
}
