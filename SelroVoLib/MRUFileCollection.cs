using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SelroVoLib
{
  /// <summary>
  /// The recently opened files, newest first, as many as the File > Recent Files menu holds.
  /// </summary>
  public class MRUFileCollection : ISharedCollection
  {
    public const int MaxFiles = 8;
    private List<string> files = new List<string>();

    public string ElementName { get { return "RecentFiles"; } }

    public int Count { get { return files.Count; } }

    public string GetEntry(int i)
    {
      return files[i];
    }

    public void AddFile(string filename)
    {
      files.RemoveAll(f => f.Equals(filename, StringComparison.CurrentCultureIgnoreCase));
      files.Insert(0, filename);
      if (files.Count > MaxFiles)
        files.RemoveRange(MaxFiles, files.Count - MaxFiles);
    }

    /// <summary>
    /// A path longer than maxLength keeps its root and file name, with "..." for the folders between.
    /// </summary>
    public string ShortenPathname(string pathname, int maxLength)
    {
      if (pathname.Length <= maxLength)
        return pathname;
      return Path.GetPathRoot(pathname) + "..." + Path.DirectorySeparatorChar + Path.GetFileName(pathname);
    }

    public XElement ToXml()
    {
      return new XElement(ElementName, files.Select(f => new XElement("File", f)));
    }

    public void FromXml(XElement element)
    {
      files = element.Elements("File").Select(f => f.Value).Take(MaxFiles).ToList();
    }

    public void Clear()
    {
      files.Clear();
    }
  }
}
