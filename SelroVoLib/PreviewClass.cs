/*
 * PropClass holds a prop's name, its position in the preview and its size in pixels. PreviewClass
 * keeps a named list of props and writes them as a Preview element with one Prop child per prop,
 * each value stored as an attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SelroVoLib
{
  /// <summary>
  /// A prop: a matrix of Width × Height pixels at X,Y of its preview.
  /// </summary>
  public class PropClass
  {
    public string Name { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    /// <summary>
    /// Width and Height also set the size of the two buffers that PropViewClass.ResolveProp makes
    /// for the prop.
    /// </summary>
    public int Width { get; set; }
    public int Height { get; set; }
  }

  /// <summary>
  /// A layout of props.
  /// </summary>
  public class PreviewClass : ISharedObject
  {
    public string Name { get; set; }
    public List<PropClass> Props { get; set; }

    public PreviewClass()
    {
      Props = new List<PropClass>();
    }

    public PropClass FindProp(string name)
    {
      // Names are compared exactly, with case counting. With duplicate names the first prop in the
      // list is returned, and null comes back when no name matches.
      return Props.FirstOrDefault(p => p.Name == name);
    }

    public XElement ToXml()
    {
      return new XElement("Preview", new XAttribute("name", Name),
        Props.Select(p => new XElement("Prop", new XAttribute("name", p.Name),
          new XAttribute("x", p.X), new XAttribute("y", p.Y),
          new XAttribute("width", p.Width), new XAttribute("height", p.Height))));
    }

    public void FromXml(XElement element)
    {
      Name = (string)element.Attribute("name");
      // The whole list is replaced. The int casts throw when an x, y, width or height attribute is
      // missing or is not an integer.
      Props = element.Elements("Prop").Select(p => new PropClass
      {
        Name = (string)p.Attribute("name"),
        X = (int)p.Attribute("x"),
        Y = (int)p.Attribute("y"),
        Width = (int)p.Attribute("width"),
        Height = (int)p.Attribute("height")
      }).ToList();
    }
  }
}
