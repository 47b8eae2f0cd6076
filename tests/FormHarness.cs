using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlindPartsTool.Tests
{
    /// <summary>
    /// Shows a MainForm as Program does, with SXNET_WORKFRAME pointing at a work frame file and the
    /// favorites folder (ApplicationData, XDG_CONFIG_HOME on Mono) inside a folder the test owns.
    /// Reads the stand-in's sxnet: lines from standard output and closes every message box that
    /// opens, keeping its title.
    /// </summary>
    internal sealed class FormHarness : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "bpt-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> MessageTitles = new List<string>();
        public MainForm Form;

        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter originalOut = Console.Out;
        private readonly Timer closer = new Timer { Interval = 50 };

        public FormHarness(params string[] workFrame)
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            string workFramePath = Path.Combine(Folder, "workframe.txt");
            if (workFrame != null)
            {
                File.WriteAllLines(workFramePath, workFrame);
            }
            Environment.SetEnvironmentVariable("SXNET_WORKFRAME", workFramePath);
            Console.SetOut(TextWriter.Synchronized(output));
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
                {
                    MessageTitles.Add(open.Text);
                    open.Close();
                }
            };
            closer.Start();
            Reopen();
        }

        public string FavoritesPath
        {
            get { return Path.Combine(Folder, "BlindPartsTool", "favorites.ini"); }
        }

        public string[] Commands
        {
            get { return output.ToString().Split('\n').Where(l => l.StartsWith("sxnet: ")).Select(l => l.Substring(7).TrimEnd('\r')).ToArray(); }
        }

        public string Status
        {
            get { return Get<StatusStrip>("statusStrip").Items[0].Text; }
        }

        public DataGridView Grid
        {
            get { return Get<DataGridView>("dgvFavorites"); }
        }

        /// <summary>
        /// Closes the form, if one is open, writes the favorites file when lines are given, and
        /// shows a new form.
        /// </summary>
        public void Reopen(params string[] favorites)
        {
            Form?.Close();
            Form?.Dispose();
            if (favorites.Length > 0)
            {
                File.WriteAllLines(FavoritesPath, favorites);
            }
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a button and waits until the form is ready for the next job.</summary>
        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            WaitIdle();
        }

        /// <summary>Waits until the form is ready for the next job (btnExecute enabled again).</summary>
        public void WaitIdle()
        {
            PumpUntil(() => Get<Button>("btnExecute").Enabled);
        }

        /// <summary>Runs the form's messages until done holds, for ten seconds at the most.</summary>
        public void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
                Assert.True(watch.ElapsedMilliseconds < 10000, "the job did not finish");
            }
            while (!done());
            Application.DoEvents();
        }

        /// <summary>Calls a protected event method of a control, as the window system would.</summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        public void Dispose()
        {
            closer.Dispose();
            Form.Close();
            Form.Dispose();
            Console.SetOut(originalOut);
            Directory.Delete(Folder, true);
        }
    }
}
