/*
 * Static factories that each build a ParamsTab for one search tab: part number, manufacturer part
 * number, case/footprint, or PCBA. Each passes along the caller's filter, SQL list and button
 * parameters, a fixed title and short label, and the refresh and size-change callbacks. The button
 * count handed to ParamsTab is always the length of the given button list, so every listed entry
 * gets a button. Only the part-number tab supplies radio-button labels and a radio-change
 * callback; the other three pass null for both.
 */
using System;
using System.Collections.Generic;
using Tools;

namespace EPDB_GalbelorPartDataBase
{
    static class CreateParamsTab
    {
        public static ParamsTab ParamsPN(Action x_onRefresh, List<STParamsButton> x_paramsButton, FilterParameters x_paramsFilter, SqlListParameters x_paramsSqlList, Func<bool> x_onSizeChange, Action x_onRadioButtonChanged)
        {
            // The four labels go to ParamsTab as one array. A null x_paramsButton throws when
            // Count is read.
            return new ParamsTab(x_paramsFilter, x_paramsSqlList, x_paramsButton, "Find Part Number", "PN", x_paramsButton.Count, x_onRefresh, x_onSizeChange, new string[] { "All", "Design;Checked", "Stock", "Quality" }, x_onRadioButtonChanged);
        }
        public static ParamsTab ParamsMPN(Action x_onRefresh, List<STParamsButton> x_paramsButton, FilterParameters x_paramsFilter, SqlListParameters x_paramsSqlList, Func<bool> x_onSizeChange)
        {
            return new ParamsTab(x_paramsFilter, x_paramsSqlList, x_paramsButton, "Find Manufacturer Part Number", "MPN", x_paramsButton.Count, x_onRefresh, x_onSizeChange, null, null);
        }
        public static ParamsTab ParamsCase(Action x_onRefresh, List<STParamsButton> x_paramsButton, FilterParameters x_paramsFilter, SqlListParameters x_paramsSqlList, Func<bool> x_onSizeChange)
        {
            return new ParamsTab(x_paramsFilter, x_paramsSqlList, x_paramsButton, "Find Case/Footprint", "Case", x_paramsButton.Count, x_onRefresh, x_onSizeChange, null, null);
        }
        public static ParamsTab ParamsPCBA(Action x_onRefresh, List<STParamsButton> x_paramsButton, FilterParameters x_paramsFilter, SqlListParameters x_paramsSqlList, Func<bool> x_onSizeChange)
        {
            return new ParamsTab(x_paramsFilter, x_paramsSqlList, x_paramsButton, "Find PCBA", "PCBA", x_paramsButton.Count, x_onRefresh, x_onSizeChange, null, null);
        }
    }
}
