/*
 * Reads a music file with NAudio, mixes it to mono and thins it to the timeline's sample rate,
 * then paints it as a waveform below the inherited timeline's ruler. LoadMediaFile fills m_samples
 * and the inherited m_numSamples and m_maxSampleValue. DrawWaveform reads those fields together
 * with the inherited scroll start and zoom. A failed read leaves no samples and sets UserMessage
 * instead of throwing an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;

namespace ValroLix
{
    /// <summary>
    /// The timeline of a sequence with music: the ruler with the music's waveform under it.
    /// </summary>
    public class PE_Timeline_Audio_Control : PE_Timeline_Animation_Control
    {
        /// <summary>
        /// The music mixed to mono, one sample per SampleRate() step.
        /// </summary>
        private short[] m_samples = new short[0];

        public override bool HasAudio { get { return m_samples.Length > 0; } }

        public override void LoadMediaFile(string filename)
        {
            // Cleared first so that a failed load gives HasAudio false rather than keeping the
            // previous file's samples.
            m_samples = new short[0];
            try
            {
                using (var reader = new AudioFileReader(filename))
                {
                    int channels = reader.WaveFormat.Channels;
                    // This is the number of source frames per kept sample. A 44100 Hz file with a
                    // SampleRate() of 4000 gives 11.025, which keeps frames 0, 12, 23 and so on.
                    // The values of frame and nextFrame carry across reads.
                    double step = (double)reader.WaveFormat.SampleRate / SampleRate();
                    var samples = new List<short>();
                    var buffer = new float[reader.WaveFormat.SampleRate * channels];
                    long frame = 0;
                    double nextFrame = 0;
                    int read;
                    while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i + channels <= read; i += channels, frame++)
                        {
                            if (frame < nextFrame)
                                continue;
                            float sum = 0;
                            for (int c = 0; c < channels; c++)
                                sum += buffer[i + c];
                            // Averages the channels and scales the result to 16 bits: a stereo
                            // frame of 0.5 and 0.3 gives 13106. The clamp stops at -32767, not
                            // -32768, so Math.Abs below cannot overflow.
                            samples.Add((short)Math.Max(-short.MaxValue, Math.Min(short.MaxValue, sum / channels * short.MaxValue)));
                            nextFrame += step;
                        }
                    }
                    m_samples = samples.ToArray();
                }
                // The length only grows, so an animation longer than the music keeps its length.
                m_numSamples = Math.Max(m_numSamples, m_samples.Length);
                m_maxSampleValue = m_samples.Length == 0 ? (short)0 : m_samples.Max(s => Math.Abs(s));
                UserMessage = "";
            }
            catch (Exception ex)
            {
                UserMessage = "Unable to read the music file " + filename + ": " + ex.Message;
            }
        }

        /// <summary>
        /// Per pixel column, a line from the lowest to the highest sample, scaled to the height under
        /// the ruler.
        /// </summary>
        protected override void DrawWaveform(PaintEventArgs e)
        {
            int samplesPerPixel = SamplesPerPixel();
            // A peak of 0 would make scale infinite.
            if (!HasAudio || m_maxSampleValue == 0 || samplesPerPixel == 0)
                return;
            float middle = TimelineHeight + (Height - TimelineHeight) / 2f;
            // With Height 124, a TimelineHeight of 24 and a peak of 10000, middle is 74 and scale
            // is 0.005.
            float scale = (Height - TimelineHeight) / 2f / m_maxSampleValue;
            using (var pen = new Pen(WaveColor, WaveWidth))
            {
                for (int x = 0; x < Width; x++)
                {
                    long first = m_firstVisibleSample + (long)x * samplesPerPixel;
                    long last = Math.Min(first + samplesPerPixel, m_samples.Length);
                    if (first >= last)
                        break;
                    short min = short.MaxValue, max = short.MinValue;
                    for (long i = first; i < last; i++)
                    {
                        min = Math.Min(min, m_samples[i]);
                        max = Math.Max(max, m_samples[i]);
                    }
                    // Screen y grows downward, so max gives the top end of the line. The +1 keeps
                    // a flat column from becoming a zero-length line.
                    e.Graphics.DrawLine(pen, x, middle - max * scale, x, middle - min * scale + 1);
                }
            }
        }
    }
}
