/*
 * Shows the palettes of SharedObjects.palettes in a bound list, adds one from a name and a colour
 * string, or deletes the selected one, rebinding the list after each change.
 */
using System;
using System.Windows.Forms;
using SelroVoLib;

namespace SelroVo
{
  /// <summary>
  /// Tools > Saved Palettes: adds and deletes palettes.
  /// </summary>
  public partial class FormPaletteListDialog : Form
  {
    public FormPaletteListDialog()
    {
      InitializeComponent();
      FillList();
    }

    private void FillList()
    {
      // Cleared first, so binding the list again shows its current contents.
      listBoxPalettes.DataSource = null;
      listBoxPalettes.DataSource = SharedObjects.palettes.ObjectList();
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
      var palette = new PaletteClass { Name = textBoxName.Text.Trim() };
      try
      {
        palette.String2Palette(textBoxColors.Text);
      }
      catch (Exception)
      {
        // A colour string that throws counts as no colours.
        palette.Colors.Clear();
      }
      // Rejected if the trimmed name is empty, there are no colours, or another palette has that
      // name, and the typed text stays for correction.
      if (palette.Name.Length == 0 || palette.Colors.Count == 0 || SharedObjects.palettes.Find(palette.Name) != null)
      {
        MessageBox.Show("Type a name that no other palette has, and the colours as #RRGGBB;#RRGGBB;...", "New Palette");
        return;
      }
      SharedObjects.palettes.Add(palette);
      textBoxName.Clear();
      textBoxColors.Clear();
      FillList();
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      // Nothing happens when no palette is selected.
      var palette = listBoxPalettes.SelectedItem as PaletteClass;
      if (palette != null)
      {
        SharedObjects.palettes.Remove(palette);
        FillList();
      }
    }
  }
}
