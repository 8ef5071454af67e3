using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cleaner.Handler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cleaner.Tests
{
    /// <summary>
    /// Runs form code on an STA thread and answers the modal message boxes and save dialogs it
    /// opens.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Texts of the message boxes, and the file names of the save dialogs, answered since the
        /// last Run.
        /// </summary>
        internal static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// The answer given to each message box.
        /// </summary>
        internal static DialogResult Answer = DialogResult.Yes;

        /// <summary>
        /// The file name typed into each save dialog.
        /// </summary>
        internal static string SaveAs;

        /// <summary>
        /// Runs the action on an STA thread, answering each message box, and rethrows its failure.
        /// </summary>
        internal static void Run(Action action)
        {
            Exception failure = null;
            Messages.Clear();
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) => CloseMessageBoxes();
                timer.Start();
                try { action(); }
                catch (Exception ex) { failure = ex; }
                finally { timer.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the form code did not finish");
            if (failure != null)
            {
                throw new Exception(failure.ToString());
            }
        }

        private static void CloseMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)Get(form, "msgbox_text"));
                    form.DialogResult = Answer;
                    form.Close();
                }
                else if (form.GetType().Name == "DialogForm" && Get(form, "owner") is FileDialog dialog)
                {
                    Messages.Add(SaveAs);
                    ((Control)Get(dialog, "fileNameComboBox")).Text = SaveAs;
                    ((Button)Get(dialog, "openSaveButton")).PerformClick();
                }
            }
        }

        /// <summary>
        /// Makes the main window as Program does, after the given page was saved as the last one,
        /// and shows it.
        /// </summary>
        internal static MainFormElement ShowMain(int lastTab = 0)
        {
            MainFormElement.FormSettingUser.LastTab = lastTab;
            var main = new MainFormElement();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// The page of the given type in the main window's content panel.
        /// </summary>
        internal static T Page<T>(MainFormElement main) where T : Control
        {
            return ((Panel)Get(main, "panelMainContent")).Controls.OfType<T>().Single();
        }

        /// <summary>
        /// Shows a page of the main window through its click handler, selects all of its
        /// locations and unchecks those not named.
        /// </summary>
        internal static T ShowPage<T>(MainFormElement main, string handler, params string[] names) where T : Control
        {
            Click(main, handler);
            Application.DoEvents();
            T page = Page<T>(main);
            ((CheckBox)Get(page, "checkBoxSelectAll")).Checked = true;
            var choices = (CheckedListBox)Get(page, "checkListBoxChoices");
            for (int i = 0; i < choices.Items.Count; i++)
            {
                choices.SetItemChecked(i, names.Contains(choices.Items[i]));
            }
            return page;
        }

        /// <summary>
        /// Runs the action on the first open dialog of type T once it shows, then closes it.
        /// </summary>
        internal static System.Windows.Forms.Timer OnDialog<T>(Action<T> action) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null)
                {
                    timer.Stop();
                    action(dialog);
                    dialog.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Reads a field of the object (or of the type, for a static field).
        /// </summary>
        internal static object Get(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
            {
                field = type.GetField(name, Any);
            }
            return field.GetValue(target is Type ? null : target);
        }

        /// <summary>
        /// Sets a static field of the type, as a restart of the program would clear it.
        /// </summary>
        internal static void SetStatic(Type type, string name, object value)
        {
            type.GetField(name, Any).SetValue(null, value);
        }

        /// <summary>
        /// Calls a method of the object (or of the type, for a static method), as an event or a
        /// click would.
        /// </summary>
        internal static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Calls a click handler of the form with an empty event.
        /// </summary>
        internal static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Clicks the text of the link with the mouse, as the window system sends the button down
        /// and up.
        /// </summary>
        internal static void ClickText(LinkLabel link)
        {
            int y = Enumerable.Range(0, link.Height).First(row => Call(link, "PointInLink", 10, row) != null);
            foreach (int message in new[] { 0x201, 0x202 })
            {
                Call(link, "WndProc", Message.Create(link.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)((y << 16) | 10)));
            }
        }

        /// <summary>
        /// Clicks the named control of the form, raising its Click event.
        /// </summary>
        internal static void Press(Control form, string control)
        {
            Call(Get(form, control), "OnClick", EventArgs.Empty);
        }
    }
}
