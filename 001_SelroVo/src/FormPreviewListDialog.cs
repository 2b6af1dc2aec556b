using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelroVoLib;

namespace SelroVo
{
  /// <summary>
  /// Tools > Manage Previews: adds and deletes previews, and edits the props of the selected one.
  /// </summary>
  public partial class FormPreviewListDialog : Form
  {
    public FormPreviewListDialog()
    {
      InitializeComponent();
      dataGridViewProps.AutoGenerateColumns = true;
      FillList();
    }

    private void FillList()
    {
      listBoxPreviews.DataSource = null;
      listBoxPreviews.DisplayMember = "Name";
      listBoxPreviews.DataSource = SharedObjects.previews.ObjecList();
    }

    private void listBoxPreviews_SelectedIndexChanged(object sender, EventArgs e)
    {
      var preview = listBoxPreviews.SelectedItem as PreviewClass;
      dataGridViewProps.DataSource = preview == null ? null : new BindingList<PropClass>(preview.Props);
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
