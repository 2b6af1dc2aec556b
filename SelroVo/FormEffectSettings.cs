/*
 * Lets the user pick an effect class found by reflection, edit its parameters in a panel the
 * effect fills itself, and watch it render into a buffer sized to one prop of a chosen preview.
 * Choosing a preview fills the prop list, and choosing a prop makes a fresh buffer and restarts
 * the tick. DoTick, called from outside the dialog, renders the current effect into the current
 * buffer and posts a repaint, and the paint handler draws that buffer scaled to the GL control. On
 * close, the accepted parameter string is stored per effect name in lastParms, which ToXml and
 * FromXml carry to and from the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FenbeVio;
using SelroVoLib;

namespace SelroVo
{
  /// <summary>
  /// The effect generator: chooses an effect, edits its parameters and plays it on a prop of a
  /// preview. Each effect's last parameters are kept in the settings.
  /// </summary>
  public partial class FormEffectSettings : FormBase, ISharedCollection
  {
    /// <summary>
    /// Effect name to its last accepted parameter string, filled on close and by FromXml, and read
    /// by MakeEffect when EffectParms is null.
    /// </summary>
    private Dictionary<string, string> lastParms = new Dictionary<string, string>();
    private EffectBaseClass effect;
    private EffectBufferClass buffer;
    private PropClass prop;
    private int tick;
    private bool glLoaded;
    /// <summary>
    /// Set while VisibleChanged picks the item, so that the combo's SelectedIndexChanged handler
    /// does not clear EffectParms.
    /// </summary>
    private bool selecting;

    public FormEffectSettings()
    {
      InitializeComponent();
      // Each non-abstract subclass of EffectBaseClass in that assembly is listed with its first
      // six characters cut off, so a class EffectBars shows as "Bars", sorted by that name.
      comboBoxEffect.Items.AddRange(typeof(EffectBaseClass).Assembly.GetTypes()
        .Where(t => t.IsSubclassOf(typeof(EffectBaseClass)) && !t.IsAbstract)
        .Select(t => t.Name.Substring("Effect".Length)).OrderBy(n => n).ToArray());
    }

    /// <summary>
    /// The chosen effect: its class name without the "Effect" prefix.
    /// </summary>
    public string EffectName { get; set; }

    /// <summary>
    /// The parameters to start from (null: the effect's last ones), and after closing, the chosen ones.
    /// </summary>
    public string EffectParms { get; set; }

    public bool ShowCancel { get; set; }

    public string InfoText
    {
      get { return labelInfo.Text; }
      set { labelInfo.Text = value; }
    }

    /// <summary>
    /// Lists the previews and shows the first one, on the named prop when given.
    /// </summary>
    public void LoadPreviews(string[] previewNames, string propName = null)
    {
      // Setting SelectedIndex to 0 fires comboBoxPreview_SelectedIndexChanged, which fills the
      // props and selects the first, so propName can then pick another one from that list.
      comboBoxPreview.Items.Clear();
      comboBoxPreview.Items.AddRange(previewNames);
      if (previewNames.Length > 0)
        comboBoxPreview.SelectedIndex = 0;
      else
        comboBoxProp.Items.Clear();
      if (propName != null)
        comboBoxProp.SelectedItem = propName;
    }

    /// <summary>
    /// Renders the effect at the tick (-1: the dialog's own next tick) and repaints. Runs on the
    /// timer thread.
    /// </summary>
    public void DoTick(int t)
    {
      // Both are read once, so a new effect or buffer set by the UI thread cannot change them
      // between the null check and the render.
      EffectBaseClass e = effect;
      EffectBufferClass b = buffer;
      if (e == null || b == null)
        return;
      // With t negative, the dialog's counter is rendered and then advanced (0, 1, 2 ...),
      // otherwise t is rendered and the counter is left alone.
      int now = t < 0 ? tick++ : t;
      b.AbsoluteTick = now;
      b.EffectTick = now;
      e.buffer = b;
      e.Render();
      // BeginInvoke posts the repaint to the control's thread without waiting, and it is skipped
      // until the control has a handle.
      if (glControl.IsHandleCreated)
        glControl.BeginInvoke((Action)glControl.Invalidate);
    }

    private void FormEffectSettings_VisibleChanged(object sender, EventArgs e)
    {
      if (!Visible)
        return;
      // Under the selecting flag the given EffectParms survive, and a name not in the list falls
      // back to the first effect, with EffectName set to match.
      buttonCancel.Visible = ShowCancel;
      selecting = true;
      comboBoxEffect.SelectedItem = EffectName;
      if (comboBoxEffect.SelectedIndex < 0)
        comboBoxEffect.SelectedIndex = 0;
      selecting = false;
      EffectName = (string)comboBoxEffect.SelectedItem;
      MakeEffect();
    }

    private void comboBoxEffect_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (selecting)
        return;
      EffectName = (string)comboBoxEffect.SelectedItem;
      // A newly chosen effect starts from its last saved parameters, not from those the caller
      // passed.
      EffectParms = null;
      MakeEffect();
    }

    private void MakeEffect()
    {
      string parms = EffectParms;
      if (parms == null)
        lastParms.TryGetValue(EffectName, out parms);
      EffectBaseClass newEffect = new EventClass(EffectName, parms, 0, 0).Effect;
      newEffect.ResetState(true);
      // The old effect's controls are removed before the new effect adds its own, given a width 20
      // pixels less than the panel's client area.
      panelParms.Controls.Clear();
      newEffect.AddEffectControls(panelParms, panelParms.ClientSize.Width - 20);
      newEffect.OnPropertiesUpdated(EventArgs.Empty);
      // a newly chosen file plays from its start
      foreach (Control c in panelParms.Controls)
        c.TextChanged += (o, e) => tick = 0;
      // Reset before the new effect is published, so its first DoTick renders tick 0.
      tick = 0;
      effect = newEffect;
    }

    private void FormEffectSettings_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Parameters are kept on OK, or on any close when no Cancel button was shown.
      if (effect != null && (DialogResult == DialogResult.OK || !ShowCancel))
      {
        EffectParms = effect.Parms2String();
        lastParms[EffectName] = EffectParms;
      }
    }

    private void comboBoxPreview_SelectedIndexChanged(object sender, EventArgs e)
    {
      comboBoxProp.Items.Clear();
      // An unknown preview leaves the prop list empty, which leads to SetProp(null).
      PreviewClass preview = SharedObjects.previews.Find((string)comboBoxPreview.SelectedItem);
      if (preview != null)
        comboBoxProp.Items.AddRange(preview.Props.Select(p => p.Name).ToArray());
      if (comboBoxProp.Items.Count > 0)
        comboBoxProp.SelectedIndex = 0;
      else
        SetProp(null);
    }

    private void comboBoxProp_SelectedIndexChanged(object sender, EventArgs e)
    {
      SetProp(SharedObjects.previews.Find((string)comboBoxPreview.SelectedItem).FindProp((string)comboBoxProp.SelectedItem));
    }

    private void SetProp(PropClass newProp)
    {
      // The buffer matches the prop, so a 50 by 10 prop gets 50 by 10 pixels; with no prop there
      // is no buffer and DoTick renders nothing.
      buffer = newProp == null ? null : new EffectBufferClass(newProp.Width, newProp.Height);
      prop = newProp;
      tick = 0;
      glControl.Invalidate();
    }

    private void glControl_Load(object sender, EventArgs e)
    {
      // GL calls in the paint handler wait until the control has loaded.
      glLoaded = true;
    }

    private void glControl_Paint(object sender, PaintEventArgs e)
    {
      // Read once, so the drawing lambda paints a single buffer even if a new prop is chosen
      // meanwhile.
      EffectBufferClass b = buffer;
      if (glLoaded)
        PaintGL(glControl, () =>
        {
          if (b != null && prop != null)
            SharedOutput.PaintBuffer(b, SharedOutput.SetScaleForEffectPlayback(prop, glControl.Size));
        });
    }

    public string ElementName { get { return "EffectSettings"; } }

    public XElement ToXml()
    {
      // One Effect element per stored effect, with name and parms attributes.
      return new XElement(ElementName, lastParms.Select(p => new XElement("Effect", new XAttribute("name", p.Key), new XAttribute("parms", p.Value))));
    }

    public void FromXml(XElement element)
    {
      // Entries with the same name are overwritten, and others already stored are kept.
      foreach (XElement e in element.Elements("Effect"))
        lastParms[(string)e.Attribute("name")] = (string)e.Attribute("parms");
    }

    public void Clear()
    {
      lastParms.Clear();
    }
  }
}
