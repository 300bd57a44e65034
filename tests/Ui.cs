using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Serwis.Tests
{
    /// <summary>
    /// Runs test bodies on one long-lived STA thread, as the program runs its forms, and answers the
    /// dialogs and message boxes a job opens.
    /// </summary>
    public static class Ui
    {
        static BlockingCollection<Action> queue;
        static Thread thread;
        static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> pending = new System.Collections.Generic.List<System.Windows.Forms.Timer>();
        static Ui() { Start(); }

        static void Start()
        {
            var q = queue = new BlockingCollection<Action>();
            thread = new Thread(() => { foreach (var a in q.GetConsumingEnumerable()) a(); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { body(); } catch (Exception ex) { error = ex; }
                    finally
                    {
                        // A dialog handler that never met its dialog must not act in the next test.
                        foreach (var t in pending) t.Dispose();
                        pending.Clear();
                        done.Set();
                    }
                });
                if (!done.Wait(TimeSpan.FromMinutes(2)))
                {
                    // A hung body would stall every test after it: its thread goes, a new one serves them.
                    thread.Abort();
                    Start();
                    throw new TimeoutException("UI body hung");
                }
            }
            if (error != null) throw new Exception("UI body failed", error);
        }

        /// <summary>Acts on the next form (of a type named name) that opens, from inside its modal loop.</summary>
        public static void When(string typeName, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            pending.Add(timer);
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == typeName && x.Visible);
                if (f == null) return;
                timer.Stop();
                pending.Remove(timer);
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with the button whose DialogResult is given; returns its text through the callback.</summary>
        public static void Answer(DialogResult result, Action<string> text = null)
        {
            When("MessageBoxForm", f =>
            {
                if (text != null) text(Field<string>(f, "msgbox_text") ?? f.Text);
                f.DialogResult = result;
                f.Close();
            });
        }

        public static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var fi = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (fi != null) return (T)fi.GetValue(o);
            }
            return default(T);
        }

        public static void Click(object form, string buttonField)
        {
            Field<Button>(form, buttonField).PerformClick();
        }

        public static void Pump(int ms = 300)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }
    }
}
