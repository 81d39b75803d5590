/*
 * Entry point: keeps the program to a single running instance, applies the Windows Forms defaults
 * and runs the main window until it closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace EkapXmlReader;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        // A second start while one instance runs ends here without opening a window.
        using var mutex = new Mutex(true, "EkapXmlReader.TekOrnek", out bool ilkOrnek);
        if (!ilkOrnek) return;

        ApplicationConfiguration.Initialize();
        Application.Run(new Form1());
    }
}
