using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NewDemo.CommonControls;
using Xunit;

namespace NewDemo.Tests
{
    /// <summary>
    /// Drives the real program's controls under Xvfb: its private fields, mouse events, and the
    /// modal dialogs that stand in a job's path.
    /// </summary>
    public class Gui : Pictures
    {
        public readonly MainForm MainForm;

        public Gui()
        {
            Job.ReleaseAll();
            Settings.Num[Settings.Compare] = 1;
            Settings.Text[Settings.SizingMode] = "";
            Settings.Text[Settings.CompareType] = "c";
            // The file dialogs start in this small folder, not in one this machine may lack.
            Settings.Text[Settings.SourceFolder] = Folder;
            Settings.Text[Settings.OutputFolder] = Folder;
            MainForm = new MainForm();
            MainForm.WindowState = FormWindowState.Normal;
            MainForm.Show();
            Pump();
        }

        public override void Dispose()
        {
            MainForm.Dispose();
            Job.ReleaseAll();
            base.Dispose();
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
        }

        public SetupPage SetupPage { get { return Field<SetupPage>(MainForm, "setupPage"); } }
        public PreviewPage PreviewPage { get { return Field<PreviewPage>(MainForm, "previewPage"); } }
        public T Setup<T>(string name) { return Field<T>(SetupPage, name); }
        public T Preview<T>(string name) { return Field<T>(PreviewPage, name); }

        public static void Pump(int milliseconds = 50)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
                Application.DoEvents();
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        public static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 30, "timed out");
                Pump(20);
            }
        }

        public static void Mouse(Control control, string what, Point location)
        {
            MethodInfo raise = typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance);
            raise.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, location.X, location.Y, 0) });
        }

        /// <summary>Presses a ThemeButton as the mouse does: move over its centre, press, release.</summary>
        public static void Press(ThemeButton button)
        {
            Point centre = new Point(button.Width / 2, button.Height / 2);
            Mouse(button, "Move", centre);
            Mouse(button, "Down", centre);
            Mouse(button, "Up", centre);
            Pump();
        }

        /// <summary>
        /// Runs <paramref name="answer"/> on the first modal window of the given type that opens while
        /// <paramref name="open"/> runs, and returns what it returned; null when none opened.
        /// </summary>
        public static string WhileModal(string typeName, Func<Form, string> answer, Action open)
        {
            string result = null;
            bool done = false;
            // A thread of its own finds the window, since a modal loop inside a timer's tick stops
            // the other timers.
            Thread watcher = new Thread(() =>
            {
                while (!done)
                {
                    // Mono's file dialog deadlocks when it is answered while it still lists its folder.
                    Thread.Sleep(500);
                    Form form = null;
                    try
                    {
                        form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    if (form != null && !done)
                    {
                        done = true;
                        form.BeginInvoke(new Action(() => result = answer(form)));
                    }
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
            open();
            Pump(300);
            done = true;
            return result;
        }

        /// <summary>Closes the message box that <paramref name="open"/> shows, if any, and returns its text.</summary>
        public static string MessageOf(Action open)
        {
            return WhileModal("MessageBoxForm", form =>
            {
                form.Close();
                return Field<string>(form, "msgbox_text");
            }, open);
        }

        /// <summary>Answers the file dialog that <paramref name="open"/> shows with a file and a filter.</summary>
        public static void AnswerFileDialog(FileDialog dialog, string path, int filterIndex, Action open)
        {
            Assert.NotNull(WhileModal("DialogForm", form =>
            {
                Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
                return "";
            }, open));
        }

        /// <summary>Loads a file through the load button and its dialog; returns the message shown, if any.</summary>
        public string LoadFile(string path)
        {
            string message = null;
            AnswerFileDialog(Setup<OpenFileDialog>("openFileDialog"), path, 1, () => message = MessageOf(() => Press(Setup<ThemeButton>("buttonLoadFile"))));
            return message;
        }
    }
}
