using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DraraVio.Tests
{
    /// <summary>
    /// One thread for all window work, as the program has it, and helpers that drive the window:
    /// pumping its messages, reaching its controls, and answering the dialogs it opens.
    /// </summary>
    public static class UiThread
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static UiThread()
        {
            var thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            var done = new TaskCompletionSource<bool>();
            work.Add(() =>
            {
                try { action(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            });
            done.Task.GetAwaiter().GetResult();
        }

        /// <summary>Processes the window's messages until the condition holds, at most ten seconds.</summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the click while a timer answers each dialog the window opens: answer gets the
        /// dialog's form and closes it. Returns the text of the dialogs it answered.
        /// </summary>
        public static string ClickAnswering(Action click, Action<Form> answer)
        {
            string seen = "";
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen += f.Text + ": " + string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f))) + "\n";
                    answer(f);
                }
            };
            timer.Start();
            try { click(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Closes a message box.</summary>
        public static void Close(Form dialog)
        {
            dialog.Close();
        }

        /// <summary>Types a file name into a file dialog and confirms it.</summary>
        public static Action<Form> ChooseFile(string path)
        {
            return dialog =>
            {
                ComboBox name = AllControls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
                name.Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }
    }
}
