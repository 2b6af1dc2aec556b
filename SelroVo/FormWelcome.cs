using System;
using System.Windows.Forms;

namespace SelroVo
{
  /// <summary>
  /// The first steps, shown on the first start and from Help > Welcome.
  /// </summary>
  public partial class FormWelcome : Form
  {
    public FormWelcome()
    {
      InitializeComponent();
    }

    private void buttonClose_Click(object sender, EventArgs e)
    {
      Close();
    }
  }
}
