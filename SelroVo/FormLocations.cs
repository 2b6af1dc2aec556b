/*
 * Keeps window rectangles by id in a dictionary that is loaded from an XML file in the settings
 * file's directory on first use. TryGet and Set only touch that dictionary, and Save writes all of
 * it back to the file.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SelroVo
{
  /// <summary>
  /// The saved bounds of the forms, by their SaveLocationID, kept in FormLocations.xml beside the
  /// settings file.
  /// </summary>
  public static class FormLocations
  {
    private static Dictionary<string, Rectangle> locations;

    private static string Filename
    {
      get { return Path.Combine(Path.GetDirectoryName(SelroVoLib.SharedObjects.SettingsFilename), "FormLocations.xml"); }
    }

    private static Dictionary<string, Rectangle> Locations
    {
      get
      {
        // Loaded once, and later calls return the same dictionary.
        if (locations == null)
        {
          locations = new Dictionary<string, Rectangle>();
          // Any failure to read or parse stops loading, keeping the entries read before it.
          try
          {
            foreach (var f in XDocument.Load(Filename).Root.Elements("Form"))
              locations[(string)f.Attribute("id")] = new Rectangle((int)f.Attribute("x"), (int)f.Attribute("y"),
                                                                     (int)f.Attribute("width"), (int)f.Attribute("height"));
          }
          catch (System.Exception)
          { // no saved locations yet
          }
        }
        return locations;
      }
    }

    public static bool TryGet(string id, out Rectangle bounds)
    {
      return Locations.TryGetValue(id, out bounds);
    }

    public static void Set(string id, Rectangle bounds)
    {
      // A second Set with the same id replaces the first bounds.
      Locations[id] = bounds;
    }

    public static void Save()
    {
      // The directory is created first, so the first save can write the file, which is then
      // rewritten from every entry.
      Directory.CreateDirectory(Path.GetDirectoryName(Filename));
      new XElement("FormLocations", Locations.Select(l => new XElement("Form", new XAttribute("id", l.Key),
        new XAttribute("x", l.Value.X), new XAttribute("y", l.Value.Y),
        new XAttribute("width", l.Value.Width), new XAttribute("height", l.Value.Height)))).Save(Filename);
    }
  }
}
