/*
 * Plays an AVI file into the buffer, using the tick number as the frame index, either scaled to
 * the buffer or copied unscaled at the top-left. Render opens an AviReader only when the file name
 * changes and seeks only when the wanted frame differs from the reader's position. It clears the
 * buffer first, so a missing file or a tick past the end leaves a blank frame.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RiffLib;

namespace FenbeVio
{
    public class EffectMovie : EffectBaseClass
    {
        private AviReader reader;

        public string e_Movie_File { get; set; }
        public bool e_Scale_Image { get; set; }
        public bool e_Full_Length { get; set; }

        public override string Parms2String()
        {
            // EscapeDataString turns any comma in the path into %2C, so the split in String2Parms
            // still yields three fields.
            return Uri.EscapeDataString(e_Movie_File) + parmsep + e_Scale_Image.ToString() + parmsep + e_Full_Length.ToString();
        }

        public override void String2Parms(string parmString)
        {
            // Resetting first lets a shorter string keep defaults for the missing fields:
            // "clip.avi" alone gives scaling on and full length off.
            ResetParms();
            String[] stringParms = parmString.Split(parmsepch);
            if (stringParms.Length > 0)
                e_Movie_File = Uri.UnescapeDataString(stringParms[0]);
            if (stringParms.Length > 1)
                e_Scale_Image = Convert.ToBoolean(stringParms[1]);
            if (stringParms.Length > 2)
                e_Full_Length = Convert.ToBoolean(stringParms[2]);

        }

        /// <summary>
        /// Name of the file the open reader belongs to; it is set empty after a failed open so the
        /// next Render tries again.
        /// </summary>
        private string LastFileName = String.Empty;

        public override void ResetParms()
        {
            e_Movie_File = string.Empty;
            e_Scale_Image = true;
            e_Full_Length = false;
        }

        public override void ResetState(bool newEffect)
        {
        }

        public override void Render()
        {
            buffer.Clear();
            if (e_Movie_File.Length == 0)
                return;
            if (!System.IO.File.Exists(e_Movie_File))
                return;
            
            try
            {
                if (e_Movie_File != LastFileName)
                {
                    if (reader != null)
                    {   reader.Close();
                        reader = null;
                    }
                    reader = new AviReader(e_Movie_File);
                    if (String.IsNullOrEmpty(reader.LastErrorMessage))
                    {   LastFileName = e_Movie_File;
                    }
                    else
                    {   LastFileName = String.Empty;
                        reader.Close();
                        reader=null;
                    }
                }
                long pos = e_Full_Length ? buffer.AbsoluteTick : buffer.EffectTick;

                if (reader != null && pos < reader.FrameCount)
                {
                    // Seeking only on a mismatch lets steady playback read frames in order without
                    // a seek on every tick.
                    if (reader.FrameNumber != pos)
                    {   reader.SeekFrame(pos);
                    }
                    if (reader.ReadMovieFrame(true))
                    {
                        if (e_Scale_Image)
                            using (Bitmap scaled = new Bitmap(reader.CurrentBitmap, buffer.width, buffer.height))
                                buffer.LoadBitmap(scaled);
                        else
                            buffer.LoadBitmapOffset(reader.CurrentBitmap, 0, 0);
                    }
                    else
                    {
                        reader.Close();
                        reader=null;
                    }
                }
            }
            catch (Exception){}
        }
    }
}
