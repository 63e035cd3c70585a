using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SimpleEOD.Tests
{
    // Runs a window test on a thread of its own and answers the windows it opens, as a person would.
    public static class Ui
    {
        /// <summary>
        /// Shared across tests; only the first exception of a run is kept.
        /// </summary>
        private static Exception failure;
        private static readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        // Windows Forms under Mono posts background work back to the first thread that made a window: every test uses that one.
        static Ui()
        {
            // One consumer thread runs each test's action in turn.
            var thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            // Windows Forms needs a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action action)
        {
            failure = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = failure ?? ex; }
                finally
                {
                    // Timers are disposed after each test so that a When from one test cannot
                    // answer windows in the next.
                    timers.ForEach(t => t.Dispose());
                    timers.Clear();
                    done.Set();
                }
            });
            // A window left open fails the test after 60 s instead of hanging it.
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "a window did not close");
            // Rethrown on the test thread, with the original exception kept as inner.
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        // Calls act for each of the next windows of that type (by class name) once it has been shown for delay ms.
        public static void When(string type, Action<Form> act, int delay = 300, int times = 1)
        {
            var seen = new HashSet<Form>();
            // A Forms timer ticks on the window thread, and only while a message loop runs (a
            // modal window or Pump).
            var timer = new System.Windows.Forms.Timer { Interval = delay };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                // Copied with ToList, since act may close a form and change OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // seen.Add comes last, so only a matching, visible form is counted, and each
                    // form only once.
                    if (seen.Count < times && form.GetType().Name == type && form.Visible && seen.Add(form))
                    {
                        if (seen.Count == times) timer.Stop();
                        try { act(form); }
                        catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                    }
                }
            };
            timer.Start();
        }

        // Answers the message boxes in turn; their texts are kept in the list returned.
        public static List<string> Answer(params DialogResult[] answers)
        {
            var texts = new List<string>();
            When("MessageBoxForm", form =>
            {
                texts.Add(Private.Get<string>(form, "msgbox_text"));
                // The i-th answer goes to the i-th box.
                form.DialogResult = answers[texts.Count - 1];
            }, 300, answers.Length);
            return texts;
        }

        // Answers the next open or save file dialog with that file; the name it proposed is returned.
        public static List<string> ChooseFile(string path)
        {
            var proposed = new List<string>();
            When("DialogForm", form =>
            {
                // These are private fields of Mono's file dialog implementation.
                object dialog = Private.Get<object>(form, "owner");
                ComboBox name = Private.Get<ComboBox>(dialog, "fileNameComboBox");
                proposed.Add(name.Text);
                name.Text = path;
                Private.Get<Button>(dialog, "openSaveButton").PerformClick();
            });
            return proposed;
        }

        public static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // DoEvents lets timers and posted work run while waiting.
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }
    }
}
