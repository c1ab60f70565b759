/*
 * Wraps one detector, known by serial number and group address, together with the ZALLARIX_Data
 * that holds its last decoded dump. It renders that data as text, as a row in a DataTable the
 * caller supplies, or as history rows. It also saves and restores the history under a history
 * element of the list's XML. The default name "[ga]: sn" counts as no name, so Description and
 * ToString show only a name that was changed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Xml;


namespace ZALLARIX
{
   public class ZALLARIX_Device
   {
      /// <summary>
      /// Internal, so code in the same assembly can reach it; the methods below read and fill it.
      /// </summary>
      internal ZALLARIX_Data myData;

      private string mySN;
      private string myGA;
      public string SerialNumber
      {
         get { return mySN; }
      }
      public string GroupAddress
      {
         get { return myGA; }
      }

      public string Description
      {
         get
         {
            return GetDescription();
         }
      }

      private string myName;
      public string Name
      {
         get { return myName; }
         set { myName = value; }
      }

      public bool Enabled = true;

      public ZALLARIX_Device(string _sn, string _ga)
      {
         myData = new ZALLARIX_Data();
         mySN = _sn;
         myGA = _ga;
         // This default name is the marker that GetDescription and ToString compare against.
         myName = "[" + myGA + "]: " + mySN;
      }

      public override string ToString()
      {
         string _name = "[" + myGA + "]: " + mySN;
         // Example: ga "01", sn "1234" and Name "Kitchen" give "[01]: 1234 | Kitchen"; with the
         // default name the result is only "[01]: 1234".
         if (Name != "" && Name != _name)
         {
            _name += " | " + Name;
         }
         return _name;
      }

      private string GetDescription()
      {
         string _name = "[" + myGA + "]: " + mySN;
         // An unchanged name yields an empty string.
         if (Name != _name)
         {
            return Name;
         }
         return "";
      }

      public string DataToText()
      {
         string _temp = "";
         _temp += "Zeitstempel        = " + myData.AnalyseTime.ToString("dd.MM.yyyy - HH:mm:ss") + "\n";
         _temp += "Seriennummer       = " + myData.SerialNumber + "\n";
         _temp += "Temp. min          = " + myData.TempMin + " °C\n";
         _temp += "Temp. max          = " + myData.TempMax + " °C\n";
         _temp += "Betriebszeit       = " + myData.Betriebszeit.ToString() + "\n";
         _temp += "Rauchkammerwert    = " + myData.Rauchkammerwert + "\n";
         _temp += "Verschmutzungsgrad = " + myData.Verschmutzungsgrad + " %\n";
         _temp += "Anzahl Rauchalarm  = " + myData.Anzahl_Rauchalarm + "\n";
         _temp += "Batteriespannung   = " + myData.Batteriespannung + " V\n";
         _temp += "Temp. Messfühler 1 = " + myData.TempMF1 + " °C\n";
         _temp += "Temp. Messfühler 2 = " + myData.TempMF2 + " °C\n";
         _temp += "Anzahl Thermoalarm = " + myData.Anzahl_ThermoAlarm + "\n";
         _temp += "Anzahl Testarlarm  = " + myData.Anzahl_Testalarm + "\n";
         _temp += "Anzahl Alarm Draht = " + myData.Anzahl_Alarm_Draht + "\n";
         _temp += "Anzahl Alarm Funk  = " + myData.Anzahl_Alarm_Funk + "\n";
         _temp += "Anzahl Testalarm D = " + myData.Anzahl_Testalarm_Draht + "\n";
         _temp += "Anzahl Testalarm F = " + myData.Anzahl_Testalarm_Funk + "\n";
         return _temp;
      }

      /// <summary>
      /// Needs the eight named columns. A missing column or a type mismatch throws before Rows.Add,
      /// so the table stays unchanged, the error is logged and false is returned.
      /// </summary>
      public bool DataToDB(DataTable _table)
      {
         try
         {
            DataRow _row = _table.NewRow();

            _row["CREATEDATE"] = myData.AnalyseTime;
            _row["GRUPPENADRESSE"] = GroupAddress;
            _row["MELDER"] = SerialNumber;
            _row["SERIENNUMMER"] = myData.SerialNumber;
            _row["RWMNAME"] = Description;
            _row["VERSCHMUTZUNGSGRAD"] = myData.Verschmutzungsgrad.ToString() + " %";
            _row["BATTERIESPANNUNG"] = myData.Batteriespannung.ToString("0.0 V");
            // The two sensor temperatures are averaged: 20.0 and 22.0 give "21.0 °C".
            _row["TEMPERATUR"] = ((myData.TempMF1 + myData.TempMF2) / 2.0).ToString("0.0 °C");

            _table.Rows.Add(_row);
         }
         catch (Exception ex)
         {
            CLog.logError("ZALLARIX-Device.DataToDB: " + ex.ToString());
            return false;
         }
         return true;
      }

      /// <summary>
      /// Adds a placeholder row that has the message in the SERIENNUMMER column and no
      /// measurements. Unlike DataToDB it does not catch, so errors reach the caller.
      /// </summary>
      public void DummyToDB(DataTable _table, string _msg)
      {
         DataRow _row = _table.NewRow();

         _row["CREATEDATE"] = DateTime.Now;
         _row["GRUPPENADRESSE"] = GroupAddress;
         _row["MELDER"] = SerialNumber;
         _row["RWMNAME"] = Description;
         _row["SERIENNUMMER"] = _msg;
         _table.Rows.Add(_row);
      }

      public void HistoryToDB(DataTable _table)
      {
         // The table is emptied first, so it shows only this device's history; a row that fails is
         // logged by the item and skipped.
         _table.Clear();
         foreach(ZALLARIX_HistoryItem _item in myData.HistoryData)
         {
            _item.DataToDB(_table);
         }
      }

      public void WriteToXml(XmlWriter _xml)
      {
         // Any exception during writing is swallowed here and not reported to the caller.
         try
         {
            _xml.WriteStartElement("history");
            // The time is written in the current culture's format, which the loader reads back
            // with DateTime.TryParse.
            _xml.WriteAttributeString("created", myData.AnalyseTime.ToString());
            foreach (ZALLARIX_HistoryItem _item in myData.HistoryData)
            {
               _xml.WriteStartElement("item");
               _xml.WriteAttributeString("timestamp", _item.TimestampString);
               _xml.WriteAttributeString("state", _item.State.ToString());
               _xml.WriteAttributeString("error_rk", _item.Error_RK.ToString());
               _xml.WriteAttributeString("error_ts", _item.Error_TS.ToString());
               _xml.WriteEndElement();
            }
            _xml.WriteEndElement();
         }
         catch (Exception) {}
      }

      /// <summary>
      /// Expects the reader on the device element and reads up to that element's end tag, so the
      /// caller's loop resumes after the device. Existing history is cleared only when the element
      /// has content.
      /// </summary>
      public void LoadFromXml(XmlReader _xml)
      {
         if (!_xml.IsEmptyElement)
         {
            myData.HistoryData.Clear();
            string _element = _xml.Name;
            while (_xml.Read())
            {
               if (_xml.NodeType == XmlNodeType.EndElement && _xml.Name == _element)
               {
                  break;
               }
               if (_xml.NodeType == XmlNodeType.Element)
               {
                  switch (_xml.Name)
                  {
                     case "history":
                        // A failed parse falls back to now; TryParse itself would leave DateTime.MinValue.
                        DateTime _dt;
                        if (!DateTime.TryParse(_xml.GetAttribute("created"), out _dt))
                            _dt = DateTime.Now;
                        myData.AnalyseTime = _dt;
                        break;
                     case "item":
	                     UInt16 _state;
                        Byte _rk, _ts;
                        // A missing or invalid number falls back to 0, but a missing or non-hex
                        // timestamp throws from the item constructor out of this method.
                        UInt16.TryParse(_xml.GetAttribute("state"), out _state);
                        Byte.TryParse(_xml.GetAttribute("error_rk"), out _rk);
                        Byte.TryParse(_xml.GetAttribute("error_ts"), out _ts);
                        ZALLARIX_HistoryItem _item = new ZALLARIX_HistoryItem(_xml.GetAttribute("timestamp"), _state, _rk, _ts);
                        myData.HistoryData.Add(_item);
                        break;
                     default:
                  	break;
                  }
               }
            }
         }
      }
   }
}
