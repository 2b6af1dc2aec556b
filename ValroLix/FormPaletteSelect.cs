/*
 * Lets the user pick one palette from the shared palette list: on load the list box is bound to
 * SharedObjects.palettes.ObjectList(), and a double-click or Load closes the dialog with OK, after
 * which the caller reads the choice through GetSelectedPaletteString.
 */
using System;
using System.Windows.Forms;
using FenbeVio;
using SelroVoLib;

namespace ValroLix
{
    public partial class FormPaletteSelect : Form
    {
        public FormPaletteSelect()
        {
            InitializeComponent();
        }

        public string GetSelectedPaletteString()
        {
            // Returns null when no item is selected, for example when the list is empty.
            if (ListBox_Palette.SelectedIndex < 0)
                return null;
            PaletteClass pc = (PaletteClass)ListBox_Palette.SelectedItem;
            return pc.Palette2String();
        }

        private void FormPaletteSelect_Load(object sender, EventArgs e)
        {
            ListBox_Palette.DataSource = SharedObjects.palettes.ObjectList();
            ListBox_Palette.Focus();
        }

        private void ListBox_Palette_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
