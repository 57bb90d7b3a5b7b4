/*
 * Drives the list, field and entry-form controls against a test database holding three part
 * numbers. ShowList puts a SmartSqlList on a shown form, and tests refresh it either without a
 * condition or with the condition ManageInsert builds from filled fields. NewForm builds an
 * AddInDataBase whose callback sets Case to SOT23; tests fill the form, send it through the base
 * class's Send and read the written row back with Row. The double-click test needs no database and
 * only checks which delegate each modifier key runs.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GUI;
using Tools;
using Xunit;

namespace EPDB.Tests
{
    public class GuiTests : TestDataBase
    {
        /// <summary>
        /// R-002 gets no real case, which is why the "!VOID" condition on Case further down rules
        /// it out.
        /// </summary>
        public GuiTests()
        {
            Insert("PartNumber", "Part Number=R-001", "Short Description=Resistor 10k", "Case=R0603");
            Insert("PartNumber", "Part Number=R-002", "Short Description=Resistor 1k", "Case=NULL");
            Insert("PartNumber", "Part Number=C-001", "Short Description=Capacitor", "Case=C0603");
        }

        /// <summary>
        /// Each field is bound to a PartNumber column and labelled with the column name itself.
        /// </summary>
        private static ParamsTextBox Field(string x_strField, ParamsTextBox.InputType x_Type = ParamsTextBox.InputType.SmartTextBox)
        {
            return new ParamsTextBox { TableName = "PartNumber", Field = x_strField, Description = x_strField, SpaceLbTb = 80, Type = x_Type };
        }

        /// <summary>
        /// The text boxes keep this order, so InputTextBox[0] is Part Number and InputTextBox[2] is
        /// Case.
        /// </summary>
        private static FilterParameters PartNumberFields()
        {
            return new FilterParameters
            {
                Filter = new ParamsFilter { NbColumn = 2, WidthColumn = new[] { 250, 250 }, VerticalSpace = 5, HorizontalSpace = 10 },
                TextBox = new[] { Field("Part Number"), Field("Short Description"), Field("Case") }
            };
        }

        /// <summary>
        /// The Column arguments are field, display position, width and an optional header. Part
        /// Number is shown first, and Short Description appears under the header "Description" with
        /// width 120, as the first test checks. The list's own condition keeps only rows with a
        /// non-empty part number.
        /// </summary>
        private SmartSqlList ShowList(Form x_Form)
        {
            SmartSqlList l_List = new SmartSqlList
            {
                ConnectedDataBase = DataBase,
                Params = new ParamsSqlList
                {
                    Tables = new[] { new Table { TableName = "PartNumber", Columns = new[] { new Column("Short Description", 1, 120, "Description"), new Column("Part Number", 0, 80) } } },
                    Conditions = new[] { new Condition { Table = "PartNumber", Restriction = "Part Number=!VOID" } }
                },
                Size = new System.Drawing.Size(400, 200)
            };
            x_Form.Controls.Add(l_List);
            x_Form.Show();
            return l_List;
        }

        [Fact]
        public void SqlList_ShowsTheRowsAndMovesWithTheSelection()
        {
            using (Form l_Form = new Form())
            {
                SmartSqlList l_List = ShowList(l_Form);

                // A null condition adds nothing to the list's own, so all three rows load.
                l_List.RefreshData(null);

                Assert.Equal(3, l_List.TotalRow);
                Assert.Equal(new[] { "C-001", "R-001", "R-002" }, l_List.GetColumn("Part Number").OrderBy(x_Pn => x_Pn));
                DataGridView l_Grid = l_List.Controls.OfType<DataGridView>().Single();
                Assert.Equal(0, l_Grid.Columns["Part Number"].DisplayIndex);
                Assert.Equal(120, l_Grid.Columns["Description"].Width);
                // Each Get...Data call except GetData moves the selection. Last goes to row 2 and
                // previous to row 1; GetData reads row 1 without moving; first goes to row 0 and
                // next goes back to row 1.
                string[] l_astrRows = l_List.GetColumn("Part Number");
                Assert.Equal(l_astrRows[2], l_List.GetLastData("Part Number"));
                Assert.Equal(l_astrRows[1], l_List.GetPreviousData("Part Number"));
                Assert.Equal(l_astrRows[1], l_List.GetData("Part Number"));
                Assert.Equal(l_astrRows[0], l_List.GetFirstData("Part Number"));
                Assert.Equal(l_astrRows[1], l_List.GetNextData("Part Number"));
                Assert.Null(l_List.GetData("No such column"));
            }
        }

        [Fact]
        public void SqlList_DoubleClickRunsTheActionOfItsModifier()
        {
            string l_strRun = "";
            // The resulting string shows that each modifier runs its own delegate exactly once:
            // None runs the plain one, and Control and Shift run theirs.
            SqlList l_List = new SqlList
            {
                ActionOnList = new ActionSQlList
                {
                    m_ActDClickSqlList = () => l_strRun += "plain,",
                    m_ActDClickControlSqlList = () => l_strRun += "control,",
                    m_ActDClickShiftSqlList = () => l_strRun += "shift,"
                }
            };

            l_List.DoubleClickAction(Keys.None);
            l_List.DoubleClickAction(Keys.Control);
            l_List.DoubleClickAction(Keys.Shift);

            Assert.Equal("plain,control,shift,", l_strRun);
        }

        [Fact]
        public void ManageInsert_SearchConditionOfTheFilledFieldsFindsTheRows()
        {
            using (Form l_Form = new Form())
            {
                SmartSqlList l_List = ShowList(l_Form);
                ManageInsert l_Fields = new ManageInsert(PartNumberFields());
                l_Fields.InputTextBox[0].Text = "R-*";
                // Short Description stays empty and does not narrow the search. "R-*" keeps R-001
                // and R-002, and "!VOID" on Case drops R-002, leaving R-001.
                l_Fields.InputTextBox[2].Text = "!VOID";

                l_List.RefreshData(l_Fields.GetCondition());

                Assert.Equal(new[] { "R-001" }, l_List.GetColumn("Part Number"));
            }
        }

        private AddInDataBase NewForm()
        {
            FilterParameters l_Params = PartNumberFields();
            return new AddInDataBase(DataBase, l_Params, x_Form => x_Form.SetValue("PartNumber", "Case", "SOT23"));
        }

        /// <summary>
        /// Returns "description/case" for the row, or null when the part number is absent; "/SOT23"
        /// means an empty description.
        /// </summary>
        private string Row(string x_strPartNumber)
        {
            DataTable l_Row = Query(MySQLRequestCreator.SelectAllInTable("PartNumber", MySQLRequestCreator.CreateCondition("PartNumber", "Part Number", x_strPartNumber)));
            return l_Row.Rows.Count == 0 ? null : l_Row.Rows[0]["Short Description"] + "/" + l_Row.Rows[0]["Case"];
        }

        [Fact]
        public void AddInDataBase_InsertsThenModifiesTheRow()
        {
            bool l_bClosed = false;
            AddInDataBase l_Add = NewForm();
            // The flag shows that the form closes after a successful send.
            l_Add.OnAfterClosing += () => l_bClosed = true;
            l_Add.SetValue("PartNumber", "Part Number", "D-001");

            Send(l_Add);

            Assert.True(l_Add.HasBeenSentToDB && l_bClosed);
            // Only Part Number was set, so Case comes from the NewForm callback.
            Assert.Equal("/SOT23", Row("D-001"));

            AddInDataBase l_Modify = NewForm();
            // ChangeMode loads the existing R-001 row, which GetValue then reads. After the send,
            // Case is still R0603, so the SOT23 callback does not reach this row.
            l_Modify.ChangeMode("R-001");
            l_Modify.LockModify = true;
            Assert.Equal("Resistor 10k", l_Modify.GetValue("PartNumber", "Short Description"));
            l_Modify.SetValue("PartNumber", "Short Description", "Resistor 22k");

            Send(l_Modify);

            Assert.Equal("Resistor 22k/R0603", Row("R-001"));
        }

        [Fact]
        public void AddInDataBase_WritesNothingWhenAConditionSaysFalse()
        {
            AddInDataBase l_Add = NewForm();
            l_Add.SetValue("PartNumber", "Part Number", "D-002");
            // With one handler returning true and one returning false, nothing is written.
            l_Add.OnBeforeUpdate += x_bMulti => true;
            l_Add.OnBeforeUpdate += x_bMulti => false;

            Send(l_Add);

            // With the update handlers cleared, a false OnAdditionalCondition alone also blocks
            // the write.
            l_Add.OnBeforeUpdate = null;
            l_Add.OnAdditionalCondition = () => false;

            Send(l_Add);

            Assert.False(l_Add.HasBeenSentToDB);
            Assert.Null(Row("D-002"));
            // No send succeeded, so the form is closed by hand.
            l_Add.Close();
        }
    }
}
