using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SelroVoLib
{
  /// <summary>
  /// A collection kept in the settings file, as one child element of its root.
  /// </summary>
  public interface ISharedCollection
  {
    string ElementName { get; }
    XElement ToXml();
    void FromXml(XElement element);
    void Clear();
  }

  /// <summary>
  /// The settings shared by every part of the program, kept in one XML file.
  /// </summary>
  public static class SharedObjects
  {
    public static SharedCollection<PreviewClass> previews = new SharedCollection<PreviewClass>("Previews");
    public static SharedCollection<PaletteClass> palettes = new SharedCollection<PaletteClass>("Palettes");

    /// <summary>
    /// False keeps Save from writing, so an unreadable settings file is not overwritten.
    /// </summary>
    public static bool SaveSettings = true;

    private static List<ISharedCollection> collections = new List<ISharedCollection>();

    public static string SettingsFilename
    {
      get
      {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                            "ZenriVel", "PixelEditor", "PixelEditorSettings.xml");
      }
    }

    /// <summary>
    /// A collection added under the element name of one added before takes its place.
    /// </summary>
    public static void AddCollection(ISharedCollection collection)
    {
      collections.RemoveAll(c => c.ElementName == collection.ElementName);
      collections.Add(collection);
    }

    /// <summary>
    /// False when there is no settings file; throws when it cannot be read.
    /// </summary>
    public static bool Load()
    {
      if (!File.Exists(SettingsFilename))
        return false;
      XElement root = XDocument.Load(SettingsFilename).Root;
      foreach (var collection in collections)
      {
        collection.Clear();
        XElement element = root.Element(collection.ElementName);
        if (element != null)
          collection.FromXml(element);
      }
      return true;
    }

    public static void Save()
    {
      if (!SaveSettings)
        return;
      Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilename));
      new XElement("PixelEditorSettings", collections.Select(c => c.ToXml())).Save(SettingsFilename);
    }

    /// <summary>
    /// Moves the settings file to a backup name, empties the collections and returns that name.
    /// </summary>
    public static string Reset()
    {
      string backupName = SettingsFilename + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
      if (File.Exists(SettingsFilename))
        File.Move(SettingsFilename, backupName);
      foreach (var collection in collections)
        collection.Clear();
      return backupName;
    }
  }
}
