using System;
using System.Collections.Generic;
using System.Linq;
using FenbeVio;

namespace SelroVoLib
{
  /// <summary>
  /// Which of a prop view's two buffers is meant: the main window's left preview, or the right one.
  /// </summary>
  public enum MixChannel
  {
    MainPreview,
    SecondaryPreview
  }

  /// <summary>
  /// An effect with its parameters between two times of the sequence.
  /// </summary>
  public class EventClass
  {
    private EffectBaseClass effect;

    /// <summary>
    /// The effect's class name without the "Effect" prefix.
    /// </summary>
    public string EffectName { get; private set; }
    public string Parms { get; private set; }
    public int StartCSec { get; set; }
    public int EndCSec { get; set; }

    public EventClass(string effectName, string parms, int startCSec, int endCSec)
    {
      EffectName = effectName;
      Parms = parms;
      StartCSec = startCSec;
      EndCSec = endCSec;
    }

    /// <summary>
    /// The first tick on which the event plays.
    /// </summary>
    public int StartTick
    {
      get { return (StartCSec + EffectBaseClass.TimerCSec - 1) / EffectBaseClass.TimerCSec; }
    }

    /// <summary>
    /// The effect object with the event's parameters (the effect's defaults where there are none),
    /// made on first use; null when FenbeVio has no effect of that name.
    /// </summary>
    public EffectBaseClass Effect
    {
      get
      {
        if (effect == null)
        {
          Type type = typeof(EffectBaseClass).Assembly.GetType("FenbeVio.Effect" + EffectName);
          if (type == null || type.IsAbstract)
            return null;
          effect = (EffectBaseClass)Activator.CreateInstance(type);
          effect.ResetParms();
          if (!string.IsNullOrEmpty(Parms))
            effect.String2Parms(Parms);
        }
        return effect;
      }
    }

    public void SetEffect(string effectName, string parms)
    {
      EffectName = effectName;
      Parms = parms;
      effect = null;
    }
  }

  /// <summary>
  /// One row of a sequence: the events of one prop, with a pixel buffer per MixChannel.
  /// </summary>
  public class PropViewClass
  {
    private EffectBufferClass[] buffers = new EffectBufferClass[2];

    public string PropName { get; set; }
    public List<EventClass> Events { get; private set; }

    /// <summary>
    /// The prop of that name in the preview; null when the preview has none.
    /// </summary>
    public PropClass PropOrGroup { get; private set; }

    public PropViewClass(string propName)
    {
      PropName = propName;
      Events = new List<EventClass>();
    }

    /// <summary>
    /// Finds the prop in the preview and sizes the buffers to it.
    /// </summary>
    public void ResolveProp(PreviewClass preview)
    {
      PropOrGroup = preview == null ? null : preview.FindProp(PropName);
      for (int i = 0; i < buffers.Length; i++)
        buffers[i] = PropOrGroup == null ? null : new EffectBufferClass(PropOrGroup.Width, PropOrGroup.Height);
    }

    public EffectBufferClass Buffer(MixChannel channel)
    {
      return buffers[(int)channel];
    }

    public EventClass EventAt(int csec)
    {
      return Events.FirstOrDefault(e => e.StartCSec <= csec && csec < e.EndCSec);
    }

    /// <summary>
    /// Renders the event playing at the tick into the channel's buffer; black where none plays.
    /// </summary>
    public void Render(int tick, MixChannel channel)
    {
      EffectBufferClass buffer = Buffer(channel);
      if (buffer == null)
        return;
      buffer.Clear();
      EventClass ev = EventAt(tick * EffectBaseClass.TimerCSec);
      if (ev == null || ev.Effect == null)
        return;
      buffer.AbsoluteTick = tick;
      buffer.EffectTick = tick - ev.StartTick;
      ev.Effect.buffer = buffer;
      ev.Effect.Render();
    }

    public void CopyBuffer(MixChannel from, MixChannel to)
    {
      EffectBufferClass source = Buffer(from), target = Buffer(to);
      if (source == null || target == null)
        return;
      for (int x = 0; x < source.width; x++)
        for (int y = 0; y < source.height; y++)
          target.SetPixel(x, y, source.GetPixel(x, y));
    }
  }
}
