/*
 * The editor's start: loads the settings and runs the main window, whose Shown handler holds the
 * draw loop. STA because the file and folder dialogs are opened from inside that loop.
 */
using System;
using System.Windows.Forms;
using Prometheus.Forms;

namespace Prometheus
{
  public static class Program
  {
    [STAThread]
    public static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      Config.Instance();
      Application.Run(new MainForm());
    }
  }
}
