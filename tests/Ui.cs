using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Tests
{
    // What a user reaches on a form: its controls, and the message boxes a job shows (Answer).
    static class Ui
    {
        // A control or component of a form by its field name, declared on the form or on one of its bases.
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        // Runs the job and answers its message boxes: the named button is clicked on each, in turn.
        public static List<string> Answer(Action act, params string[] buttons)
        {
            var texts = new List<string>();
            int next = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                    FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(fi != null ? (string)fi.GetValue(f) : f.Text);
                    string want = next < buttons.Length ? buttons[next++] : "OK";
                    foreach (Control c in f.Controls)
                        if (c is Button b && b.Text.Replace("&", "") == want) { b.PerformClick(); return; }
                    f.Close();
                    return;
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        // Keys as the message loop hands them on to the focused control of the form: the key-down, pre-processed first (so
        // that Tab moves on), then the character of each printable key.
        public static void Type(Form f, string text, params Keys[] keys)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (object k in text.Cast<object>().Concat(keys.Cast<object>()))
            {
                Control c = Focused(f);
                Keys key = k is Keys ? (Keys)k : char.IsLetterOrDigit((char)k) ? (Keys)char.ToUpperInvariant((char)k) : Keys.OemPeriod;
                var down = Message.Create(c.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
                if (c.PreProcessControlMessage(ref down) != PreProcessControlState.MessageProcessed) wndProc.Invoke(c, new object[] { down });
                if (k is char) wndProc.Invoke(Focused(f), new object[] { Message.Create(Focused(f).Handle, 0x102, (IntPtr)(char)k, IntPtr.Zero) });
                Application.DoEvents();
            }
        }

        static Control Focused(Control c)
        {
            if (c.Focused) return c;
            foreach (Control child in c.Controls) { Control f = Focused(child); if (f != null) return f; }
            return null;
        }
    }
}

namespace Tests
{
    // Answers the windows a job opens, modal dialogs included: while a visible form of a named type is open, its answer
    // runs on it (from the message loop, so it may open dialogs itself) until the answer returns true.
    static class Dialogs
    {
        public static void Answer(Action act, Dictionary<string, Func<Form, bool>> answers)
        {
            var done = new HashSet<Form>();
            var busy = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    Func<Form, bool> answer;
                    if (!f.Visible || done.Contains(f) || busy.Contains(f) || !answers.TryGetValue(f.GetType().Name, out answer)) continue;
                    busy.Add(f);
                    f.BeginInvoke((Action)(() => { try { if (answer(f)) done.Add(f); } finally { busy.Remove(f); } }));
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        // Clicks the named button of a form; true, so that it serves as a one-time answer.
        public static bool Click(Form f, string button)
        {
            ((Button)f.Controls.Find(button, true)[0]).PerformClick();
            return true;
        }

        // Mono's folder dialog: picks the folder and clicks OK.
        public static bool PickFolder(Form f, string folder)
        {
            var owner = (FolderBrowserDialog)f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            owner.SelectedPath = folder;
            foreach (Control c in f.Controls)
                if (c is Button b && b.Text == "OK") b.PerformClick();
            return true;
        }
    }

    // One value from the test database; the arguments are @p0, @p1, ...
    static class Sql
    {
        public static object Scalar(string connection, string sql, params object[] args)
        {
            using (var con = new MySqlConnection(connection))
            using (var cmd = new MySqlCommand(sql, con))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
