/*
 * A form that collects a centre's name, capacity, impedance limit and delay. The caller sets the
 * properties before showing it and reads them back after OK. Each number is kept in a
 * NumericUpDown built by NewNumber and shown with two decimals.
 */
using System.Windows.Forms;

namespace ResAllocAnalyse
{
    /// <summary>
    /// Asks for a new centre's name, capacity, limit and delay.
    /// </summary>
    public class SetCenter : Form
    {
        private readonly TextBox textName = new TextBox { Left = 100, Top = 12, Width = 172 };
        /// <summary>
        /// The three number boxes differ only in their vertical position. They are field
        /// initializers, so they exist before the constructor adds them to the form.
        /// </summary>
        private readonly NumericUpDown numCapacity = NewNumber(42);
        private readonly NumericUpDown numLimit = NewNumber(72);
        private readonly NumericUpDown numDelay = NewNumber(102);

        public SetCenter()
        {
            Text = "设置中心";
            ClientSize = new System.Drawing.Size(284, 170);
            // Giving each button a DialogResult lets a click close the form with that result when
            // it is shown through ShowDialog, with no click handler needed.
            var ok = new Button { Text = "确定", Left = 116, Top = 134, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "取消", Left = 197, Top = 134, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "名称", Left = 12, Top = 15, Width = 80 }, textName,
                new Label { Text = "容量", Left = 12, Top = 45, Width = 80 }, numCapacity,
                new Label { Text = "阻抗限制", Left = 12, Top = 75, Width = 80 }, numLimit,
                new Label { Text = "延迟", Left = 12, Top = 105, Width = 80 }, numDelay, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private static NumericUpDown NewNumber(int top)
        {
            // Maximum is raised from its default of 100 to decimal.MaxValue. Minimum stays at 0,
            // so negative values cannot be typed in or set.
            return new NumericUpDown { Left = 100, Top = top, Width = 172, Maximum = decimal.MaxValue, DecimalPlaces = 2 };
        }

        public string CenterName
        {
            get { return textName.Text; }
            set { textName.Text = value; }
        }

        public double Capacity
        {
            get { return (double)numCapacity.Value; }
            // Converting to decimal throws OverflowException for NaN or a value outside the
            // decimal range. A negative value makes the box throw ArgumentOutOfRangeException
            // because it is below Minimum.
            set { numCapacity.Value = (decimal)value; }
        }

        public double Limit
        {
            get { return (double)numLimit.Value; }
            set { numLimit.Value = (decimal)value; }
        }

        public double Delay
        {
            get { return (double)numDelay.Value; }
            set { numDelay.Value = (decimal)value; }
        }
    }
}
