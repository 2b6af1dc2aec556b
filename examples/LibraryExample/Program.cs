using System;
using System.Windows.Forms;
using FenbeVio;
using SelroVoLib;
using ValroLix;

namespace LibraryExample
{
    /// <summary>
    /// Uses the libraries without the program: picks one of the saved palettes, then edits a movie
    /// effect's parameters, and prints what each gives.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            SharedObjects.AddCollection(SharedObjects.palettes);
            SharedObjects.Load();
            using (var select = new FormPaletteSelect())
            {
                if (select.ShowDialog() == DialogResult.OK)
                    Console.WriteLine("Palette: " + select.GetSelectedPaletteString());
            }

            var movie = new EffectMovie();
            movie.ResetParms();
            using (Form dialog = movie.CreateEffectDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    Console.WriteLine("Movie parameters: " + movie.Parms2String());
            }
        }
    }
}
