// Stand-in for the updater app: the editor starts it after unpacking it from Update.zip and then exits.
// It appends a line to Updater.log beside itself and installs nothing.
using System;
using System.IO;

namespace Updater
{
  public static class Program
  {
    public static void Main(string[] args)
    {
      string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater.log");
      File.AppendAllText(log, string.Format("{0:u} updater stand-in started; nothing to install{1}", DateTime.Now, Environment.NewLine));
    }
  }
}
