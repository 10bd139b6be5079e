using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FenraNex
{
    internal static class Program
    {
        // Example.exe L R [L R ...]: calls SetLevels once for each pair, in order, then shows the meter.
        [STAThread]
        private static void Main(string[] args)
        {
            LedVuMeter meter = new LedVuMeter { Dock = DockStyle.Fill };
            // The i + 1 bound skips an unpaired trailing argument.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                // Invariant culture makes '.' the decimal separator on any locale; unparsable
                // input throws before the form opens.
                meter.SetLevels(float.Parse(args[i], CultureInfo.InvariantCulture), float.Parse(args[i + 1], CultureInfo.InvariantCulture));
            }

            Form form = new Form { Text = "FenraNex", ClientSize = new Size(553, 46) };
            form.Controls.Add(meter);
            Application.Run(form);
        }
    }
}
