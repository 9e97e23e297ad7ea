using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdvertsingProfitControl.Tests
{
    /// <summary>
    /// Drives forms as the program does: their handlers are private, so they are called by name,
    /// and the windows they open modally are answered and closed.
    /// </summary>
    internal static class Ui
    {
        public static object Call(object target, string method, params object[] arguments)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return info.Invoke(target, arguments.Length == 0 && info.GetParameters().Length == 2 ? new object[] { target, EventArgs.Empty } : arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        /// <summary>
        /// Runs the action; each window that it opens is given the answer and closed, or handed
        /// to respond, which closes it. Returns the titles of those windows.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action<Form> respond = null)
        {
            var titles = new List<string>();
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => !known.Contains(f) && f.Visible).ToList())
                {
                    known.Add(form);
                    titles.Add(form.Text);
                    if (respond != null)
                    {
                        respond(form);
                        continue;
                    }
                    form.DialogResult = answer;
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return titles;
        }
    }

    /// <summary>Connects once through the login window, as the program does at its start.</summary>
    internal static class Database
    {
        private static bool connected;

        public static void Connect()
        {
            if (connected) return;
            using (var form = new FrmLoginForm())
            {
                form.Controls["serverNameComboBox"].Text = "localhost";
                Ui.Call(form, "AttemptConnection");
                Assert.True(form.ConnectionSuccessful);
            }
            connected = true;
        }
    }
}
