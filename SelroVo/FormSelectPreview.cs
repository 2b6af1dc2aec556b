/*
 * Lists the names of the saved previews when the dialog loads and preselects the first. Callers
 * read SelectedName, the selected list item as a string, after the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using SelroVoLib;

namespace SelroVo
{
  /// <summary>
  /// Chooses one of the saved previews.
  /// </summary>
  public partial class FormSelectPreview : Form
  {
    public FormSelectPreview()
    {
      InitializeComponent();
    }

    public string SelectedName
    {
      get { return (string)listBoxPreviews.SelectedItem; }
    }

    private void FormSelectPreview_Load(object sender, EventArgs e)
    {
      listBoxPreviews.Items.AddRange(SharedObjects.previews.NameList().ToArray());
      if (listBoxPreviews.Items.Count == 0)
      {
        MessageBox.Show("There are no previews yet.\nMake one first in Tools > Manage Previews.", "Select Preview");
        // Setting DialogResult closes the modal dialog at once, so with an empty list the caller
        // gets Cancel and never OK.
        DialogResult = DialogResult.Cancel;
        return;
      }
      listBoxPreviews.SelectedIndex = 0;
    }
  }
}
