/*
 * A form that asks for a new class's name, geometry type and feature dataset. Before showing it,
 * the caller fills the public fields ListFds and temp. OnLoad then uses them to fill the dataset
 * list and to decide whether the type can be changed. After OK, the caller reads DataName, GType
 * and FdsName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalteTec.GeoObjects;

namespace XClsOperate
{
    /// <summary>
    /// Asks for the name of a new class, its geometry type (where temp is true) and the feature dataset
    /// to put it in, chosen from ListFds.
    /// </summary>
    public class SetXclsInfo : Form
    {
        /// <summary>
        /// This is read only in OnLoad, so it must be set before the form is shown. Null gives a
        /// list holding only the empty entry.
        /// </summary>
        public List<string> ListFds;
        /// <summary>
        /// When false, the type list is disabled and GType stays at its first entry, Pnt.
        /// </summary>
        public bool temp;
        private readonly TextBox textName = new TextBox { Left = 100, Top = 12, Width = 172 };
        private readonly ComboBox comboType = new ComboBox { Left = 100, Top = 42, Width = 172, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboFds = new ComboBox { Left = 100, Top = 72, Width = 172, DropDownStyle = ComboBoxStyle.DropDownList };

        public SetXclsInfo()
        {
            ClientSize = new System.Drawing.Size(284, 140);
            // The items are the GeomType values themselves, so GType can cast SelectedItem
            // straight back to the enum.
            comboType.Items.AddRange(new object[] { GeomType.Pnt, GeomType.Lin, GeomType.Reg });
            comboType.SelectedIndex = 0;
            var ok = new Button { Text = "确定", Left = 116, Top = 104, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "取消", Left = 197, Top = 104, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "名称", Left = 12, Top = 15, Width = 80 }, textName,
                new Label { Text = "几何类型", Left = 12, Top = 45, Width = 80 }, comboType,
                new Label { Text = "要素数据集", Left = 12, Top = 75, Width = 80 }, comboFds, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            // This work is done here rather than in the constructor because the public fields are
            // assigned after construction but before loading.
            comboType.Enabled = temp;
            // The empty first entry stands for no feature dataset and is selected by default, so
            // FdsName returns an empty string unless the user picks one.
            comboFds.Items.Add("");
            if (ListFds != null)
                comboFds.Items.AddRange(ListFds.ToArray());
            comboFds.SelectedIndex = 0;
            base.OnLoad(e);
        }

        public string DataName
        {
            get { return textName.Text; }
            set { textName.Text = value; }
        }

        public GeomType GType
        {
            get { return (GeomType)comboType.SelectedItem; }
        }

        public string FdsName
        {
            // Falls back to an empty string when nothing is selected, so callers never receive
            // null.
            get { return comboFds.SelectedItem as string ?? ""; }
        }
    }
}
