/*
 * Holds one history entry: a quarter-second timestamp kept as raw hex text, a 16-bit state word
 * and two error bytes. Boolean properties each test one bit of these values. DataToDB writes eight
 * of the flags plus the three raw values as one table row, and the raw hex timestamp is what the
 * device's XML writer stores.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ZALLARIX
{
   public class ZALLARIX_HistoryItem
   {
      /// <summary>
      /// The raw text is kept so that saving to XML writes back exactly what was read.
      /// </summary>
      private string myTS = "";
      public TimeSpan Timestamp = TimeSpan.MinValue;
      public UInt16 State = 0;
      public Byte Error_RK = 0;
      public Byte Error_TS = 0;

      public ZALLARIX_HistoryItem(string _ts, UInt16 _state, Byte _errRK, Byte _errTS)
      {
         // Zur Timespan
         myTS = _ts;
         // Throws on null or non-hex text; for example "00000190" = 400 quarter seconds gives 100
         // seconds.
         Timestamp = TimeSpan.FromSeconds(Int32.Parse(_ts, System.Globalization.NumberStyles.HexNumber) / 4);
         // Zum Status
         State = _state;
         Error_RK = _errRK;
         Error_TS = _errTS;
      }

      public bool NA_230
      {
         get
         {
            // The State flags use one bit each, from 0x2000 down to 0x0001; for example, State
            // 0x0014 makes Alarm_Funk and Alarm_Rauch true.
            return (State & 0x2000) > 0;
         }
      }

      public bool Alarm_Temp
      {
         get
         {
            return (State & 0x1000) > 0;
         }
      }

      public bool Taste_ZALLARIX
      {
         get
         {
            return (State & 0x0800) > 0;
         }
      }

      public bool RKA_off
      {
         get
         {
            return (State & 0x0400) > 0;
         }
      }

      public bool TA_def
      {
         get
         {
            return (State & 0x0200) > 0;
         }
      }

      public bool RKA_def
      {
         get
         {
            return (State & 0x0100) > 0;
         }
      }

      public bool TAlarm_Funk
      {
         get
         {
            return (State & 0x0080) > 0;
         }
      }

      public bool TAlarm_Draht
      {
         get
         {
            return (State & 0x0040) > 0;
         }
      }

      public bool TAlarm_Knopf
      {
         get
         {
            return (State & 0x0020) > 0;
         }
      }

      public bool Alarm_Funk
      {
         get
         {
            return (State & 0x0010) > 0;
         }
      }

      public bool Alarm_Draht
      {
         get
         {
            return (State & 0x0008) > 0;
         }
      }

      public bool Alarm_Rauch
      {
         get
         {
            return (State & 0x0004) > 0;
         }
      }

      public bool No_ZALLARIX
      {
         get
         {
            return (State & 0x0002) > 0;
         }
      }

      public bool Batt_low
      {
         get
         {
            return (State & 0x0001) > 0;
         }
      }

      public bool ZALLARIX_Dirt
      {
         get
         {
            // The Error_RK flags use bits 0x80, 0x10, 0x08, 0x04 and 0x02.
            return (Error_RK & 0x80) > 0;
         }
      }

      public bool OP_diff
      {
         get
         {
            return (Error_RK & 0x10) > 0;
         }
      }

      public bool I_IRD
      {
         get
         {
            return (Error_RK & 0x08) > 0;
         }
      }

      public bool Pulse_count
      {
         get
         {
            return (Error_RK & 0x04) > 0;
         }
      }

      public bool C_load
      {
         get
         {
            return (Error_RK & 0x02) > 0;
         }
      }

      public bool TS2_2max
      {
         get
         {
            // The Error_TS flags use bits 0x10 down to 0x02.
            return (Error_TS & 0x10) > 0;
         }
      }

      public bool TS2_2min
      {
         get
         {
            return (Error_TS & 0x08) > 0;
         }
      }

      public bool TS1_2max
      {
         get
         {
            return (Error_TS & 0x04) > 0;
         }
      }

      public bool TS1_2min
      {
         get
         {
            return (Error_TS & 0x02) > 0;
         }
      }

      public string TimestampString
      {
         get
         {
            return myTS;
         }
      }

      /// <summary>
      /// Needs the columns named below; on any failure the row is not added, the error is logged
      /// and false is returned.
      /// </summary>
      public bool DataToDB(DataTable _table)
      {
         try
         {
            DataRow _row = _table.NewRow();
            _row["NA_230"] = NA_230;
            _row["ALARM_TEMP"] = Alarm_Temp;
            _row["TALARM_F"] = TAlarm_Funk;
            _row["TARLAM_D"] = TAlarm_Draht;
            _row["ALARM_F"] = Alarm_Funk;
            _row["ALARM_D"] = Alarm_Draht;
            _row["BATT_LOW"] = Batt_low;
            _row["ALARM_R"] = Alarm_Rauch;
            // Written as four hex digits, so State 0x0014 becomes "0x0014" and an error byte 0x80
            // becomes "0x0080".
            _row["STATE"] = "0x" + State.ToString("X4");
            _row["ERR_RK"] = "0x" + Error_RK.ToString("X4");
            _row["ERR_TS"] = "0x" + Error_TS.ToString("X4");
            _table.Rows.Add(_row);
         }
         catch (Exception ex)
         {
            CLog.logError("HistoryItem.DataToDB " + ex.ToString());
            return false;
         }
         return true;
      }
   }
}
