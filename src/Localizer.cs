/*
 * Loads keyed text entries from an XML file into an in-memory list and looks up strings by key.
 * Load clears the list, then reads each "text" element under the root element, letting
 * LocalizeEntry read its own data for the given language code. Translate stores the key in a field
 * so the Compare predicate given to List.Find can see it, then returns the first match's value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace ZALLARIX
{
    public class Localizer
    {
        private bool Compare(LocalizeEntry _entry)
        {
            return (_entry.id == myKey);
        }


        public void Load(string _file, string _code)
        {
            // Clearing first means that, after a read error, the list holds only the entries read
            // before it.
            myBook.Clear();
            XmlReader xml = null;
            try
            {
                xml = XmlReader.Create(_file);
                xml.MoveToContent();
                if (!xml.IsEmptyElement)
                {
                    string thisName = xml.Name;
                    while (xml.Read())
                    {
                        // Stops at the root's closing tag. Other element names are ignored, but
                        // Read still visits their children.
                        if (xml.NodeType == XmlNodeType.EndElement && xml.Name == thisName)
                            break;
                        else
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                switch (xml.Name)
                                {
                                    case "text":
                                        LocalizeEntry newEntry = new LocalizeEntry(xml.GetAttribute("key"),xml.GetAttribute("default"));
                                        newEntry.loadXMLData(xml, _code);
                                        myBook.Add(newEntry);
                                
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error on read language.xml", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (xml != null)
                    xml.Close();
            }
        }

        public string Translate(string _key)
        {
            // Compare reads this field, so it must be set before Find runs.
            myKey = _key;
            LocalizeEntry entry = myBook.Find(Compare);
            if (entry != null)
                return entry.value;
            // Unknown keys fall back to the key itself: Translate("Save") returns "Save" when no
            // entry has that id.
            return _key;
        }
        private List<LocalizeEntry> myBook = new List<LocalizeEntry>();
        private string myKey = "";
    }

}
