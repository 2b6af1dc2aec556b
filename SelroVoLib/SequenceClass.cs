/*
 * Pairs a sequence-editor file with a pixel-editor file of the same name and the .lpe extension.
 * Load reads the sequence file for its music path, length and freeform timing marks. It then reads
 * the .lpe for the preview name, the editor's own marks and the prop views with their events, and
 * finally binds each view to a prop of the shared preview. SavePEFile keeps the previous .lpe as a
 * .bak before writing. UnsavedChanges raises UnsavedStatusChanged only when its value changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SelroVoLib
{
  /// <summary>
  /// A sequence of the sequence editor (.lms or .las) and the pixel editor file (.lpe) beside it.
  /// </summary>
  public class SequenceClass
  {
    private bool unsavedChanges;

    public SequenceClass(string lorFilename)
    {
      LORFilename = lorFilename;
      TimingMarks = new List<int>();
      SequenceTimingMarks = new List<int>();
      PropViews = new List<PropViewClass>();
    }

    public string LORFilename { get; private set; }
    /// <summary>
    /// Path.ChangeExtension swaps the last extension, so "show.lms" gives "show.lpe" and its backup
    /// is "show.lpe.bak".
    /// </summary>
    public string PEXmlFilename { get { return Path.ChangeExtension(LORFilename, "lpe"); } }
    public string PEBackupFilename { get { return PEXmlFilename + ".bak"; } }
    public bool IsLoaded { get; private set; }

    public string PreviewName { get; private set; }
    public string MusicFilename { get; private set; }
    public int TotalCentiseconds { get; private set; }

    /// <summary>
    /// The pixel editor's timing marks, in centiseconds.
    /// </summary>
    public List<int> TimingMarks { get; private set; }

    /// <summary>
    /// The sequence editor's freeform timing marks, in centiseconds.
    /// </summary>
    public List<int> SequenceTimingMarks { get; private set; }

    public List<PropViewClass> PropViews { get; private set; }

    public event EventHandler UnsavedStatusChanged;

    public bool UnsavedChanges
    {
      get { return unsavedChanges; }
      set
      {
        // Returning early means that setting the same value again raises no event.
        if (value == unsavedChanges)
          return;
        unsavedChanges = value;
        if (UnsavedStatusChanged != null)
          UnsavedStatusChanged(this, EventArgs.Empty);
      }
    }

    public PreviewClass Preview
    {
      // The preview is looked up by name on every get, so this is null when the settings hold no
      // preview of that name.
      get { return SharedObjects.previews.Find(PreviewName); }
    }

    public bool PEFileExists()
    {
      return File.Exists(PEXmlFilename);
    }

    public bool PEBackupExists()
    {
      return File.Exists(PEBackupFilename);
    }

    public void SetPreview(string previewName)
    {
      PreviewName = previewName;
      // Re-resolving gives every view the new preview's prop and new buffers sized to it.
      ResolveProps();
      UnsavedChanges = true;
    }

    public void ResolveProps()
    {
      foreach (var view in PropViews)
        view.ResolveProp(Preview);
    }

    /// <summary>
    /// Reads the sequence file and the pixel editor file; IsLoaded tells whether both were read.
    /// </summary>
    public void Load()
    {
      IsLoaded = false;
      try
      {
        ReadSequenceFile();
        // The sequence file is read first, so its values stay set even when the .lpe is missing
        // and the load fails.
        XElement pe = XDocument.Load(PEXmlFilename).Root;
        PreviewName = (string)pe.Attribute("preview");
        TimingMarks = pe.Elements("TimingMarks").Elements("Mark").Select(m => (int)m.Attribute("csec")).ToList();
        PropViews = pe.Elements("PropView").Select(v =>
        {
          var view = new PropViewClass((string)v.Attribute("prop"));
          view.Events.AddRange(v.Elements("Event").Select(e => new EventClass((string)e.Attribute("effect"),
            (string)e.Attribute("parms"), (int)e.Attribute("start"), (int)e.Attribute("end"))));
          return view;
        }).ToList();
        // Props are bound only after PropViews is replaced, so the new views get buffers. The
        // freshly loaded state counts as saved.
        ResolveProps();
        UnsavedChanges = false;
        IsLoaded = true;
      }
      catch (Exception)
      {
        // Any exception from either file lands here, and properties assigned before the failure
        // keep their new values.
        IsLoaded = false;
      }
    }

    /// <summary>
    /// Reads the music file, length and timing marks of the sequence file; throws when it cannot.
    /// </summary>
    public void ReadSequenceFile()
    {
      XElement seq = XDocument.Load(LORFilename).Root;
      string music = (string)seq.Attribute("musicFilename");
      // The music name is resolved against the sequence file's folder.
      MusicFilename = string.IsNullOrEmpty(music) ? null : Path.Combine(Path.GetDirectoryName(LORFilename), music);
      XElement track = seq.Elements("tracks").Elements("track").FirstOrDefault();
      // Only the first track's length is used, and no track gives 0.
      TotalCentiseconds = track == null ? 0 : (int)track.Attribute("totalCentiseconds");
      // Marks from every freeform grid are joined in document order, neither sorted nor
      // de-duplicated.
      SequenceTimingMarks = seq.Elements("timingGrids").Elements("timingGrid")
                               .Where(g => (string)g.Attribute("type") == "freeform")
                               .Elements("timing").Select(t => (int)t.Attribute("centisecond")).ToList();
    }

    /// <summary>
    /// Writes the pixel editor file, keeping the one it replaces at PEBackupFilename.
    /// </summary>
    public void SavePEFile()
    {
      if (PEFileExists())
        File.Copy(PEXmlFilename, PEBackupFilename, true);
      WritePEFile(PEXmlFilename);
      UnsavedChanges = false;
    }

    public void WritePEFile(string filename)
    {
      // A null preview name or parms is written as an empty string. On reload, empty parms leave
      // EventClass.Effect with the effect's defaults.
      new XElement("PixelEditorSequence", new XAttribute("preview", PreviewName ?? string.Empty),
        new XElement("TimingMarks", TimingMarks.Select(m => new XElement("Mark", new XAttribute("csec", m)))),
        PropViews.Select(v => new XElement("PropView", new XAttribute("prop", v.PropName),
          v.Events.Select(e => new XElement("Event", new XAttribute("effect", e.EffectName),
            new XAttribute("start", e.StartCSec), new XAttribute("end", e.EndCSec),
            new XAttribute("parms", e.Parms ?? string.Empty)))))).Save(filename);
    }
  }
}
