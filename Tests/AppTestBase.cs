using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EPDB_GalbelorPartDataBase;
using Newtonsoft.Json;
using Tools;

namespace EPDB.Tests
{
    /// <summary>
    /// The program's main window over the test database; message boxes are answered by the
    /// test and their texts kept.
    /// </summary>
    public abstract class AppTestBase : TestDataBase, IDisposable
    {
        private Timer m_TimerAnswer;
        private Queue<DialogResult> m_Answers = new Queue<DialogResult>();
        private HashSet<Form> m_Answered = new HashSet<Form>();
        protected List<string> Messages { get; } = new List<string>();
        protected MainForm Main { get; private set; }

        protected AppTestBase()
        {
            m_TimerAnswer = new Timer { Interval = 50 };
            m_TimerAnswer.Tick += (x_Sender, x_Args) => AnswerMessageBox();
            m_TimerAnswer.Start();
        }

        /// <summary>
        /// The main window as the program starts it, on the test database.
        /// </summary>
        protected MainForm StartMainForm(IniParameters x_Ini = null)
        {
            string l_strDirectory = AppDomain.CurrentDomain.BaseDirectory;
            JSONParameters l_Params = JsonConvert.DeserializeObject<JSONParameters>(File.ReadAllText(Path.Combine(l_strDirectory, "EPDB_Parameters.json")));
            l_Params.LogInInformation.Database = c_strTestDataBase;
            l_Params.Applications.CadenceInstallDir = Path.Combine(RootPath, "stubs") + "/";
            Main = new MainForm(l_Params, x_Ini ?? new IniParameters(Path.Combine(l_strDirectory, "EPDB.ini")));
            Main.Show();
            Application.DoEvents();
            return Main;
        }

        /// <summary>
        /// The next message boxes are answered so, in turn; any other with its first button.
        /// </summary>
        protected void Answer(params DialogResult[] x_Answers)
        {
            foreach (DialogResult l_Answer in x_Answers)
                m_Answers.Enqueue(l_Answer);
        }

        private void AnswerMessageBox()
        {
            Form l_Box = Application.OpenForms.Cast<Form>().LastOrDefault(x_Form => x_Form.Modal && x_Form.Visible && !m_Answered.Contains(x_Form));
            if (l_Box == null)
                return;
            m_Answered.Add(l_Box);
            object l_MessageBoxText = l_Box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(l_Box);
            Messages.Add(string.Join(" ", Find<Label>(l_Box).Select(x_Label => x_Label.Text).Concat(Find<ListBox>(l_Box).SelectMany(x_List => x_List.Items.Cast<object>().Select(x_Item => x_Item.ToString())))
                .Concat(new[] { l_Box.Text, l_MessageBoxText as string })).Trim());
            if (m_Answers.Count > 0)
                l_Box.DialogResult = m_Answers.Dequeue();
            else if (l_Box.AcceptButton is Button)
                l_Box.BeginInvoke((Action)((Button)l_Box.AcceptButton).PerformClick);
            else
                l_Box.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clicks the button of that text in the form.
        /// </summary>
        protected static void Click(Control x_Form, string x_strText)
        {
            Button l_Button = Find<Button>(x_Form).First(x_Button => x_Button.Text == x_strText);
            Assert(l_Button.Enabled, "button '" + x_strText + "' is disabled");
            l_Button.PerformClick();
            Application.DoEvents();
        }

        private static void Assert(bool x_bCondition, string x_strMessage)
        {
            Xunit.Assert.True(x_bCondition, x_strMessage);
        }

        protected static IEnumerable<T> Find<T>(Control x_Parent) where T : Control
        {
            foreach (Control l_Control in x_Parent.Controls)
            {
                if (l_Control is T)
                    yield return (T)l_Control;
                foreach (T l_Child in Find<T>(l_Control))
                    yield return l_Child;
            }
        }

        protected MainTab ShowTab(MainTab x_Tab)
        {
            ((TabControl)x_Tab.Parent).SelectedTab = x_Tab;
            Application.DoEvents();
            return x_Tab;
        }

        /// <summary>
        /// Selects the row whose column holds the value.
        /// </summary>
        protected static void Select(GUI.SqlList x_List, string x_strColumn, string x_strValue)
        {
            x_List.GoToRow(Array.IndexOf(x_List.GetColumn(x_strColumn), x_strValue), true);
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the tab, selects the row whose column holds the value and clicks the button.
        /// </summary>
        protected void ClickOnRow(MainTab x_Tab, string x_strColumn, string x_strValue, string x_strButton)
        {
            ShowTab(x_Tab);
            Select(x_Tab.SmartSqlList, x_strColumn, x_strValue);
            Click(x_Tab, x_strButton);
        }

        protected string Value(string x_strRequest)
        {
            System.Data.DataTable l_Result = Query(x_strRequest);
            return l_Result.Rows.Count == 0 ? null : l_Result.Rows[0][0].ToString();
        }

        /// <summary>
        /// A recording xdg-open first in PATH; the files handed to it go to the returned log.
        /// </summary>
        protected static string RecordOpener()
        {
            string l_strBin = "/tmp/epdb_opener";
            Directory.CreateDirectory(l_strBin);
            File.Delete(l_strBin + "/opened.log");
            File.WriteAllText(l_strBin + "/xdg-open", "#!/bin/sh\necho \"$1\" >> " + l_strBin + "/opened.log\n");
            System.Diagnostics.Process.Start("chmod", "+x " + l_strBin + "/xdg-open").WaitForExit();
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(l_strBin))
                Environment.SetEnvironmentVariable("PATH", l_strBin + ":" + Environment.GetEnvironmentVariable("PATH"));
            return l_strBin + "/opened.log";
        }

        /// <summary>
        /// The lines of a log that another program writes, once it holds that many or after 5 s.
        /// </summary>
        protected static string[] ReadLog(string x_strLog, int x_iLines)
        {
            for (int i = 0; i < 50 && (!File.Exists(x_strLog) || File.ReadAllLines(x_strLog).Length < x_iLines); i++)
                System.Threading.Thread.Sleep(100);
            return File.Exists(x_strLog) ? File.ReadAllLines(x_strLog) : new string[0];
        }

        protected static T Opened<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public void Dispose()
        {
            m_TimerAnswer.Stop();
            foreach (Form l_Form in Application.OpenForms.Cast<Form>().ToList())
                l_Form.Close();
        }
    }
}
