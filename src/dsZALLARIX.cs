/*
 * Builds a two-table DataSet by hand: tabZALLARIX holds one DateTime column followed by seven
 * string columns, and tabHistory holds eight bool flags followed by three string columns. Rows are
 * compared by position in the tests (ItemArray), so the column order here is part of the layout.
 */
using System;
using System.Data;

namespace ZALLARIX
{
    /// <summary>
    /// Data set of the measurement table (tabZALLARIX) and the event history (tabHistory).
    /// </summary>
    public class dsZALLARIX : DataSet
    {
        public dsZALLARIX()
        {
            DataSetName = "dsZALLARIX";
            // Added in this order, so Tables[0] is the measurement table and Tables[1] the
            // history.
            Tables.Add(new tabZALLARIXDataTable());
            Tables.Add(new tabHistoryDataTable());
        }

        // Spalten wie ZALLARIX_Device.DataToDB und DummyToDB sie schreiben
        public class tabZALLARIXDataTable : DataTable
        {
            public tabZALLARIXDataTable() : base("tabZALLARIX")
            {
                // Only the timestamp is typed; measured values are stored as finished text with
                // their unit, for example "12 %" or "7,3 V".
                Columns.Add("CREATEDATE", typeof(DateTime));
                foreach (string _name in new string[] { "GRUPPENADRESSE", "MELDER", "RWMNAME", "SERIENNUMMER",
                    "VERSCHMUTZUNGSGRAD", "BATTERIESPANNUNG", "TEMPERATUR" })
                    Columns.Add(_name, typeof(string));
            }
        }

        // Spalten wie ZALLARIX_HistoryItem.DataToDB sie schreibt
        public class tabHistoryDataTable : DataTable
        {
            public tabHistoryDataTable() : base("tabHistory")
            {
                foreach (string _name in new string[] { "NA_230", "ALARM_TEMP", "TALARM_F", "TARLAM_D", "ALARM_F",
                    "ALARM_D", "BATT_LOW", "ALARM_R" })
                    Columns.Add(_name, typeof(bool));
                foreach (string _name in new string[] { "STATE", "ERR_RK", "ERR_TS" })
                    Columns.Add(_name, typeof(string));
            }
        }
    }
}
