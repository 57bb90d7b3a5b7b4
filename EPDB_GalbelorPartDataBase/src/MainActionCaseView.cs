/*
 * Builds the button definitions and file-opening actions for the case view and the case update
 * form of the main window. Each STParamsButton pairs display settings with a lambda. Every lambda
 * that does something reads the case name from m_Main.FormAdd's "Case"/"Case" field only when
 * clicked. The buttons therefore act on whatever case that form holds at click time, and FormAdd
 * must exist before any of them is pressed. Paths, columns and datasheets are looked up through
 * m_Main.RequestSimplifier and then handed to Utils.OpenFile, Utils.OpenFileWithApp or
 * Utils.SafeClipboard.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Tools;
using GUI;
using static Tools.ManageDataBase;
using static Tools.Utils;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// Holds only a back-reference to the main form, and every method reaches data, settings and
    /// other forms through it.
    /// </summary>
    public class MainActionCaseView
    {
        /// <summary>
        /// Main window supplying RequestSimplifier, FormAdd, Params and the tab action objects. It
        /// is set once in the constructor and never reassigned here.
        /// </summary>
        MainForm m_Main;

        public MainActionCaseView (MainForm x_Main)
        {
            m_Main = x_Main;
        }

        /// <summary>
        /// Open the datasheets of the case
        /// </summary>
        public void OpenDataSheet(string x_strCase)
        {
            string[] l_aDataSheet = m_Main.RequestSimplifier.DataSheetCase(x_strCase);
            // open every non empty path
            for (int l_i = 0; l_i < l_aDataSheet.Length; ++l_i)
            {
                // Empty strings in the returned array are skipped, so an array {"a.pdf", "",
                // "b.pdf"} opens two files and an all-empty array opens nothing.
                if ("" != l_aDataSheet[l_i])
                {
                    Utils.OpenFile(l_aDataSheet[l_i]);
                }
            }
        }

        public void OpenImage(string x_strCase)
        {
            // Unlike OpenDataSheet, there is no empty check here, so the image path goes to
            // Utils.OpenFile exactly as RequestSimplifier returns it.
            Utils.OpenFile(m_Main.RequestSimplifier.GetCaseImagePathFromCase(x_strCase));
        }

        /// <summary>
        /// Button area init from selected row
        /// </summary>
        public List<STParamsButton> InitButtonAreaCaseView(SmartSqlList x_SqlSelectionList)
        {
            // Entries are added with m_iIndex values 0 to 11 in list order, and each carries its
            // own text, tooltip, icon and optional m_relWidth.
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // Hands the current case name to the case tab's ModifyCase. This is the only
                    // button in the list given a negative m_relWidth.
                    m_Main.m_ActTabCase.ModifyCase (m_Main.FormAdd.GetValue ("Case", "Case"));
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "Modify",
                m_strToolTipText = "Modify the Case",
                m_relWidth = -5,
                m_icon = Properties.Resources.EditDoc
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    
                },
                m_bEnable = false,
                m_iIndex = 1,
                m_strBtnText = "Hidden button",
                m_bHide = true,
            }
    );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    OpenDataSheet(m_Main.FormAdd.GetValue("Case", "Case"));
                },
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Datasheet",
                m_strToolTipText = "Show the associated Datasheet",
                m_icon = Properties.Resources.Pdf
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    OpenImage(m_Main.FormAdd.GetValue("Case", "Case"));
                },
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "Image",
                m_strToolTipText = "Show the associated Image",
                m_icon = Properties.Resources.Pictures
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // DataCase(case, column) returns one column of the case's row. This button and
                    // the next three differ only in the column read: "Comment", "Image", "Path"
                    // and "Case".
                    Utils.SafeClipboard (m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Comment"));
                },
                m_bEnable = true,
                m_iIndex = 4,
                m_strBtnText = "Clipboard Comment",
                m_strToolTipText = "Copy to clipboard the comment",
                m_relWidth = 12,
                m_icon = Properties.Resources.Clipboard
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.SafeClipboard (m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Image"));
                },
                m_bEnable = true,
                m_iIndex = 5,
                m_strBtnText = "Clipboard Image",
                m_strToolTipText = "Copy to clipboard the image path",
                m_relWidth = 12,
                m_icon = Properties.Resources.Clipboard
            }
    );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.SafeClipboard (m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Path"));
                },
                m_bEnable = true,
                m_iIndex = 6,
                m_strBtnText = "Clipboard Path",
                m_strToolTipText = "Copy to clipboard the path",
                m_icon = Properties.Resources.Clipboard
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.SafeClipboard (m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Case"));
                },
                m_bEnable = true,
                m_iIndex = 7,
                m_strBtnText = "Clipboard Case",
                m_strToolTipText = "Copy to clipboard the Case name",
                m_icon = Properties.Resources.Clipboard
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // The application path is the plain concatenation CadenceInstallDir +
                    // AllegroViewer, so one of the two settings must supply the separator. For
                    // example, "C:\Tools\" + "view.exe" gives "C:\Tools\view.exe", while
                    // "C:\Tools" + "view.exe" gives "C:\Toolsview.exe".
                    Utils.OpenFileWithApp(m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Path"), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.AllegroViewer);
                },
                m_bEnable = true,
                m_iIndex = 8,
                m_strBtnText = "Allegro view...",
                m_strToolTipText = "View the Allegro Footprint",
                m_icon = Properties.Resources.Allegro
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // The ALT variants open the file from AltCasePath instead of the case's "Path"
                    // column, using the same application setting as the matching non-ALT button.
                    Utils.OpenFileWithApp (m_Main.RequestSimplifier.AltCasePath(m_Main.FormAdd.GetValue("Case", "Case")), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.AllegroViewer);
                },
                m_bEnable = true,
                m_iIndex = 9,
                m_strBtnText = "Allegro ALT view...",
                m_strToolTipText = "View the Allegro alternate Footprints",
                m_icon = Properties.Resources.Allegro
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    // Opens the same file as the view button, but with the Applications.Allegro
                    // setting in place of AllegroViewer.
                    Utils.OpenFileWithApp (m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Path"), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.Allegro);
                },
                m_bEnable = true,
                m_iIndex = 10,
                m_strBtnText = "Allegro Edit...",
                m_strToolTipText = "Edit the Allegro Footprint",
                m_icon = Properties.Resources.AllegroEdit
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.OpenFileWithApp (m_Main.RequestSimplifier.AltCasePath(m_Main.FormAdd.GetValue("Case", "Case")), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.Allegro);
                },
                m_bEnable = true,
                m_iIndex = 11,
                m_strBtnText = "Allegro ALT Edit...",
                m_strToolTipText = "Edit the alternate Allegro Footprints",
                m_icon = Properties.Resources.AllegroEdit
            }
                );
            return l_list;
        }

        /// <summary>
        /// When form is opened to update the Case list
        /// </summary>
        public List<STParamsButton> InitButtonAreaCaseUpdate()
        {
            // Carries the same four view/edit actions as indexes 8 to 11 of
            // InitButtonAreaCaseView, renumbered 0 to 3. Only the tooltips of the first and third
            // differ, so a change to one of these actions usually needs the same change in the
            // other list.
            List<STParamsButton> l_list = new List<STParamsButton>();
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.OpenFileWithApp (m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Path"), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.AllegroViewer);
                },
                m_bEnable = true,
                m_iIndex = 0,
                m_strBtnText = "Allegro view...",
                m_strToolTipText = "Open the Allegro Footprint viewer",
                m_icon = Properties.Resources.Allegro
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.OpenFileWithApp (m_Main.RequestSimplifier.AltCasePath(m_Main.FormAdd.GetValue("Case", "Case")), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.AllegroViewer);
                },
                m_bEnable = true,
                m_iIndex = 1,
                m_strBtnText = "Allegro ALT view...",
                m_strToolTipText = "View the Allegro alternate Footprints",
                m_icon = Properties.Resources.Allegro
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.OpenFileWithApp (m_Main.RequestSimplifier.DataCase(m_Main.FormAdd.GetValue("Case", "Case"), "Path"), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.Allegro);
                },
                m_bEnable = true,
                m_iIndex = 2,
                m_strBtnText = "Allegro Edit...",
                m_strToolTipText = "Open the Allegro Footprint Editor",
                m_icon = Properties.Resources.AllegroEdit
            }
                );
            l_list.Add(new STParamsButton
            {
                m_ActButton = () =>
                {
                    Utils.OpenFileWithApp (m_Main.RequestSimplifier.AltCasePath(m_Main.FormAdd.GetValue("Case", "Case")), m_Main.Params.Applications.CadenceInstallDir + m_Main.Params.Applications.Allegro);
                },
                m_bEnable = true,
                m_iIndex = 3,
                m_strBtnText = "Allegro ALT Edit...",
                m_strToolTipText = "Edit the alternate Allegro Footprints",
                m_icon = Properties.Resources.AllegroEdit
            }
                );
            return l_list;
        }
    }
}
