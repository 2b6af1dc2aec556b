// Stand-in for the HTMLWYSIWYG rich HTML edit control: a multi-line text box holding the HTML
// itself. The Show... flags are kept but change nothing, as this stand-in has no tool bar.
using System;
using System.Windows.Forms;

namespace HTMLWYSIWYG
{
    public class htmlwysiwyg : UserControl
    {
        private readonly TextBox textBox = new TextBox();

        public bool ShowFontSizeButton { get; set; }
        public bool ShowIndentButton { get; set; }
        public bool ShowOutdentButton { get; set; }
        public bool ShowNewButton { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowJustifyButton { get; set; }
        public bool ShowSeparators { get; set; }

        public event EventHandler BodyChanged;

        public htmlwysiwyg()
        {
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += (o, e) =>
            {
                if (BodyChanged != null)
                    BodyChanged(this, e);
            };
            Controls.Add(textBox);
        }

        public string getHTML()
        {
            return textBox.Text;
        }

        public void setHTML(string html)
        {
            textBox.Text = html;
        }
    }
}
