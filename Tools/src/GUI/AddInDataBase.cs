/*
 * A generated form for one table. ManageInsert builds the input fields from the FilterParameters.
 * The form is shown at once, and the caller's init action can then preset values, add browse or
 * date buttons, lock the key, or switch to modify mode with ChangeMode. The Send button runs the
 * caller's checks, then writes every field of the form's table as one INSERT or UPDATE. On a
 * successful write it marks HasBeenSentToDB and closes. OnAfterClosing runs however the form
 * closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Tools;

namespace GUI
{
    /// <summary>
    /// The form that adds a row to a table, or modifies one after ChangeMode, from the fields
    /// that a FilterParameters describes.
    /// </summary>
    public class AddInDataBase : FormTemplate
    {
        #region Members
        /// <summary>
        /// Every query of the form, whether lookup, load or write, goes through this connection.
        /// </summary>
        private ManageDataBase m_ConnectedDataBase;
        private string m_strTable;
        /// <summary>
        /// Filled on the first PrimaryKey read and then reused.
        /// </summary>
        private string m_strPrimaryKey;
        /// <summary>
        /// Null means add mode; ChangeMode sets it to the key of the row being modified.
        /// </summary>
        private string m_strModifyID = null;
        private bool m_bLockModify = false;

        private ManageInsert m_InsertFields;
        private Panel m_PanelButtonArea;
        private Button m_BtnSend;
        private Button m_BtnCancel;

        /// <summary>
        /// Checked before the write; false keeps the row out of the database.
        /// </summary>
        public Func<bool> OnAdditionalCondition;
        /// <summary>
        /// Each one is checked before the write (the argument tells a multiple write); every one
        /// must return true.
        /// </summary>
        public Func<bool, bool> OnBeforeUpdate;
        /// <summary>
        /// Runs on every close.
        /// </summary>
        public Action OnAfterClosing;

        public bool HasBeenSentToDB { get; private set; } = false;
        #endregion

        #region Constructors & Destructors
        public AddInDataBase(ManageDataBase x_DataBase, FilterParameters x_Params, Action<AddInDataBase> x_actInit)
        {
            m_ConnectedDataBase = x_DataBase;
            m_InsertFields = new ManageInsert(x_Params);
            // The table is taken from the first text field's parameters; with no text fields it
            // stays null.
            m_strTable = (x_Params.TextBox ?? new ParamsTextBox[0]).Select(x_Field => x_Field.TableName).FirstOrDefault();
            // Must come after m_InsertFields is created, since the layout reads its size and
            // position.
            InitializeComponent();
            Text = "Add in " + m_strTable;
            Show();
            // Runs after Show, so the init action works on a visible form whose fields already
            // exist.
            x_actInit?.Invoke(this);
        }
        #endregion

        #region Accessors
        public ManageInsert InsertFields
        {
            get { return m_InsertFields; }
        }

        /// <summary>
        /// Where a caller lays its own buttons.
        /// </summary>
        public Panel PanelButtonArea
        {
            get { return m_PanelButtonArea; }
        }

        /// <summary>
        /// true: the primary key field can no longer be changed.
        /// </summary>
        public bool LockModify
        {
            get { return m_bLockModify; }
            set
            {
                m_bLockModify = value;
                SmartTextBox l_Key = FindTextBox(m_strTable, PrimaryKey);
                if (l_Key != null)
                    l_Key.ReadOnly = value || l_Key.Params.ReadOnly;
            }
        }

        private string PrimaryKey
        {
            get
            {
                if (m_strPrimaryKey == null)
                {
                    DataTable l_Key = m_ConnectedDataBase.SendRequest(MySQLRequestCreator.GetInfoPrimaryKey(m_strTable));
                    // Reads the Column_name of the first row the key query returns. A table with
                    // no key gives "" so the query is not repeated.
                    m_strPrimaryKey = l_Key.Rows.Count > 0 ? l_Key.Rows[0]["Column_name"].ToString() : "";
                }
                return m_strPrimaryKey;
            }
        }
        #endregion

        #region Fields
        private SmartTextBox FindTextBox(string x_strTable, string x_strField)
        {
            // A null table matches a field of any table, which AddPath and AddCalendar use.
            return m_InsertFields.InputTextBox.Find(x_Field => (x_strTable == null || x_Field.Params.TableName == x_strTable) && x_Field.Params.Field == x_strField);
        }

        private SmartCheckBoxThreeState FindCheckBox(string x_strTable, string x_strField)
        {
            return m_InsertFields.SmartCheckBox.Find(x_Field => (x_strTable == null || x_Field.Params.TableName == x_strTable) && x_Field.Params.Field == x_strField);
        }

        /// <summary>
        /// A field can be a text box, a check box or both; each one found gets the value, and a
        /// missing field is ignored.
        /// </summary>
        public void SetValue(string x_strTable, string x_strField, string x_strValue)
        {
            SmartTextBox l_TextBox = FindTextBox(x_strTable, x_strField);
            if (l_TextBox != null)
                l_TextBox.Text = x_strValue;
            SmartCheckBoxThreeState l_CheckBox = FindCheckBox(x_strTable, x_strField);
            if (l_CheckBox != null)
                l_CheckBox.InputCheckBox = x_strValue;
        }

        /// <summary>
        /// The field's value; null when the form has no such field.
        /// </summary>
        public string GetValue(string x_strTable, string x_strField)
        {
            // A text box wins over a check box of the same name.
            return FindTextBox(x_strTable, x_strField)?.Text ?? FindCheckBox(x_strTable, x_strField)?.InputCheckBox;
        }

        /// <summary>
        /// A browse button that fills the field, which starts with the initial path.
        /// </summary>
        public void AddPath(string x_strField, bool x_bFolder, string x_strInitialPath, bool x_bMultiSelect, bool x_bReadOnly)
        {
            SmartTextBox l_TextBox = FindTextBox(null, x_strField);
            if (l_TextBox == null)
                return;
            l_TextBox.Text = x_strInitialPath;
            l_TextBox.ReadOnly = x_bReadOnly;
            l_TextBox.AddButton("...", () =>
            {
                if (x_bFolder)
                {
                    using (FolderBrowserDialog l_Dialog = new FolderBrowserDialog { SelectedPath = l_TextBox.Text })
                        if (l_Dialog.ShowDialog() == DialogResult.OK)
                            l_TextBox.Text = l_Dialog.SelectedPath;
                }
                else
                {
                    // InitialDirectory is the field's current text. The chosen files are joined
                    // with ';', so a single file gives just its path.
                    using (OpenFileDialog l_Dialog = new OpenFileDialog { InitialDirectory = l_TextBox.Text, Multiselect = x_bMultiSelect })
                        if (l_Dialog.ShowDialog() == DialogResult.OK)
                            l_TextBox.Text = string.Join(";", l_Dialog.FileNames);
                }
            });
        }

        /// <summary>
        /// A date picker that fills the field (yyyy-MM-dd).
        /// </summary>
        public void AddCalendar(string x_strField)
        {
            SmartTextBox l_TextBox = FindTextBox(null, x_strField);
            // A field not on the form gets no button.
            l_TextBox?.AddButton("▼", () =>
            {
                using (Form l_Calendar = new Form { Text = x_strField, FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterParent, AutoSize = true })
                {
                    MonthCalendar l_Month = new MonthCalendar { MaxSelectionCount = 1 };
                    DateTime l_Date;
                    // A date already in the field opens the calendar on that day; unparsable text
                    // leaves the calendar's default.
                    if (DateTime.TryParse(l_TextBox.Text, out l_Date))
                        l_Month.SetDate(l_Date);
                    l_Month.DateSelected += (x_Sender, x_Args) =>
                    {
                        // Written as yyyy-MM-dd, the same form that ChangeMode uses when it loads
                        // a date.
                        l_TextBox.Text = x_Args.Start.ToString("yyyy-MM-dd");
                        l_Calendar.Close();
                    };
                    l_Calendar.Controls.Add(l_Month);
                    l_Calendar.ShowDialog(this);
                }
            });
        }
        #endregion

        #region Methods
        /// <summary>
        /// Modify mode on the row whose primary key is x_strID: its values are loaded.
        /// </summary>
        public void ChangeMode(string x_strID)
        {
            m_strModifyID = x_strID;
            // The key value goes in as a parameter; table and key names are set between
            // backquotes.
            DataTable l_Row = m_ConnectedDataBase.SendRequest(string.Format("SELECT * FROM `{0}` WHERE `{1}`=@p0", m_strTable, PrimaryKey), new[] { new MySqlParameter("@p0", x_strID) });
            // With no matching row the fields keep their values, but the form still switches to
            // modify mode.
            if (l_Row.Rows.Count > 0)
                foreach (DataColumn l_Column in l_Row.Columns)
                {
                    object l_Value = l_Row.Rows[0][l_Column];
                    // A DateTime becomes yyyy-MM-dd, as the calendar writes it. A NULL column
                    // becomes "" through DBNull.ToString, and SendToDataBase writes "" back as
                    // NULL.
                    SetValue(m_strTable, l_Column.ColumnName, l_Value is DateTime ? ((DateTime)l_Value).ToString("yyyy-MM-dd") : l_Value.ToString());
                }
            Text = string.Format("Modify {0} {1}", m_strTable, x_strID);
            m_BtnSend.Text = "Modify";
        }

        /// <summary>
        /// Checks the conditions, then inserts (add mode) or updates (modify mode) the row, an
        /// empty field as NULL, and closes the form.
        /// </summary>
        private void SendToDataBase()
        {
            if (OnAdditionalCondition != null && !OnAdditionalCondition())
                return;
            // Every handler attached to the delegate is called with false, meaning a single write.
            // All stops at the first false, so later handlers do not run.
            if (OnBeforeUpdate != null && !OnBeforeUpdate.GetInvocationList().Cast<Func<bool, bool>>().All(x_Check => x_Check(false)))
                return;

            // Text boxes and check boxes are merged into "Field=Value" pairs. Fields of other
            // tables are dropped, and only an exactly empty value becomes NULL; a blank of spaces
            // is kept.
            string[] l_astrFieldValues = m_InsertFields.InputTextBox.Select(x_Field => new { x_Field.Params, Value = x_Field.Text })
                .Concat(m_InsertFields.SmartCheckBox.Select(x_Field => new { x_Field.Params, Value = x_Field.InputCheckBox }))
                .Where(x_Field => x_Field.Params.TableName == m_strTable)
                .Select(x_Field => x_Field.Params.Field + "=" + (x_Field.Value == "" ? "NULL" : x_Field.Value)).ToArray();

            // The null modify ID chooses the INSERT. Otherwise an UPDATE is limited by a condition
            // on the primary key equal to the loaded ID.
            if (m_strModifyID == null)
                m_ConnectedDataBase.SendRequest(MySQLRequestCreator.InsertInTable(m_strTable, l_astrFieldValues), ManageDataBase.Access.Write);
            else
                m_ConnectedDataBase.SendRequest(MySQLRequestCreator.UpdateTable(m_strTable, l_astrFieldValues, MySQLRequestCreator.CreateCondition(m_strTable, PrimaryKey, m_strModifyID)), ManageDataBase.Access.Write);
            // Set only after the write call returns, so a caller reading it after close can tell a
            // write from a Cancel. Both paths run OnAfterClosing.
            HasBeenSentToDB = true;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Runs after the base handlers, for Send and Cancel alike.
            OnAfterClosing?.Invoke();
        }

        private void InitializeComponent()
        {
            this.m_PanelButtonArea = new Panel();
            this.m_BtnSend = new Button();
            this.m_BtnCancel = new Button();
            this.SuspendLayout();
            // 
            // m_InsertFields
            // 
            this.m_InsertFields.Location = new Point(10, 10);
            this.m_InsertFields.Name = "m_InsertFields";
            this.m_InsertFields.TabIndex = 0;
            // 
            // m_PanelButtonArea
            // 
            this.m_PanelButtonArea.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_PanelButtonArea.Location = new Point(10, this.m_InsertFields.Bottom + 10);
            this.m_PanelButtonArea.Name = "m_PanelButtonArea";
            this.m_PanelButtonArea.Size = new Size(Math.Max(this.m_InsertFields.Width, 600), 200);
            this.m_PanelButtonArea.TabIndex = 1;
            // 
            // m_BtnSend
            // 
            this.m_BtnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_BtnSend.Location = new Point(10, this.m_PanelButtonArea.Bottom + 10);
            this.m_BtnSend.Name = "m_BtnSend";
            this.m_BtnSend.Size = new Size(100, 25);
            this.m_BtnSend.TabIndex = 2;
            this.m_BtnSend.Text = "Add";
            this.m_BtnSend.Click += (x_Sender, x_Args) => SendToDataBase();
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_BtnCancel.Location = new Point(120, this.m_PanelButtonArea.Bottom + 10);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new Size(100, 25);
            this.m_BtnCancel.TabIndex = 3;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.Click += (x_Sender, x_Args) => Close();
            // 
            // AddInDataBase
            // 
            this.ClientSize = new Size(this.m_PanelButtonArea.Right + 10, this.m_BtnSend.Bottom + 10);
            this.Controls.Add(this.m_InsertFields);
            this.Controls.Add(this.m_PanelButtonArea);
            this.Controls.Add(this.m_BtnSend);
            this.Controls.Add(this.m_BtnCancel);
            this.Name = "AddInDataBase";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
