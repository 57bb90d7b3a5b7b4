using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using Tools;

using GUI;

namespace EPDB_GalbelorPartDataBase
{
    public partial class PNreturnBox : FormTemplate
    {
        public string strStockID { get { return m_SqlListStock.GetData("ID"); } }


        private CreateButtonArea m_BtnAreaTextBox;//Creates a tool that will help to set each button on the window given in parameters, (X,Y coordinates, and size of th button)
        private CreateButtonArea m_BtnAreaBottom;
        private CreateButtonArea m_BtnAreaGroupBox;

        private ManageDataBase m_ConnectedDataBase;//Link to the data base
        private int m_iPotRetMax;//Quantity expected at DE(return from MFR)
        private RequestSimplifier m_RequestSimplifier;

        private string m_strDN = "";//Current DN
        private string m_strCurrentPCB = "";
        private string m_strMFGOrder = "";
        public string CurrentPartNumber = "";



        public PNreturnBox(ManageDataBase x_DataBase,//link to the data base      
                            SqlListParameters x_ParamsListStock,//SQLsetup of the list      
                            string x_strPartNumber,//PN to return
                            string x_strPCB,//PCB associated to the PN
                            int x_iPotRetMax,//quantity retreivable
                            string x_strDN,//dn associated to the PN 
                            string x_strMFGOrder,//MFG order associated to the PN
                            List<STParamsButton> x_ParamsBtnTextBox,//Parameters of the bottom buttons list (for this textbox)
                            List<STParamsButton> x_ParamsBtnBottom, //Parameters of the bottom buttons list (for the window)
                            List<STParamsButton> x_ParamsBtnGroupBox)//Parameters of the groupBox's buttons list
        {
            //Call to the function that create every component
            InitializeComponent();

            CurrentPartNumber = x_strPartNumber;
            m_strCurrentPCB = x_strPCB;
            //setting the value given
            m_ConnectedDataBase = x_DataBase;
            m_iPotRetMax = x_iPotRetMax;
            m_strDN = x_strDN;
            m_strMFGOrder = x_strMFGOrder;

            //Creation and setting of the bottom textbox buttons
            m_BtnAreaTextBox = new CreateButtonArea(m_PanelBtnTextBox);//Link to the button area panel
            m_BtnAreaTextBox.NbBtnPerCol = 3;
            m_BtnAreaTextBox.HeightButton = 25;
            m_BtnAreaTextBox.PaddingVertical = 4;
            m_BtnAreaTextBox.WidthButton = 85;
            m_BtnAreaTextBox.CreateButton(x_ParamsBtnTextBox.Count);
            m_BtnAreaTextBox.ChangeParameter(x_ParamsBtnTextBox);
            m_PanelBtnTextBox.Size = m_BtnAreaTextBox.GetSize();

            // Creation & Setting of the bottom form buttons
            m_BtnAreaBottom = new CreateButtonArea(m_PanelBtnBottom);//Link to the button area panel
            m_BtnAreaBottom.NbBtnPerCol = 1;
            m_BtnAreaBottom.HeightButton = 25;
            m_BtnAreaBottom.PaddingVertical = 0;
            m_BtnAreaBottom.WidthButton = 120;
            m_BtnAreaBottom.CreateButton(x_ParamsBtnBottom.Count);
            m_BtnAreaBottom.ChangeParameter(x_ParamsBtnBottom);
            m_PanelBtnBottom.Size = m_BtnAreaBottom.GetSize();

            // Creation & Setting of the group box buttons
            m_BtnAreaGroupBox = new CreateButtonArea(m_PanelBtnGroupBox);//Link to the button area panel
            m_BtnAreaGroupBox.NbBtnPerCol = 1;
            m_BtnAreaGroupBox.HeightButton = 25;
            m_BtnAreaGroupBox.PaddingVertical = 0;
            m_BtnAreaGroupBox.WidthButton = 120;
            m_BtnAreaGroupBox.CreateButton(x_ParamsBtnGroupBox.Count);
            m_BtnAreaGroupBox.ChangeParameter(x_ParamsBtnGroupBox);
            m_PanelBtnGroupBox.Size = m_BtnAreaGroupBox.GetSize();

            //initialized the access to the request simplifier
            m_RequestSimplifier = new RequestSimplifier(m_ConnectedDataBase);

            //Sql list : setting the parameters of the list (for the refresh)
            m_SqlListStock.ConnectedDataBase = m_ConnectedDataBase;
            m_SqlListStock.Params = Utils.ChangeSqlListParameters(x_ParamsListStock, InitDictionnaryWildChar()).SqlList;

            //Initialisation of the textboxes values
            m_lbQtyExpected.Text = m_iPotRetMax.ToString();
            m_TBReturned.iValue = m_iPotRetMax;

            m_lbMFGorder.Text = m_RequestSimplifier.GetMFGOrderOfDN(m_CBDN.SelectedText);

            //Setting the delegate of the integer textbox
            m_TBReturned.m_ActNegativeValue = delegate()
            {
                m_TBReturned.iValue = 0;
                m_TBReturned.SelectAll();
            };

            //Binding of the selected other DN
            m_CBDN.SelectedIndexChanged += delegate (object sender, EventArgs e)
            {
                m_lbMFGorder.Text = m_RequestSimplifier.GetMFGOrderOfDN(m_CBDN.Text);
                EnableButtons();
            };

            //Binding of the PCBA for DN textbox
            m_txtPCBAforDN.KeyDown += delegate(object sender, KeyEventArgs x_Keys)
            {
                if (x_Keys.KeyData == Keys.Return)
                { FillDNPotReturn(""); }
            };


            RefreshData();
            this.Show();
        }
        //Initialize the dictionnary with the wildChars and thier value
        private Dictionary<string, string> InitDictionnaryWildChar()
        {
            Dictionary<string, string> lr_Ditionnary = new Dictionary<string, string>
            {{"$CurrentPN", CurrentPartNumber }};
        
            return lr_Ditionnary;
        }
        public void ReAffectDN(string x_DN, string x_PCBA)
        {
            m_txtPCBAforDN.Text = x_PCBA;

            FillDNPotReturn(x_DN);
        }
        //Fill the DN combo box with the DN not sent yet, and select the DN given if found
        private void FillDNPotReturn(string x_DN = "")
        {
            string l_strPCBA = m_strCurrentPCB, l_strMFGOrder = m_strMFGOrder;

            if (!string.IsNullOrEmpty(m_txtPCBAforDN.Text))
            {
                l_strPCBA = m_txtPCBAforDN.Text;
                l_strMFGOrder = "";
            }

            string[] l_arrstrAllDN = m_RequestSimplifier.GetDNNotSent(l_strPCBA, l_strMFGOrder);

            m_CBDN.Items.Clear();
            m_CBDN.Items.AddRange(l_arrstrAllDN);
            
            int l_iSelectedIndex = -1;
            if (!string.IsNullOrEmpty(x_DN))
            {
                int l_iIndexDN = Array.IndexOf(l_arrstrAllDN, x_DN);
                if (l_iIndexDN >= 0) l_iSelectedIndex = l_iIndexDN;
            }            

            m_CBDN.SelectedIndex = l_iSelectedIndex;
        }
        //External access of the refresh
        public void RefreshData()
        {
            m_SqlListStock.RefreshData("`On Order`=0");
            m_SqlListStock.AdjustSize(new Size(Size.Width, 100));
            EnableButtons();
            RezizeComponent();
        }
        //enable/disable buttons and textbox, etc. in function to the current values and state of the controls
        private void EnableButtons()
        {
            //If no stock are selected, disable each buttons corresponding
            if (m_SqlListStock.TotalRow <= 0)
            {
                m_TBReturned.Enabled = false;

                m_BtnAreaTextBox.EnableButton(new bool[] {false, true, true, false, false, true});
                m_BtnAreaBottom.EnableButton(new bool[] { true, false});
            }
            else
            {
                m_TBReturned.Enabled = true;
                m_BtnAreaTextBox.EnableAllButton();
                m_BtnAreaBottom.EnableAllButton();
            }

            if (m_CBDN.Text == "")
                m_BtnAreaGroupBox.EnableButton(new bool[] { false, false });
            else
                m_BtnAreaGroupBox.EnableButton(new bool[] { true, true });
       }
        //Reset the size of every panel following the last update
        public void RezizeComponent()
        {
            //Adjusting the bottom button location
            m_PanelBtnBottom.Location = new Point(m_PanelBtnBottom.Location.X, m_SqlListStock.Location.Y + m_SqlListStock.Size.Height);
            m_PanelBtnGroupBox.Location = new Point(m_txtPCBAforDN.Location.X + m_txtPCBAforDN.Width, m_PanelBtnGroupBox.Location.Y);

            //Adjustingthe group box location and size
            m_GBBottom.Location = new Point(m_GBBottom.Location.X, m_PanelBtnBottom.Location.Y + m_PanelBtnBottom.Size.Height + 20);
            m_GBBottom.Size = new Size(m_PanelBtnGroupBox.Location.X + m_PanelBtnGroupBox.Size.Width + 10, m_PanelBtnGroupBox.Size.Height + 25);
        }
        //Return a boolean confirming the stock update
       public bool UpdateStock(bool x_bSetInStock)
        {
            bool l_bUpdateStatus = false;

            int l_iQtyOnStock = m_TBReturned.iValue;
            if (l_iQtyOnStock >= 0 && m_SqlListStock.TotalRow > 0)
            {
                //First get the MFG order
                DataTable l_DTMfgOrder = m_ConnectedDataBase.SendRequest("SELECT `MFG Order` FROM `BL` WHERE " + MySQLRequestCreator.CreateCondition("BL", "DN N°", m_strDN));
                if (l_DTMfgOrder.Rows.Count == 0)
                {
                    MessageBox.Show("No Manufacturing order found for the DN '" + m_strDN + "', impossible to update the stock", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                string l_strCurrentMFGnb = l_DTMfgOrder.Rows[0][0].ToString();

                //Second get all the DN for this mfg order
                l_DTMfgOrder = m_ConnectedDataBase.SendRequest("SELECT `DN N°` FROM `BL` WHERE " + MySQLRequestCreator.CreateCondition("BL", "MFG Order", l_strCurrentMFGnb));

                for (int i = 0; i < l_DTMfgOrder.Rows.Count; i++)
                    m_ConnectedDataBase.SendRequest(MySQLRequestCreator.UpdateTable(  "BOMorder",
                                                                                new string[] { "Returned=1" },
                                                                                MySQLRequestCreator.CreateCondition("BOMorder", "PN", CurrentPartNumber) + " AND " +
                                                                                MySQLRequestCreator.CreateCondition("BOMorder", "DN N°", l_DTMfgOrder.Rows[i][0].ToString()  )  ) ,
                                                     ManageDataBase.Access.Write);

                string l_strCurrentStockID = string.IsNullOrEmpty(m_SqlListStock.GetData("ID")) ? "1" : m_SqlListStock.GetData("ID");

                if (x_bSetInStock)
                {
                    int l_iStockQty = Utils.StringToInt(m_SqlListStock.GetData("Stock"));
                    m_ConnectedDataBase.SendRequest(MySQLRequestCreator.UpdateTable(   "Stock",
                                                                                new string[] { "Stock=" + (l_iStockQty + l_iQtyOnStock).ToString() },
                                                                                MySQLRequestCreator.CreateCondition("Stock", "ID", l_strCurrentStockID)),
                                                     ManageDataBase.Access.Write);
                    l_bUpdateStatus = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(m_CBDN.Text))
                    {
                        m_ConnectedDataBase.SendRequest(MySQLRequestCreator.InsertInTable(
                                "BOMorder",
                                new string[]
                                {
                                    $"PN={CurrentPartNumber}",
                                    $"N°=NULL",
                                    $"DN N°={m_CBDN.Text}",
                                    $"Unitary Qty={m_RequestSimplifier.GetUnitaryQty(CurrentPartNumber, m_RequestSimplifier.GetMFGData(m_lbMFGorder.Text, "PCBA") )}",
                                    $"Delivered Qty={m_TBReturned.iValue}",
                                    $"Stock ID={l_strCurrentStockID}",
                                    "Returned=0",
                                    "SuppliedMFR=0",
                                }

                            ), ManageDataBase.Access.Write);

                        l_bUpdateStatus = true;
                    }
                }
            }

            return l_bUpdateStatus;
        }
    }
}
