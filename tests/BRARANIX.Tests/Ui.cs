using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BRARANIX.Tests
{
    /// <summary>
    /// Reaches the screens' private parts, and pumps the UI thread's messages while a test waits.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Any).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Clicks a private handler as the designer wired it.
        /// </summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static void PumpUntil(Func<bool> done, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("The UI did not get there in time.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// Answers the dialogs that open on this thread while it lives, as a person would: each
    /// message box by the button named next in the answers, each file dialog by typing the path
    /// named next and pressing Save (or Cancel for a null path). Records each message box's text.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Queue<string> answers;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public readonly List<string> Messages = new List<string>();

        public Dialogs(params string[] answers)
        {
            this.answers = new Queue<string>(answers);
            timer.Tick += (s, e) => Answer();
            timer.Start();
        }

        public int Unanswered => answers.Count;

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
            {
                var buttons = form.Controls.OfType<Button>().ToList();
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(Ui.Get<string>(form, "msgbox_text"));
                    string answer = answers.Count > 0 ? answers.Dequeue() : "OK";
                    buttons.First(b => b.Text.Replace("&", "") == answer).PerformClick();
                }
                else if (form.GetType().Name == "DialogForm")
                {
                    var dialog = Ui.Get<FileDialog>(form, "owner");
                    string path = answers.Count > 0 ? answers.Dequeue() : null;
                    if (path != null)
                    {
                        form.Controls.OfType<ComboBox>().First(c => c.Text == dialog.FileName).Text = path;
                    }
                    buttons.First(b => b.Text == (path != null ? "Save" : "Cancel")).PerformClick();
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
