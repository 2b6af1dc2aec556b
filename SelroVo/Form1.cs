/*
 * Runs the main editor window, where each opened sequence file gets its own tab holding a
 * PE_SequenceTab_Control. CurrentSeqTabCtl always points at the selected tab's control, and menu
 * commands, keys, the mouse wheel and the two OpenGL views are all routed through it. A multimedia
 * timer drives playback by ticking either the effect generator dialog or the current tab.
 * Form1_Load registers previews, palettes, effect settings and recent files with SharedObjects and
 * loads them. Form1_FormClosing saves them only after every tab's unsaved changes have been
 * confirmed. License data read at load sets the title, the About text and whether intensity data
 * can be saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Xml.Linq;


namespace SelroVo
{
  public partial class Form1 : FormBase
  {
    /// <summary>
    /// Created and started in Form1_Load with the EffectBaseClass interval. It is stopped and
    /// closed in Form1_FormClosing and disposed again in Dispose.
    /// </summary>
    private System.Timers.MultimediaTimer dispatchTimer;

    /// <summary>
    /// Holds one flag per GL control: index 0 is glControl1 and index 1 is glControl2. Paint
    /// handlers draw nothing until gl_Load has set the matching flag.
    /// </summary>
    private bool[] GL_loaded = new bool[2];
    /// <summary>
    /// A single effect dialog is shared by every tab: each PE_SequenceTab_Control receives it.
    /// While it is visible, timer ticks and both GL views defer to it.
    /// </summary>
    private FormEffectSettings effectDialog = new FormEffectSettings();
    /// <summary>
    /// Registered with SharedObjects in Form1_Load, so the recent-file list is loaded and saved
    /// together with the other settings.
    /// </summary>
    private SelroVoLib.MRUFileCollection mruFiles = new SelroVoLib.MRUFileCollection();

    // License file features
    private LORACTIVATIONLib.enumFeatureLevel LORFeatureLevel;
    /// <summary>
    /// Filled from the activation object in Form1_Load. These values are used for the window title
    /// and the About box.
    /// </summary>
    private string LORFeatureLevelName;
    private string LORLicenseHolder;
    private string LORAppVersion;
    /// <summary>
    /// Stays false until Form1_Load reads the license, so EnableMenuItems calls made before then
    /// leave Save Intensity Data disabled.
    /// </summary>
    private bool LORSupportIntensityFiles;

    /// <summary>
    /// Becomes false only when SharedObjects.Load reports no settings; Form1_Shown uses that to
    /// show the welcome window once.
    /// </summary>
    private bool settingsExists = true;  // assume until proven otherwise

    /// <summary>
    /// Is null when no tab is open or while a tab is being closed. The timer thread reads it, so
    /// callers null-check it every time.
    /// </summary>
    private PE_SequenceTab_Control CurrentSeqTabCtl;

    public Form1()
    {
      // The menu item is not checked by the designer, so light control starts disabled.
      InitializeComponent();
      LORDotNetShared.CommClient.AppIdentity = "Pixel Editor";
      LORDotNetShared.CommClient.Enabled = controlLightsToolStripMenuItem.Checked;
      LORDotNetShared.CommClient.ConnectionFailure += CommClient_ConnectionFailure;

      // No tabs exist yet, so this disables the Sequence menu and the save items.
      EnableMenuItems();
      
      for (int i = 0; i < GL_loaded.Length; i++)
        GL_loaded[i] = false;

    }

    private string GetAppVersion()
    {
      var ver = new Version(Application.ProductVersion);
      return ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Revision.ToString();
    }

    private void Form1_Load(object sender, EventArgs e)
    {
      // get the default directory for the open dialog from ZenriVel
      LORCOMMONUTILSLib.LORPath LORpath = new LORCOMMONUTILSLib.LORPath();
      // This is only the first guess for the open dialog's folder.
      string paths = LORpath[LORCOMMONUTILSLib.enumLORPathID.LOR_PATH_ID_SEQUENCES];
      openFileDialogSeq.InitialDirectory = paths;  // we'll still try to get the working directory out of the LOR XML file

      // Collections must be registered before ReadSharedXML so that SharedObjects.Load has targets
      // to fill; the MRU menu is built only after loading.
      SelroVoLib.SharedObjects.AddCollection(SelroVoLib.SharedObjects.previews);
      SelroVoLib.SharedObjects.AddCollection(SelroVoLib.SharedObjects.palettes);
      SelroVoLib.SharedObjects.AddCollection(effectDialog);
      SelroVoLib.SharedObjects.AddCollection(mruFiles);

      settingsExists = ReadSharedXML();
      UpdateMRUMenu();

      var license = new LORACTIVATIONLib.Activation();
      LORFeatureLevel = license.FeatureLevel;
      LORFeatureLevelName = license.FeatureLevelName;
      LORLicenseHolder = license.licenseName;
      LORSupportIntensityFiles = license.SupportsIntensityBlobs;
      LORAppVersion = GetAppVersion();
      Text = Application.ProductName + " v" + LORAppVersion + " " + LORFeatureLevelName;

      // Every elapsed tick goes to dispatchTimer_Elapsed, which advances either the effect dialog
      // or the current tab.
      dispatchTimer = new MultimediaTimer(FenbeVio.EffectBaseClass.TimerMilliseconds);
      dispatchTimer.Elapsed += new MultimediaElapsedEventHandler(dispatchTimer_Elapsed);
      dispatchTimer.Start();

      MouseWheel += new MouseEventHandler(Form1_MouseWheel);


      var args = Environment.GetCommandLineArgs();
      // The check on ".lpe" is case-sensitive. For "Song.lpe" it tries "Song.lms" first and then
      // "Song.las" in the same folder, and opens nothing if neither exists.
      if (args.Length > 1 && (args[1].EndsWith(".lpe")))
      {
        var lpe_name = args[1];
        var lms_name = Path.ChangeExtension(lpe_name, "lms");
        var las_name = Path.ChangeExtension(lpe_name, "las");
        if (File.Exists(lms_name))
        {
          openFile(lms_name);
        }
        else if (File.Exists(las_name))
        {
          openFile(las_name);
        }
      }
    }

    /// <summary>
    /// Runs after Form1_Load, so the welcome window appears over the already visible main window.
    /// </summary>
    private void Form1_Shown(object sender, EventArgs e)
    {
      if (!settingsExists)
        ShowWelcomeWindow();
      settingsExists = true; // restore to "assume" state for user choice
    }

    /// <summary>
    /// Wheel events reach the form and are passed on to the current tab; with no tab open they are
    /// ignored.
    /// </summary>
    private void Form1_MouseWheel(object sender, MouseEventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.HandleMouseWheel(e);
    }

    /// <summary>
    /// The current tab sees every command key first; a true result marks the key as consumed, so
    /// the base handling and menu shortcuts are skipped.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (CurrentSeqTabCtl != null)
      {
        if (CurrentSeqTabCtl.ProcessKey(keyData))
        {
          return true;
        }
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }


    /// <summary>
    /// Set to 1 while a tick is running and 0 otherwise; the exchange in dispatchTimer_Elapsed uses
    /// it as a non-blocking guard.
    /// </summary>
    private int m_usingTimer;
    /// <summary>
    /// A tick that arrives while the previous one is still running is dropped rather than queued,
    /// because the exchange returns 1.
    /// </summary>
    void dispatchTimer_Elapsed(object source, MultimediaElapsedEventArgs e)
    {
      if (Interlocked.Exchange(ref m_usingTimer, 1) != 0)
        return;

      // Read once: closing or switching a tab on the UI thread can set it to null meanwhile.
      PE_SequenceTab_Control seqTab = CurrentSeqTabCtl;
      // The effect dialog has priority: while it is shown, the sequence tab does not advance at
      // all.
      if (effectDialog.Visible)
        effectDialog.DoTick(-1);
      else if (seqTab != null)
        seqTab.DoTick(glControl1, glControl2);

      // The flag is released only at the end; an exception thrown by DoTick would skip this line
      // and leave the flag at 1.
      Interlocked.Exchange(ref m_usingTimer, 0);
    }

    /// <summary>
    /// Returns the result of SharedObjects.Load. If Load throws, result keeps its initial true, so
    /// a reset settings file does not also bring up the welcome window.
    /// </summary>
    private bool ReadSharedXML()
    {
      bool result = true;
      try
      {
        result = SelroVoLib.SharedObjects.Load();
      }
      catch (Exception ex)
      {
        if (MessageBox.Show("An error occurred while reading your Pixel Editor settings:\n" + ex.Message
                        + "\n\nDo you want to exit the program?"
                        + "\n\nIf you click No, then a new XML file will be created for you and your existing previews, props, and palettes will be saved to a backup file.",
                    "ERROR", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
        {
          // Turning off SaveSettings before exiting stops the unreadable file from being
          // overwritten on the way out.
          SelroVoLib.SharedObjects.SaveSettings = false;
          Application.Exit();
        }
        else
        {
          // Reset returns the name of the backup file that holds the old settings, and that name
          // is shown to the user.
          string backupName = SelroVoLib.SharedObjects.Reset();
          MessageBox.Show("Old settings saved to:\n" + backupName);
        }
      }
      return result;
    }

    /// <summary>
    /// Opens a sequence in a new tab. A missing preview is chosen first, and a failed load either
    /// restores the backup or removes the tab again.
    /// </summary>
    private void openFile(string LORfullpath)
    {
      // first, find the file name and make sure it's unique
      var filename = Path.GetFileName(LORfullpath);
      int i;
      for (i = 0; i < tabControlSeq.TabCount; i++)
      {
        // The check is by bare file name, so the same name in two folders is blocked too. The " *"
        // form matches a tab whose text carries the unsaved-changes marker.
        if (tabControlSeq.TabPages[i].Text == filename || tabControlSeq.TabPages[i].Text == filename + " *")
        {
          MessageBox.Show("There is already a tab open with this file name.\n"
                        + "You cannot have two files with the same name open at the same time." );
          return;
        }
      }

      SelroVoLib.SequenceClass seq = new SelroVoLib.SequenceClass(LORfullpath);
      // With no editor file alongside the sequence, a preview must be picked and saved first;
      // cancelling opens no tab at all.
      if (!seq.PEFileExists())
      {
        FormSelectPreview ps = new FormSelectPreview();
        if (ps.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        { // cancelled, so we don't open a new tab control
          return;
        }
        seq.SetPreview( ps.SelectedName );
        seq.SavePEFile();
      }

      // create a new control
      PE_SequenceTab_Control seqTab = new PE_SequenceTab_Control(seq, effectDialog);

      // create a new tab page - use the filename as the title
      var tab = new TabPage(filename);
      tab.ToolTipText = LORfullpath;
      tab.Controls.Add(seqTab);
      seqTab.Dock = DockStyle.Fill;
      // add the tab to the list
      tabControlSeq.TabPages.Add(tab);
      // The tab is selected and made current before Init, so handlers that fire during loading
      // already see the new control.
      tabControlSeq.SelectedIndex = tabControlSeq.TabCount - 1;
      CurrentSeqTabCtl = seqTab;

      // Now read the file and populate the controls
      seqTab.Init();

      // see if this was successful - if not offer to restore from the backup file
      if (!seq.IsLoaded)
      {
        // If the user answers No here, the tab stays open with an unloaded sequence, and the file
        // is neither added to recent files nor tracked for unsaved changes.
        if (seq.PEBackupExists())
        {
          if (MessageBox.Show("Unable to read: " + seq.PEXmlFilename + "\n"
                            + "Restore from backup copy?", "Error",
                              MessageBoxButtons.YesNo, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Yes)
          {
            try
            {
              // The unreadable file is deleted before the move because File.Move fails when the
              // destination already exists.
              if (File.Exists(seq.PEXmlFilename))
                File.Delete(seq.PEXmlFilename);
              File.Move(seq.PEBackupFilename, seq.PEXmlFilename);
              seqTab.Init();
            }
            catch (Exception ex)
            {
              MessageBox.Show("Restore failed.\n\nError detail:\n" + ex.Message, "Error");
            }
          }
        }
        else
        {
          MessageBox.Show("An error occurred while loading the sequence", "Error");
          // remove the tab after the fact - this might fail, but should clean things up enough to work anyway
          CurrentSeqTabCtl = null;
          tabControlSeq.TabPages.Remove(tab);
          seqTab.Dispose();
        }
      }

      // Checked again so that a successful restore from backup is also recorded in recent files.
      if (seq.IsLoaded)
      {
        mruFiles.AddFile(LORfullpath);
        UpdateMRUMenu();
        // The lambda keeps this tab and sequence, so each tab updates only its own title marker.
        seq.UnsavedStatusChanged += (o, ev) => HandleUnsavedStatusChange(tab, seq);
      }

    }

    /// <summary>
    /// Compares the path against each tab's LORFilename, ignoring case, and stops at the first
    /// match.
    /// </summary>
    private bool FileIsOpen(string filename)
    {
      bool found = false;
      for (int i = 0; i < tabControlSeq.TabCount && !found; i++)
      {
        PE_SequenceTab_Control seqTab = getSeqTabCtl(i);
        if (filename.Equals(seqTab.LORFilename, StringComparison.CurrentCultureIgnoreCase))
          found = true;
      }
      return found;
    }


    /// <summary>
    /// Item k shows MRU entry k. An entry whose file is already open hides its slot rather than
    /// shifting later entries up, and slots past the list length are hidden. The foreach cast
    /// requires every drop-down entry to be a ToolStripMenuItem.
    /// </summary>
    void UpdateMRUMenu()
    {
      int i = 0;
      foreach (ToolStripMenuItem item in recentFilesToolStripMenuItem.DropDownItems)
      {
        if (i < mruFiles.Count)
        {
          string entry = mruFiles.GetEntry(i);
          if (FileIsOpen(mruFiles.GetEntry(i)))
            item.Visible = false;
          else
          {
            // The full path goes in Tag for openMRUFile, and the text shows a shortened version
            // capped at 60.
            item.Tag = entry;
            item.Text = mruFiles.ShortenPathname(entry, 60);
            item.Visible = true;
          }
          ++i;
        }
        else
        {
          item.Visible = false;
        }
      }
    }

    private void openMRUFile(object sender, EventArgs e)
    {
      var item = (ToolStripMenuItem)sender;
      // Tag holds the full path written by UpdateMRUMenu; a slot that was never filled has no path
      // and does nothing.
      var filename = (string)item.Tag;
      if (!String.IsNullOrEmpty(filename))
      {
        openFile(filename);
      }
    }

    private void openToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (openFileDialogSeq.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        openFile(openFileDialogSeq.FileName);
      }
    }

    /// <summary>
    /// Adds or removes the " *" suffix so the tab text matches seq.UnsavedChanges; repeated calls
    /// with the same state leave the text unchanged.
    /// </summary>
    private void HandleUnsavedStatusChange(TabPage tab, SelroVoLib.SequenceClass seq)
    {
        string tabText = tab.Text;
        if (seq.UnsavedChanges)
        {
            if (!tabText.EndsWith(" *"))
                tabText += " *";
        }
        else if (tabText.EndsWith(" *"))
        {
            // remove the " *"
            tabText = tabText.Substring(0, tabText.Length - 2);
        }
        tab.Text = tabText;
    }

    private void saveToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.SaveFile();
    }


    private void saveCopyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.SaveFileCopy();
    }

    /// <summary>
    /// Returns false only when the user picks Cancel. Yes saves before allowing the close, and No
    /// allows it without saving.
    /// </summary>
    private bool CheckBeforeClosing(int tabIdx)
    {
      bool allow = true;
      var seqTab = getSeqTabCtl(tabIdx);
      if (seqTab != null && seqTab.UnsavedChanges)
      {
        // The tab text is used as the file name, with the " *" marker stripped so the prompt shows
        // the bare name.
        string filename = tabControlSeq.TabPages[tabIdx].Text;
        if (filename.EndsWith(" *")) // remove the unsaved changes designator
          filename = filename.Substring(0, filename.Length - 2);
        var dlg = MessageBox.Show("Save changes to \"" + filename + "\" before closing?",
                                  "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
        if (dlg == System.Windows.Forms.DialogResult.Cancel)
          allow = false;
        else if (dlg == System.Windows.Forms.DialogResult.Yes)
          seqTab.SaveFile();
      }
      return allow;
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void closeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (tabControlSeq.TabCount > 0)
      {
        if (CheckBeforeClosing(tabControlSeq.SelectedIndex))
        {
          // Cleared first so timer ticks and paints stop using the control that is about to be
          // disposed.
          CurrentSeqTabCtl = null;
          var tab = tabControlSeq.SelectedTab;
          // Mono moves the focus out of a removed page onto the tab control, which then throws on
          // its selected page being gone; the focus is put there while the page still exists.
          tabControlSeq.Select();
          tabControlSeq.TabPages.Remove(tab);
          tab.Dispose();
          UpdateMRUMenu();
          // Forces a collection right after the tab and its control have been disposed.
          GC.Collect();
        }
      }
      else
        MessageBox.Show("No sequences to close");
    }

    private string FixWMIString(string wmiString)
    {
      if (string.IsNullOrEmpty(wmiString))
        return string.Empty;
      return wmiString.Replace("(TM)", "™").Replace("(tm)", "™")
                      .Replace("(R)", "®").Replace("(r)", "®")
                      .Replace("(C)", "©").Replace("(c)", "©")
                      .Replace("    ", " ").Replace("  ", " ")
                      .Trim();
    }


    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var thisExe = System.Reflection.Assembly.GetExecutingAssembly();

      var cattribs = thisExe.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
      var copyrightAttrib = cattribs[0] as System.Reflection.AssemblyCopyrightAttribute;

      // The pointer size is 8 bytes in a 64-bit process and 4 in a 32-bit one, giving 64 or 32.
      int appBits = IntPtr.Size * 8; // bits = 8 x size of a pointer
      string cpuName = string.Empty;
      string osName = string.Empty;
      string osArch = string.Empty;
      string gpuName = string.Empty;
      string oglVer = string.Empty;

      try
      {
        // Queries whichever GL context is current at this point.
        oglVer = OpenTK.Graphics.OpenGL.GL.GetString(OpenTK.Graphics.OpenGL.StringName.Version);
      }
      catch (Exception)
      { // failed, so no OpenGL ver info.
      }

      try
      {
        // Each WMI query has its own try block, so one failing lookup only blanks its own line in
        // the dialog. First takes the first processor reported.
        var mo = new System.Management.ManagementObjectSearcher("select Name from Win32_Processor").Get()
                       .Cast<System.Management.ManagementObject>().First();
        cpuName = FixWMIString((string)mo["Name"]);
      }
      catch (Exception)
      { // failed, so no CPU info.
      }

      try
      {
        var mo = new System.Management.ManagementObjectSearcher("select Caption from Win32_OperatingSystem").Get()
                       .Cast<System.Management.ManagementObject>().First();
        osName = ((string)mo["Caption"]).Trim();
      }
      catch (Exception)
      { // failed, so no OS info.
      }

      try
      {
        var mo = new System.Management.ManagementObjectSearcher("select OSArchitecture from Win32_OperatingSystem").Get()
                       .Cast<System.Management.ManagementObject>().First();
        osArch = (string)mo["OSArchitecture"];
      }
      catch (Exception)
      { // failed, so no OS info.
      }

      try
      {
        var mo = new System.Management.ManagementObjectSearcher("select Description from Win32_VideoController").Get()
                       .Cast<System.Management.ManagementObject>().First();
        gpuName = FixWMIString((string)mo["Description"]);
      }
      catch (Exception)
      { // failed, so no GPU info.
      }

      var dlgText = new System.Text.StringBuilder();
      dlgText.AppendLine(Application.ProductName + " (" + appBits + "-bit)");
      dlgText.AppendLine("Version: " + LORAppVersion);
      dlgText.AppendLine(copyrightAttrib.Copyright);
      dlgText.AppendLine(LORFeatureLevelName + " Edition");
      dlgText.AppendLine("Registered to: " + LORLicenseHolder);
      dlgText.AppendLine();
      // Blank values from failed lookups are left out rather than shown as empty lines.
      if (!string.IsNullOrEmpty(osName))
        dlgText.AppendLine(osName + " " + osArch);
      if (!string.IsNullOrEmpty(cpuName))
        dlgText.AppendLine(cpuName);
      if (!string.IsNullOrEmpty(gpuName))
        dlgText.AppendLine(gpuName);
      if (!string.IsNullOrEmpty(oglVer))
        dlgText.AppendLine("OpenGL version: " + oglVer);

      MessageBox.Show(dlgText.ToString(), "About Pixel Editor");
    }

    /// <summary>
    /// Returns null for an out-of-range index, such as the -1 SelectedIndex when no tabs exist.
    /// Otherwise it assumes the page's first control is the sequence control added in openFile.
    /// </summary>
    private PE_SequenceTab_Control getSeqTabCtl(int tabidx)
    {
      if (tabidx >= 0 && tabidx < tabControlSeq.TabCount)
        return (PE_SequenceTab_Control)tabControlSeq.TabPages[tabidx].Controls[0];
      else
        return null;
    }


    /// <summary>
    /// The four waveform menu items pass 0 for Hide, 1 for Small, 2 for Medium and 3 for Large.
    /// </summary>
    private void SetWaveformHeight(int newHeightIdx)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.SetWaveformHeight(newHeightIdx);
    }

    private void hideToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetWaveformHeight(0);
    }

    private void smallToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetWaveformHeight(1);
    }

    private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetWaveformHeight(2);
    }

    private void largeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetWaveformHeight(3);
    }

    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      // check to see if anything is open and the user wants to save changes
      for (int i = 0; i < tabControlSeq.TabCount; i++)
      {
        // Tabs are asked in order; the first Cancel stops the close, and settings are not saved.
        if (!CheckBeforeClosing(i))
        {
          e.Cancel = true;
          return;
        }
      }

      // if nothing cancelled the close, then
      //auto-save all shared objects into the settings file
      SelroVoLib.SharedObjects.Save();
      FormLocations.Save(); // save form locations
      if (dispatchTimer != null)
      {
        dispatchTimer.Stop();
        dispatchTimer.Close();
      }
      // Turned off last so no further light output is sent after the window closes.
      LORDotNetShared.CommClient.Enabled = false;
    }

    private void managePalettesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var f = new FormPaletteListDialog();
      f.StartPosition = FormStartPosition.CenterParent;
      f.ShowDialog(this);
    }

    /// <summary>
    /// Both GL controls share this handler. The index comes from the last character of the control
    /// name, so "glControl2" gives 2 - 1 = 1. Each control owns its own context, so it is made
    /// current before any GL call.
    /// </summary>
    private void gl_Load(object sender, EventArgs e)
    {
      var glctl = (OpenTK.GLControl)sender;
      var name = glctl.Name;
      var nameend = name.Substring(name.Length - 1);
      int loadidx = Convert.ToInt32(nameend) - 1;
      GL_loaded[loadidx] = true;
      glctl.MakeCurrent();
      OpenTK.Graphics.OpenGL.GL.ClearColor(Color.Black);
      SetupViewport(glctl);
    }

    private void glControl1_Paint(object sender, PaintEventArgs e)
    {
      // A paint that arrives before gl_Load has run is skipped.
      if (!GL_loaded[0])
        return;
      try
      {
        glControl1.MakeCurrent();
      }
      catch (Exception)
      {
        // If MakeCurrent throws, the paint is abandoned without drawing.
        return; // the form must be closing
      }
      OpenTK.Graphics.OpenGL.GL.Clear(OpenTK.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | OpenTK.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);

      OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);
      OpenTK.Graphics.OpenGL.GL.LoadIdentity();

      // While the effect dialog is open, this view is only cleared.
      if (!effectDialog.Visible && CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.PaintLeftWindow(glControl1);

      glControl1.SwapBuffers();
    }

    private void glControl2_Paint(object sender, PaintEventArgs e)
    {
      if (!GL_loaded[1])
        return;
      try
      {
        glControl2.MakeCurrent();
      }
      catch (Exception)
      {
        return; // the form must be closing
      }
      OpenTK.Graphics.OpenGL.GL.Clear(OpenTK.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | OpenTK.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);

      OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);
      OpenTK.Graphics.OpenGL.GL.LoadIdentity();


      if (!effectDialog.Visible && CurrentSeqTabCtl != null)
      {
        // The secondary view draws only the current tab's play item. It is scaled to fit this
        // control's size and painted on the secondary preview mix channel.
        var seq = CurrentSeqTabCtl.PlayItem;
        if (seq != null && seq.PropOrGroup != null)
        {
          RectangleF rect = SharedOutput.SetScaleForEffectPlayback(seq.PropOrGroup, glControl2.Size);
          SharedOutput.PaintMix(seq, SelroVoLib.MixChannel.SecondaryPreview, rect, LORDotNetShared.CommClient.Enabled);
          // The timing mark is drawn only while a prop is playing.
          if ( CurrentSeqTabCtl.IsPropPlaying() )
            CurrentSeqTabCtl.DrawTimingMark();
        }
      }

      glControl2.SwapBuffers();
    }


    /// <summary>
    /// Shared by both GL views: the viewport is rebuilt for the new size, and the view is
    /// invalidated so it is repainted at that size.
    /// </summary>
    private void gl_Resize(object sender, EventArgs e)
    {
      var glctl = (OpenTK.GLControl)sender;
      SetupViewport(glctl);
      glctl.Invalidate();
    }

    private void managePreviewsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var f = new FormPreviewListDialog();
      f.StartPosition = FormStartPosition.CenterParent;
      f.ShowDialog(this);
      // Saved right after the dialog closes, so preview edits are written even if the program is
      // not closed normally.
      SelroVoLib.SharedObjects.Save();
    }

    private void openPlaybackViewToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.ShowPlaybackView();
    }

    private void assignPreviewToSequenceToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.ChangePreview();
    }

    private void effectGeneratorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The dialog is reset on each opening and filled with the current preview names. While it
      // stays open, the timer ticks go to it instead of the sequence tab.
      effectDialog.InfoText = string.Empty;
      effectDialog.LoadPreviews(SelroVoLib.SharedObjects.previews.NameList().ToArray());
      effectDialog.ShowCancel = false;
      effectDialog.ShowDialog(this);
    }

    /// <summary>
    /// Every Sequence submenu item depends only on whether any tab exists. Save Intensity Data also
    /// needs the license flag, and the cast in the loop requires every entry to be a
    /// ToolStripMenuItem.
    /// </summary>
    private void EnableMenuItems()
    {
      bool found = (tabControlSeq.TabPages.Count > 0);
      foreach (ToolStripMenuItem item in sequenceToolStripMenuItem.DropDownItems)
        item.Enabled = found;
      saveToolStripMenuItem.Enabled = found;
      saveCopyToolStripMenuItem.Enabled = found;
      saveIntensityStripMenuItem.Enabled = found && LORSupportIntensityFiles;
    }

    private void tabControlSeq_ControlAdded(object sender, ControlEventArgs e)
    {
      // Adding a tab page enables the menus; removing the last tab disables them again through
      // tabControlSeq_SelectedIndexChanged.
      EnableMenuItems();
    }

    private void tabControlSeq_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The current control is re-derived from the selected index. Both GL views are invalidated
      // so they repaint for the new tab.
      CurrentSeqTabCtl = getSeqTabCtl(tabControlSeq.SelectedIndex);
      if (CurrentSeqTabCtl == null)
      {
        EnableMenuItems();
      }
      glControl1.Invalidate();
      glControl2.Invalidate();
    }

    private void saveIntensityStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.WriteIntensityFile();
    }


    private void xLightsImportToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.ImportXlightsFile();
    }

    private void controlLightsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // CheckOnClick has already flipped Checked before Click fires, so the new state is read
      // directly.
      LORDotNetShared.CommClient.Enabled = controlLightsToolStripMenuItem.Checked;
    }

    private void CommClient_ConnectionFailure(object sender, EventArgs e)
    {
      MessageBox.Show("Connection to the LOR Control Panel has been lost.\n"
                    + "No longer controlling lights.\n\n"
                    + "To fix this:\n"
                    + "  1) make sure the LOR Control Panel is running, then\n"
                    + "  2) select Tools > Control Lights from the menu");
      // Only the menu update goes through Invoke onto the UI thread. Setting Checked in code does
      // not raise Click, so CommClient.Enabled is not changed here.
      this.Invoke((Action)delegate()
      {
        controlLightsToolStripMenuItem.Checked = false;
      });
    }

    private void tabControlSeq_Deselecting(object sender, TabControlCancelEventArgs e)
    {
      // Switching tabs is refused while the current tab is playing a prop.
      if (CurrentSeqTabCtl != null && CurrentSeqTabCtl.IsPropPlaying())
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// These settings belong to each tab, so the check marks are reloaded from the current tab
    /// every time the menu opens.
    /// </summary>
    private void settingsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
    {
      bool enabled = (CurrentSeqTabCtl != null);
      lockTimingsToolStripMenuItem.Enabled = enabled;
      dragEventsWithTimingsToolStripMenuItem.Enabled = enabled;
      displayPreviewOnMainWindowToolStripMenuItem.Enabled = enabled;
      if (enabled)
      {
        lockTimingsToolStripMenuItem.Checked = CurrentSeqTabCtl.TimingMarksLocked;
        dragEventsWithTimingsToolStripMenuItem.Checked = CurrentSeqTabCtl.DragEventsWithTimings;
        displayPreviewOnMainWindowToolStripMenuItem.Checked = CurrentSeqTabCtl.ShowPreviewOnPropPlayback;
      }
    }

    private void lockTimingsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
      {
        // These items have no CheckOnClick, so the handler flips the check itself and copies the
        // result to the tab.
        bool newValue = !lockTimingsToolStripMenuItem.Checked;
        lockTimingsToolStripMenuItem.Checked = newValue;
        CurrentSeqTabCtl.TimingMarksLocked = newValue;
      }
    }

    private void dragEventsWithTimingsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
      {
        bool newValue = !dragEventsWithTimingsToolStripMenuItem.Checked;
        dragEventsWithTimingsToolStripMenuItem.Checked = newValue;
        CurrentSeqTabCtl.DragEventsWithTimings = newValue;
      }
    }

    private void displayPreviewOnMainWindowToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
      {
        bool newValue = !displayPreviewOnMainWindowToolStripMenuItem.Checked;
        displayPreviewOnMainWindowToolStripMenuItem.Checked = newValue;
        CurrentSeqTabCtl.ShowPreviewOnPropPlayback = newValue;
      }
    }

    private void addTrackToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.AddPropView();
    }

    private void updateTrackToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.UpdatePropView();
    }

    private void deleteTrackToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.DeletePropView();
    }

    private void glControl1_MouseClick(object sender, MouseEventArgs e)
    {
      if ( !effectDialog.Visible && CurrentSeqTabCtl != null )
      {
        // The view is repainted only when the tab reports that the click changed something.
        if (CurrentSeqTabCtl.ProcessLeftWindowClick( e ) )
          glControl1.Invalidate();
      }
    }

    private void ShowWelcomeWindow()
    {
      var welcomeWindow = new FormWelcome();
      // The window is shown modeless, so the main window stays usable behind it.
      welcomeWindow.Show(this);
    }

    private void welcomeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ShowWelcomeWindow();
    }

    private void importFromSequenceEditorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.ImportFromSequenceEditor();
    }

    private void removeChannelsFromSequenceEditorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (CurrentSeqTabCtl != null)
        CurrentSeqTabCtl.RemoveChannelsFromSequenceEditor();
    }
  }
}
