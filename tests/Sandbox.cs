using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Points the user application-data folder (Mono reads XDG_CONFIG_HOME) at a temporary folder
    /// before any class caches a path under it.
    /// </summary>
    public static class Sandbox
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "caldavio-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>The folder the JV-Link stand-in serves its files from.</summary>
        public static readonly string JVData = Path.Combine(Root, "jvdata");

        static Sandbox()
        {
            Directory.CreateDirectory(JVData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
            Environment.SetEnvironmentVariable("JVLINK_DATA_PATH", JVData);
            foreach (System.Reflection.FieldInfo folder in typeof(Ldl.Path.PathsClass.Folders).GetFields())
            {
                Directory.CreateDirectory((string)folder.GetValue(null));
            }
        }

        public static void Use()
        {
        }

        /// <summary>Deletes every saved odds snapshot (O1, O2, O4, O5).</summary>
        public static void ClearOdds()
        {
            foreach (string folder in new[] { Ldl.Path.PathsClass.Folders.O1, Ldl.Path.PathsClass.Folders.O2, Ldl.Path.PathsClass.Folders.O4, Ldl.Path.PathsClass.Folders.O5 })
            {
                foreach (string path in Directory.GetFiles(folder))
                {
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// Runs the action and closes each modal dialog it opens (a message box among them), the
        /// newest first, a tick after it shows; returns the dialogs' captions in the order closed.
        /// </summary>
        public static string[] CloseDialogs(Action action)
        {
            System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
            Form seen = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form newest = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
                    if (newest != null && newest == seen)
                    {
                        captions.Add(newest.Text);
                        newest.Close();
                    }
                    seen = newest;
                };
                timer.Start();
                action();
            }
            return captions.ToArray();
        }

        /// <summary>
        /// Empties the JV-Link folder and writes the given files into it, one Shift-JIS record a line.
        /// </summary>
        public static void ServeJVData(params string[][] files)
        {
            foreach (string path in Directory.GetFiles(JVData))
            {
                File.Delete(path);
            }
            foreach (string[] file in files)
            {
                File.WriteAllText(Path.Combine(JVData, file[0]),
                    string.Join("\r\n", file, 1, file.Length - 1), Encoding.GetEncoding("Shift-JIS"));
            }
        }
    }
}
