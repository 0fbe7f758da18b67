using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using LorsaRix.PdfProtectHelper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorsaRix.PdfProtect.Tests
{
    /// <summary>
    /// Runs the program's forms on one STA thread, as the program does, and plays a script of
    /// user steps: each step runs once a visible form of its type is open, so modal dialogs are
    /// answered from inside their own loops. A step that fails, an error report nobody expected,
    /// or a step still waiting after 60 seconds closes every form and fails the test.
    /// </summary>
    public static class Ui
    {
        public const string HOME = "/tmp/lorsarix-pdf-protect-tests";
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // The tests' user starts new: no settings, no trial, no profiles.
            if (Directory.Exists(HOME)) Directory.Delete(HOME, true);
            Directory.CreateDirectory(HOME);
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public class Step
        {
            public string Name;
            public Func<Form, bool> Match;
            public Action<Form> Act;
        }

        public static Step When<T>(Action<T> act) where T : Form
        {
            return new Step { Name = typeof(T).Name, Match = f => f is T, Act = f => act((T)f) };
        }

        /// <summary>A step for a plain form of the framework's, known by its title.</summary>
        public static Step WhenTitled(string title, Action<Form> act)
        {
            return new Step { Name = title, Match = f => f.Text == title, Act = act };
        }

        public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found && (match == null || match(found))) return found;
                T inner = Find(child, match);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>Runs body on the UI thread with the steps, and throws what went wrong.</summary>
        public static void Run(Action body, params Step[] steps)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                Queue<Step> queue = new Queue<Step>(steps);
                DateTime deadline = DateTime.Now.AddSeconds(60);
                Action<Exception> fail = e =>
                {
                    error = error ?? e;
                    queue.Clear();
                    foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList()) form.Close();
                };
                // Mono does not tick a timer again while its handler runs, so each step gets a
                // timer of its own for the dialogs it opens.
                Func<System.Windows.Forms.Timer> startTicker = null;
                EventHandler tick = (s, e) =>
                {
                    List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                    Step next = queue.Count > 0 ? queue.Peek() : null;
                    Form report = open.FirstOrDefault(f => f is frmErrorReport);
                    if (report != null && (next == null || !next.Match(report)))
                    {
                        fail(new Exception("Error report: " + ((frmErrorReport)report).txtError.Text));
                        return;
                    }
                    if (next == null) return;
                    if (DateTime.Now > deadline)
                    {
                        fail(new TimeoutException("No " + next.Name + " was shown."));
                        return;
                    }
                    Form target = open.LastOrDefault(next.Match);
                    if (target == null) return;
                    queue.Dequeue();
                    deadline = DateTime.Now.AddSeconds(60);
                    System.Windows.Forms.Timer inner = startTicker();
                    try { next.Act(target); }
                    catch (Exception ex) { fail(ex); }
                    finally { inner.Dispose(); }
                };
                startTicker = () =>
                {
                    System.Windows.Forms.Timer ticker = new System.Windows.Forms.Timer { Interval = 50 };
                    ticker.Tick += tick;
                    ticker.Start();
                    return ticker;
                };
                System.Windows.Forms.Timer timer = startTicker();
                try { body(); }
                catch (Exception ex) { error = error ?? ex; }
                finally
                {
                    timer.Stop();
                    timer.Dispose();
                    if (error == null && queue.Count > 0) error = new Exception("Steps left: " + string.Join(", ", queue.Select(q => q.Name)));
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromMinutes(3))) throw new TimeoutException("The forms did not finish.");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Starts the program as a user does; the trial nag is answered with Continue.</summary>
        public static void StartProgram(Action<fMain> inMainWindow, params Step[] more)
        {
            Run(mMain.Main, new[] { When<LorsaRix.Licensing.frmNag>(n => n.cmdContinue.PerformClick()), When<fMain>(f => { inMainWindow(f); f.Close(); }) }.Concat(more).ToArray());
        }

        /// <summary>Starts xdotool on the tests' display, as the user's mouse or window manager acts.</summary>
        public static Process Xdotool(string commands)
        {
            return Process.Start(new ProcessStartInfo("xdotool", commands) { UseShellExecute = false });
        }

        /// <summary>Calls one of a form's own private handlers or methods.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(HOME, "files", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
