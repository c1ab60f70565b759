/*
 * Keeps the devices in insertion order, turns away repeated serial numbers, and saves or restores
 * them as a zallarix_list XML element. Loading builds each device from its attributes and lets the
 * device read its own nested history. Each device is then added through Append, so the handler is
 * called as for any other addition.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace ZALLARIX
{
   /// <summary>
   /// Device list keyed by serial number; onFindZALLARIX is told of each addition and of a clear.
   /// </summary>
   public class ZALLARIX_List
   {
      private List<ZALLARIX_Device> myZALLARIX_List;
      /// <summary>
      /// Exposes the internal list itself, so adding through it skips the duplicate check and the
      /// notification.
      /// </summary>
      public List<ZALLARIX_Device> Items
      {
         get { return myZALLARIX_List; }
      }

      public ZALLARIX_List()
      {
         myZALLARIX_List = new List<ZALLARIX_Device>();
      }


      /// <summary>
      /// A duplicate serial number is ignored silently, without notifying onFindZALLARIX.
      /// </summary>
      public void Append(ZALLARIX_Device _zallarix)
      {
         foreach (ZALLARIX_Device _device in myZALLARIX_List)
         {
            if (_device.SerialNumber == _zallarix.SerialNumber)
            {
               return;
            }
         }
         myZALLARIX_List.Add(_zallarix);
         if (onFindZALLARIX != null)
         {
            onFindZALLARIX(_zallarix);
         }
      }

      public void Clear()
      {
         // The handler gets null before the list is emptied, so Items still holds the old devices
         // during the call.
         if (onFindZALLARIX != null)
         {
            onFindZALLARIX(null);
         }
         myZALLARIX_List.Clear();
      }


      /// <summary>
      /// A public field; while it is null, additions and clears are not reported.
      /// </summary>
      public DlgZALLARIXChange onFindZALLARIX;


      /// <summary>
      /// A failure mid-write is passed on, so the caller learns that the save failed.
      /// </summary>
      public void WriteToXml(XmlWriter _xml)
      {
         _xml.WriteStartElement("zallarix_list");
         foreach (ZALLARIX_Device _zallarix in myZALLARIX_List)
         {
            _xml.WriteStartElement("zallarix_device");
            _xml.WriteAttributeString("sn", _zallarix.SerialNumber);
            _xml.WriteAttributeString("ga", _zallarix.GroupAddress);
            _xml.WriteAttributeString("name", _zallarix.Name);
            // bool.ToString writes "True" or "False", which Boolean.TryParse reads back on load.
            _xml.WriteAttributeString("enabled", _zallarix.Enabled.ToString());
            // The device's history element is nested inside its zallarix_device element.
            _zallarix.WriteToXml(_xml);
            _xml.WriteEndElement();
         }
         _xml.WriteEndElement();
      }

      public void LoadFromXml(XmlReader _xml)
      {
         // The list is cleared first, so an empty zallarix_list element leaves it empty.
         Clear();
         if (!_xml.IsEmptyElement)
         {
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
                     case "zallarix_device":
                        // --> ZALLARIX Device
                        ZALLARIX_Device _zallarix = new ZALLARIX_Device(_xml.GetAttribute("sn"), _xml.GetAttribute("ga"));
                        string _name = _xml.GetAttribute("name");
                        // An empty or missing name keeps the default "[ga]: sn" name set by the
                        // constructor.
                        if (_name != null && _name != "")
                        {
                           _zallarix.Name = _name;
                        }
                        bool _enabled;
                        // A missing or unreadable enabled attribute leaves the device disabled.
                        Boolean.TryParse(_xml.GetAttribute("enabled"), out _enabled);
                        _zallarix.Enabled = _enabled;
                        // This reads up to the device's end tag, so its nested elements never
                        // reach this switch.
                        _zallarix.LoadFromXml(_xml);
                        // A device with a repeated serial number is read in full but then dropped
                        // by Append.
                        Append(_zallarix);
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
