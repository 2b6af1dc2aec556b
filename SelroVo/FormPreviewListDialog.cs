using System;
using System.Linq;
using System.Windows.Forms;
using SelroVoLib;

namespace SelroVo
{
  /// <summary>
  /// Tools > Manage Previews: adds and deletes previews, and edits the props of the selected one.
  /// </summary>
  public partial class FormPreviewListDialog : Form
  {
    private PreviewClass selected;
    private bool showingProps;

    public FormPreviewListDialog()
    {
      InitializeComponent();
      FillList();
    }

    private void FillList()
    {
      listBoxPreviews.DataSource = null;
      listBoxPreviews.DisplayMember = "Name";
      listBoxPreviews.DataSource = SharedObjects.previews.ObjectList();
    }

    private void listBoxPreviews_SelectedIndexChanged(object sender, EventArgs e)
    {
      selected = listBoxPreviews.SelectedItem as PreviewClass;
      showingProps = true;
      dataGridViewProps.Rows.Clear();
      if (selected != null)
      {
        foreach (PropClass p in selected.Props)
          dataGridViewProps.Rows.Add(p.Name, p.X, p.Y, p.Width, p.Height);
      }
      showingProps = false;
    }

    /// <summary>
    /// Each edit of the grid gives the selected preview the props of its named rows.
    /// The grid taking away its own empty last row (as it does while the dialog opens) is no edit.
    /// </summary>
    private void dataGridViewProps_Changed(object sender, EventArgs e)
    {
      var removed = e as DataGridViewRowsRemovedEventArgs;
      if (showingProps || selected == null || (removed != null && removed.RowIndex >= dataGridViewProps.Rows.Count))
        return;
      selected.Props = dataGridViewProps.Rows.Cast<DataGridViewRow>()
        .Where(r => !r.IsNewRow && !string.IsNullOrEmpty(Convert.ToString(r.Cells[0].Value)))
        .Select(r => new PropClass
        {
          Name = Convert.ToString(r.Cells[0].Value),
          X = CellValue(r, 1),
          Y = CellValue(r, 2),
          Width = CellValue(r, 3),
          Height = CellValue(r, 4)
        }).ToList();
    }

    private static int CellValue(DataGridViewRow row, int column)
    {
      int value;
      int.TryParse(Convert.ToString(row.Cells[column].Value), out value);
      return value;
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
      string name = textBoxName.Text.Trim();
      if (name.Length == 0 || SharedObjects.previews.Find(name) != null)
      {
        MessageBox.Show("Type a name that no other preview has.", "New Preview");
        return;
      }
      SharedObjects.previews.Add(new PreviewClass { Name = name });
      textBoxName.Clear();
      FillList();
      listBoxPreviews.SelectedIndex = listBoxPreviews.Items.Count - 1;
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      var preview = listBoxPreviews.SelectedItem as PreviewClass;
      if (preview != null)
      {
        SharedObjects.previews.Remove(preview);
        FillList();
      }
    }
  }
}
