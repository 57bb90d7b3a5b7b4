using System;
using System.Collections.Generic;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// What a MainTab is built from: its filter, list, buttons, title, name, radio choices and
    /// the actions on refresh, on a size change and on a radio choice.
    /// </summary>
    public class ParamsTab
    {
        public FilterParameters Filter { get; }
        public SqlListParameters SqlList { get; }
        public List<STParamsButton> Buttons { get; }
        public string Title { get; }
        public string Name { get; }
        public int NbButton { get; }
        public Action OnRefresh { get; }
        public Func<bool> OnSizeChange { get; }
        /// <summary>
        /// Radio choices; one written "Text;Checked" starts checked. null: none.
        /// </summary>
        public string[] RadioChoices { get; }
        public Action OnRadioButtonChanged { get; }

        public ParamsTab(FilterParameters x_Filter, SqlListParameters x_SqlList, List<STParamsButton> x_Buttons, string x_strTitle, string x_strName, int x_iNbButton, Action x_onRefresh, Func<bool> x_onSizeChange, string[] x_astrRadioChoices, Action x_onRadioButtonChanged)
        {
            Filter = x_Filter;
            SqlList = x_SqlList;
            Buttons = x_Buttons;
            Title = x_strTitle;
            Name = x_strName;
            NbButton = x_iNbButton;
            OnRefresh = x_onRefresh;
            OnSizeChange = x_onSizeChange;
            RadioChoices = x_astrRadioChoices;
            OnRadioButtonChanged = x_onRadioButtonChanged;
        }
    }
}
