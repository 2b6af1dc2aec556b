using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace SelroVoLib
{
  /// <summary>
  /// A named list of colours.
  /// </summary>
  public class PaletteClass : ISharedObject
  {
    public string Name { get; set; }
    public List<Color> Colors { get; set; }

    public PaletteClass()
    {
      Colors = new List<Color>();
    }

    /// <summary>
    /// #RRGGBB values joined by ';', with no comma, as effect parameter strings are comma-separated.
    /// </summary>
    public string Palette2String()
    {
      return string.Join(";", Colors.Select(c => ColorTranslator.ToHtml(Color.FromArgb(c.ToArgb()))));
    }

    /// <summary>
    /// Reads colours in the Palette2String form.
    /// </summary>
    public void String2Palette(string s)
    {
      Colors = s.Split(';').Where(c => c.Trim().Length > 0).Select(c => ColorTranslator.FromHtml(c.Trim())).ToList();
    }

    public XElement ToXml()
    {
      return new XElement("Palette", new XAttribute("name", Name), new XAttribute("colors", Palette2String()));
    }

    public void FromXml(XElement element)
    {
      Name = (string)element.Attribute("name");
      String2Palette((string)element.Attribute("colors"));
    }
  }
}
