using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dotTraf.Tests
{
    /// <summary>
    /// Runs a test's window work on a thread of its own, as the program's main thread, and answers
    /// the modal windows the program opens, as a user would.
    /// </summary>
    internal static class Ui
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "dotTraf.Tests." + Guid.NewGuid().ToString("N"));

        static Ui()
        {
            // The program keeps its data folder under the user's application data; the tests get
            // their own.
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        }

        /// <summary>
        /// The program's options file, in the tests' own data folder.
        /// </summary>
        public static string OptionsFile
        {
            get { return (string)typeof(frmMain).Assembly.GetType("dotTraf.Program").GetField("APP_DATAFILE").GetValue(null); }
        }

        private static ExceptionDispatchInfo s_answerError;

        public static void Run(Action body)
        {
            ExceptionDispatchInfo error = null;
            s_answerError = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the window work did not finish");
            if (s_answerError != null) s_answerError.Throw();
            if (error != null) error.Throw();
        }

        /// <summary>
        /// Answers each window that matches, in the order they open, until the answers run out.
        /// </summary>
        public static void Answer(Func<Form, bool> match, params Action<Form>[] answers)
        {
            Queue<Action<Form>> pending = new Queue<Action<Form>>(answers);
            HashSet<Form> done = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !done.Contains(f) && match(f));
                if (form == null) return;
                done.Add(form);
                Action<Form> answer = pending.Dequeue();
                if (pending.Count == 0) timer.Stop();
                try { answer(form); }
                catch (Exception ex)
                {
                    s_answerError = ExceptionDispatchInfo.Capture(ex);
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message boxes with the given buttons and keeps their texts.
        /// </summary>
        public static List<string> AnswerMessages(params string[] buttons)
        {
            List<string> texts = new List<string>();
            Answer(IsMessageBox, buttons.Select(b => (Action<Form>)(f =>
            {
                texts.Add(Field<string>(f, "msgbox_text"));
                Press(f, b);
            })).ToArray());
            return texts;
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>
        /// Types a file name into the file dialog and presses its Open button.
        /// </summary>
        public static void AnswerFileDialog(FileDialog dialog, string fileName)
        {
            Answer(f => f == Field<Form>(dialog, "form"), f =>
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        public static void Press(Control parent, string text)
        {
            Button button = All(parent).OfType<Button>().First(b => b.Text == text);
            // A window of another thread gets the click on its own thread.
            button.BeginInvoke(new Action(button.PerformClick));
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static T Field<T>(object target, string name)
        {
            Type type = target.GetType();
            FieldInfo field = null;
            while (field == null && type != null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            return (T)field.GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Shows the form, lets it lay out and paint, and runs the check while it is open.
        /// </summary>
        public static void Shown(Form form, Action check)
        {
            form.Show();
            Application.DoEvents();
            try { check(); }
            finally { form.Close(); }
        }

        /// <summary>
        /// Waits for a window of the given type to be shown and hands it to the check, which
        /// closes it.
        /// </summary>
        public static void WhenShown<T>(Action<T> check) where T : Form
        {
            Answer(f => f is T, f => check((T)f));
        }
    }
}
