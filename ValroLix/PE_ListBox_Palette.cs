/*
 * Paints each PaletteClass item as its name at the left and then, from a fixed 100-pixel offset,
 * one square swatch per colour, outlined in black and sized from the row height.
 */
using System.Drawing;
using System.Windows.Forms;
using SelroVoLib;

namespace ValroLix
{
    /// <summary>
    /// Lists palettes, each as its name and a row of colour swatches.
    /// </summary>
    public class PE_ListBox_Palette : ListBox
    {
        private const int NameWidth = 100;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // WinForms can pass index -1 when there is no item to draw; in that case only the
            // background and the focus rectangle are painted.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var palette = (PaletteClass)Items[e.Index];
                using (var brush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(palette.Name, e.Font, brush, e.Bounds.Left + 2, e.Bounds.Top);
                int size = e.Bounds.Height - 2;
                for (int i = 0; i < palette.Colors.Count; i++)
                {
                    // With a 20-pixel row, size is 18 and swatch i starts 100 + 20i pixels in,
                    // which leaves 2-pixel gaps between swatches.
                    var swatch = new Rectangle(e.Bounds.Left + NameWidth + i * (size + 2), e.Bounds.Top + 1, size, size);
                    using (var brush = new SolidBrush(palette.Colors[i]))
                        e.Graphics.FillRectangle(brush, swatch);
                    e.Graphics.DrawRectangle(Pens.Black, swatch);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
