/*
 * Decodes a device dump into measurement fields and a list of history items; each line has a hex
 * address, a colon and a hex value. AnalyseData resets the time and the history, then walks every
 * line. Addresses 0x14 to 0x3B form timestamp/state pairs for the history, and other addresses
 * fill status fields chosen by their address text. Parse failures are logged through CLog and make
 * the result false, but fields already set keep their new values.
 */
using System;
using System.Collections.Generic;


namespace ZALLARIX
{
   public class ZALLARIX_Data
   {
      private List<ZALLARIX_HistoryItem> myHistory;

      /// <summary>
      /// Returns the live list, so callers such as the device's XML loader fill and clear it
      /// directly.
      /// </summary>
      public List<ZALLARIX_HistoryItem> HistoryData
      {
         get { return myHistory; }
      }

      public DateTime AnalyseTime = DateTime.Now;
      public string SerialNumber = "";
      /// <summary>
      /// MinValue stays until an address 02 line is decoded.
      /// </summary>
      public TimeSpan Betriebszeit = TimeSpan.MinValue;
      public double TempMin;
      public double TempMax;
      public double Rauchkammerwert = 0;
      public UInt32 Verschmutzungsgrad = 0;
      public int Anzahl_Rauchalarm = 0;
      public double Batteriespannung = 0;
      public double TempMF1 = 0;
      public double TempMF2 = 0;
      public int Anzahl_ThermoAlarm = 0;
      public int Anzahl_Testalarm = 0;
      public int Anzahl_Alarm_Draht = 0;
      public int Anzahl_Alarm_Funk = 0;
      public int Anzahl_Testalarm_Draht = 0;
      public int Anzahl_Testalarm_Funk = 0;

      public bool GruppenAdresse = false;
      public bool Kompatibel = false;
      public bool Repeater = false;

      public ZALLARIX_Data()
      {
         myHistory = new List<ZALLARIX_HistoryItem>();
      }

      /// <summary>
      /// With fewer than seven lines it returns false before anything, including AnalyseTime and
      /// the history, is touched.
      /// </summary>
      public bool AnalyseData(List<string> _raw)
      {
         string _address;
         int _index;
         string _value;
         Byte _byte7 = 0, _byte8 = 0, _byte9 = 0, _byte10 = 0;
         UInt16 _stateA = 0;
         string _ts = "";
         int _ticks;
         bool _result = true;

         if (_raw.Count < 7)
         {
            return false;
         }

         try
         {
            AnalyseTime = DateTime.Now;
            ClearHistory();
            // Auswerten von den ZALLARIX-Dumpdaten
            // -----------------------------------
            for (int i = 0; i < _raw.Count; i++)
            {
               // A line without a colon throws here and ends the whole analysis with false through
               // the outer catch.
               _address = _raw[i].Split(':')[0];
               _value = _raw[i].Split(':')[1];
               _index = Int32.Parse(_address, System.Globalization.NumberStyles.HexNumber);

               // Histroydaten
               if (_index >= 0x14 && _index <= 0x3B)
               {
                  // An even address only remembers the timestamp text, and the next odd address
                  // combines it with its state. An odd entry that comes before any even one gets
                  // an empty timestamp, whose parse fails in the item constructor and is logged.
                  if (_index % 2 == 0)
                  {
                     _ts = _value;
                  }
                  else
                  {
                     try
                     {
                        // An all-F value adds nothing. Otherwise the first four hex digits are the
                        // state, digits 5-6 the RK error byte and digits 7-8 the TS error byte.
                        if (_value != "FFFFFFFF")
                        {
                           _stateA = UInt16.Parse(_value.Substring(0, 4), System.Globalization.NumberStyles.HexNumber);
                           _byte9 = Byte.Parse(_value.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                           _byte8 = Byte.Parse(_value.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                           myHistory.Add(new ZALLARIX_HistoryItem(_ts, _stateA, _byte8, _byte9));
                        }
                     }
                     catch (Exception ex)
                     {
                        CLog.logError("Analyse Data: (History) " + ex.ToString());
                        _result = false;
                     }
                  }
               }
               else // ZALLARIX-Status
               {
                  try
                  {
                     // Bytes are numbered from the right: for "11223344", _byte10 = 0x11, _byte9 =
                     // 0x22, _byte8 = 0x33, _byte7 = 0x44 and _stateA = 0x1122. A value shorter
                     // than eight digits fails here, but the line still reaches the switch.
                     _byte7 = Byte.Parse(_value.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                     _byte8 = Byte.Parse(_value.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                     _byte9 = Byte.Parse(_value.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                     _byte10 = Byte.Parse(_value.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                     _stateA = UInt16.Parse(_value.Substring(0, 4), System.Globalization.NumberStyles.HexNumber);
                  }
                  catch (Exception ex)
                  {
                     CLog.logError("Analyse Data: (ZALLARIX-State) " + ex.ToString());
                     _result = false;
                  }

                  // Cases match the address text, so only two-digit forms such as "03" select a
                  // field.
                  switch (_address)
                  {
                     case "01": // Seriennummer
                        SerialNumber = _value;
                        break;
                     case "02": // Betriebszeit in Sekunden
                        _ticks = Int32.Parse(_value, System.Globalization.NumberStyles.HexNumber);
                        // The count is in quarter seconds, and integer division drops the
                        // remainder: 0x191 = 401 gives 100 seconds.
                        Betriebszeit = TimeSpan.FromSeconds(_ticks / 4);
                        break;
                     case "03": // Rauchkammerwert, Anzahl Rauchalarme, Verschmutzungsgrad
                        // Example: _stateA 512 gives 512 / 1024 * 3.3 = 1.65.
                        Rauchkammerwert = _stateA / 1024.0 * 3.3;
                        Anzahl_Rauchalarm = _byte8;
                        Verschmutzungsgrad = _byte7;
                        break;
                     case "04": // Batteriespannung
                        // Example: _stateA 200 gives about 3.67.
                        Batteriespannung = _stateA * 5.7 * 0.00322265625;
                        // Each temperature byte counts half degrees offset by -20, so 0x50 = 80
                        // gives 20.0.
                        TempMF1 = _byte8 / 2.0 - 20;
                        TempMF2 = _byte7 / 2.0 - 20;
                        break;
                     case "05": // Anzahl Thermoalarme, Anzahl Testalarme, Anzahl Alarme Draht, Anzahl Alarme Funk
                        Anzahl_ThermoAlarm = _byte10;
                        Anzahl_Testalarm = _byte9;
                        Anzahl_Alarm_Draht = _byte8;
                        Anzahl_Alarm_Funk = _byte7;
                        break;
                     case "06":
                        Anzahl_Testalarm_Draht = _byte8;
                        Anzahl_Testalarm_Funk = _byte7;
                        break;
                     case "07": // Melder- Info
                        // Each flag is a separate bit of the lowest byte: 0x0D sets all three,
                        // 0x01 sets only GruppenAdresse.
                        GruppenAdresse = (_byte7 & 0x01) > 0;
                        Kompatibel = (_byte7 & 0x04) > 0;
                        Repeater = (_byte7 & 0x08) > 0;
                        break;
                     default:
                  	break;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            CLog.logError("Analyse Data: (Convert State) " + ex.ToString());
            return false;
         }
         return _result;
      }

      public void ClearHistory()
      {
         myHistory.Clear();
      }
   }
}
