using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TALBETO.Tests
{
    /// <summary>
    /// A window opened as Program opens it, with access to the members that its code names.
    /// </summary>
    sealed class Window : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly Form Form;

        public Window(string name)
        {
            var program = typeof(NMainForm_2019).Assembly.GetType("TALBETO.Program");
            Form = (Form)program.GetMethod("OpenWindow").Invoke(null, new object[] { name });
            Form.Show();
            SynchronizationContext.SetSynchronizationContext(new WindowContext(Form));
        }

        public T Get<T>(string member)
        {
            return (T)Form.GetType().GetField(member, Members).GetValue(Form);
        }

        public void Set(string member, object value)
        {
            Form.GetType().GetField(member, Members).SetValue(Form, value);
        }

        /// <summary>
        /// A click, through the handler that the designer wired to the control.
        /// </summary>
        public void Click(string control)
        {
            typeof(Control).GetMethod("OnClick", Members).Invoke(Get<Control>(control), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Lets the window handle its messages, as Application.Run does for a user, until the
        /// condition holds or 30 seconds have passed.
        /// </summary>
        public void RunUntil(Func<bool> condition)
        {
            for (int i = 0; i < 3000 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Lets the window run until its load worker has ended, once the cable is gone or the
        /// window has closed the port. Under Mono, a worker blocked in ReadByte on a port that
        /// the window closed polls that descriptor's number again only after a signal, such as
        /// a collection's; until then it waits on whatever file has taken the number since.
        /// </summary>
        public void RunUntilTheWorkerEnds()
        {
            RunUntil(() =>
            {
                GC.Collect();
                return Get<int>("burn") == 0;
            });
        }

        /// <summary>
        /// Presses 開始載入 and lets the window run until its label tells the load's outcome.
        /// </summary>
        public void Load(string outcome)
        {
            Get<Button>("metroButton3").PerformClick();
            RunUntil(() => Get<Label>("label1").Text == outcome);
        }

        public void Choose(string comboBox, string item)
        {
            var box = Get<ComboBox>(comboBox);
            Assert.Contains(item, box.Items.Cast<object>());
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    /// <summary>
    /// Hands what the window awaits back to the window's thread, as the program's one UI thread
    /// gets it under Application.Run. Mono's own context posts to the first thread that made one,
    /// and xunit runs the tests on several.
    /// </summary>
    sealed class WindowContext : SynchronizationContext
    {
        readonly Control window;

        public WindowContext(Control window)
        {
            this.window = window;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            window.BeginInvoke(d, state);
        }
    }

    /// <summary>
    /// Answers every message box and file dialog from its own thread until disposed, and keeps
    /// the message boxes' texts in the order they came. A box with one of the held texts waits
    /// for Release.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly List<string> texts = new List<string>();
        readonly HashSet<Form> boxes = new HashSet<Form>();
        readonly Func<string, DialogResult> answer;
        readonly string[] held;
        readonly Thread thread;
        volatile bool stopped, released;

        public Dialogs(Func<string, DialogResult> answer = null, params string[] held)
        {
            this.answer = answer ?? (text => DialogResult.Yes);
            this.held = held;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public string[] Texts
        {
            get { lock (texts) return texts.ToArray(); }
        }

        void Run()
        {
            // A box left behind by a worker thread that was stopped while showing it is not
            // this test's.
            var answered = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            while (!stopped)
            {
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (var form in forms.Where(f => f.IsHandleCreated && !answered.Contains(f)))
                {
                    var name = form.GetType().Name;
                    if (name == "MessageBoxForm")
                    {
                        var text = ((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Trim();
                        lock (texts)
                        {
                            if (boxes.Add(form))
                            {
                                texts.Add(text);
                            }
                        }
                        if (held.Contains(text) && !released)
                        {
                            continue;
                        }
                        var result = answer(text);
                        form.BeginInvoke((Action)(() => form.DialogResult = result));
                        answered.Add(form);
                    }
                    else if (name == "DialogForm")
                    {
                        form.BeginInvoke((Action)(() => ((Button)form.AcceptButton).PerformClick()));
                        answered.Add(form);
                    }
                }
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Answers the held boxes, as a user does once they have been read, and waits until the
        /// awaited texts have come and every box seen has closed.
        /// </summary>
        public void Release(params string[] awaited)
        {
            released = true;
            for (int i = 0; i < 250; i++)
            {
                Thread.Sleep(20);
                lock (texts)
                {
                    if (awaited.All(texts.Contains) && boxes.All(b => b.IsDisposed || !b.Visible))
                    {
                        return;
                    }
                }
            }
            Assert.Fail("A message box did not come, or did not close when answered: " + string.Join(", ", Texts));
        }

        public void Dispose()
        {
            released = true;
            Thread.Sleep(100);
            stopped = true;
            thread.Join();
        }
    }

    /// <summary>
    /// Runs a command of the project's stand-ins from the project's root and waits for it.
    /// </summary>
    static class Root
    {
        public static readonly string Path = FindRoot();

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(System.IO.Path.Combine(dir, "stubs")))
            {
                dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        public static Process Start(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { WorkingDirectory = Path, UseShellExecute = false };
            return Process.Start(info);
        }

        public static void Run(string file, string arguments)
        {
            using (var process = Start(file, arguments))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
