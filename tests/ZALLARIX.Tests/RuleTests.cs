using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Xunit;

namespace ZALLARIX.Tests
{
    // the rules the jobs rest on: decoding the dump, the history flags, the grid row, the detector list
    public class RuleTests
    {
        public static List<string> Dump = new List<string> { "01:00A1B2C3", "02:00000190", "03:0200020C", "04:02585A5C",
            "05:01020304", "06:00000506", "07:00000005", "14:0000001B", "15:20058002", "16:FFFFFFFF", "17:FFFFFFFF" };

        [Fact]
        public void AnalyseDataDecodesStatusAndHistory()
        {
            ZALLARIX_Data data = new ZALLARIX_Data();
            Assert.True(data.AnalyseData(Dump));
            Assert.Equal("00A1B2C3", data.SerialNumber);
            Assert.Equal(TimeSpan.FromSeconds(100), data.Betriebszeit);
            Assert.Equal(1.65, data.Rauchkammerwert, 6);
            Assert.Equal(2, data.Anzahl_Rauchalarm);
            Assert.Equal(12u, data.Verschmutzungsgrad);
            Assert.Equal(11.02, data.Batteriespannung, 2);
            Assert.Equal(25.0, data.TempMF1);
            Assert.Equal(26.0, data.TempMF2);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, new[] { data.Anzahl_ThermoAlarm, data.Anzahl_Testalarm, data.Anzahl_Alarm_Draht,
                data.Anzahl_Alarm_Funk, data.Anzahl_Testalarm_Draht, data.Anzahl_Testalarm_Funk });
            Assert.True(data.GruppenAdresse);
            Assert.True(data.Kompatibel);
            Assert.False(data.Repeater);
            // the unused pair FFFFFFFF is skipped
            ZALLARIX_HistoryItem item = Assert.Single(data.HistoryData);
            Assert.Equal(TimeSpan.FromSeconds(6), item.Timestamp);
            Assert.Equal(0x2005, item.State);
            Assert.Equal(0x80, item.Error_RK);
            Assert.Equal(0x02, item.Error_TS);
        }

        [Fact]
        public void AnalyseDataRejectsShortOrMalformedDumps()
        {
            ZALLARIX_Data data = new ZALLARIX_Data();
            Assert.False(data.AnalyseData(Dump.GetRange(0, 6)));
            List<string> broken = new List<string>(Dump);
            broken[3] = "0402585A5C";
            Assert.False(data.AnalyseData(broken));
        }

        [Fact]
        public void HistoryItemFlagsFollowTheirBits()
        {
            Func<ZALLARIX_HistoryItem, bool>[] state = { i => i.Batt_low, i => i.No_ZALLARIX, i => i.Alarm_Rauch, i => i.Alarm_Draht,
                i => i.Alarm_Funk, i => i.TAlarm_Knopf, i => i.TAlarm_Draht, i => i.TAlarm_Funk, i => i.RKA_def, i => i.TA_def,
                i => i.RKA_off, i => i.Taste_ZALLARIX, i => i.Alarm_Temp, i => i.NA_230 };
            for (int bit = 0; bit < state.Length; bit++)
            {
                ZALLARIX_HistoryItem item = new ZALLARIX_HistoryItem("0", (UInt16)(1 << bit), 0, 0);
                for (int other = 0; other < state.Length; other++)
                    Assert.Equal(bit == other, state[other](item));
            }
            Func<ZALLARIX_HistoryItem, bool>[] rk = { i => i.C_load, i => i.Pulse_count, i => i.I_IRD, i => i.OP_diff };
            Func<ZALLARIX_HistoryItem, bool>[] ts = { i => i.TS1_2min, i => i.TS1_2max, i => i.TS2_2min, i => i.TS2_2max };
            for (int bit = 0; bit < 4; bit++)
            {
                ZALLARIX_HistoryItem item = new ZALLARIX_HistoryItem("0", 0, (byte)(2 << bit), (byte)(2 << bit));
                Assert.True(rk[bit](item) && ts[bit](item));
                Assert.False(item.ZALLARIX_Dirt);
            }
            Assert.True(new ZALLARIX_HistoryItem("0", 0, 0x80, 0).ZALLARIX_Dirt);
        }

        [Fact]
        public void DeviceRowsCarryFormattedValues()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                ZALLARIX_Device device = new ZALLARIX_Device("00A1B2C3", "1A2B3C");
                device.myData.AnalyseData(Dump);
                DataTable table = new dsZALLARIX.tabZALLARIXDataTable();
                Assert.True(device.DataToDB(table));
                Assert.Equal(new object[] { device.myData.AnalyseTime, "1A2B3C", "00A1B2C3", "", "00A1B2C3", "12 %", "11.0 V", "25.5 °C" },
                    table.Rows[0].ItemArray);
                // a name of its own is shown, the failed row holds the message
                device.Name = "Flur";
                device.DummyToDB(table, "data fail");
                Assert.Equal("Flur", table.Rows[1]["RWMNAME"]);
                Assert.Equal("data fail", table.Rows[1]["SERIENNUMMER"]);
                Assert.Equal(DBNull.Value, table.Rows[1]["TEMPERATUR"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ListIgnoresADuplicateSerialNumber()
        {
            ZALLARIX_List list = new ZALLARIX_List();
            int found = 0;
            list.onFindZALLARIX = d => found++;
            list.Append(new ZALLARIX_Device("00A1B2C3", "1A2B3C"));
            list.Append(new ZALLARIX_Device("00A1B2C3", "4D5E6F"));
            Assert.Single(list.Items);
            Assert.Equal("1A2B3C", list.Items[0].GroupAddress);
            Assert.Equal(1, found);
        }

        public static ZALLARIX_List ReadList(string xml, ZALLARIX_List list)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            list.LoadFromXml(reader);
            return list;
        }

        [Fact]
        public void ListKeepsNamesChecksAndHistoryInXml()
        {
            ZALLARIX_List list = new ZALLARIX_List();
            ZALLARIX_Device named = new ZALLARIX_Device("00A1B2C3", "1A2B3C");
            named.Name = "Küche";
            named.Enabled = false;
            named.myData.AnalyseData(Dump);
            list.Append(named);
            list.Append(new ZALLARIX_Device("00A1B2C4", "1A2B3C"));
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
                list.WriteToXml(writer);

            ZALLARIX_List read = ReadList(text.ToString(), new ZALLARIX_List());
            Assert.Equal(2, read.Items.Count);
            Assert.Equal("Küche", read.Items[0].Name);
            Assert.False(read.Items[0].Enabled);
            ZALLARIX_HistoryItem item = Assert.Single(read.Items[0].myData.HistoryData);
            Assert.Equal(0x2005, item.State);
            Assert.Equal(TimeSpan.FromSeconds(6), item.Timestamp);
            Assert.Equal("[1A2B3C]: 00A1B2C4", read.Items[1].Name);
            Assert.True(read.Items[1].Enabled);
            Assert.Empty(read.Items[1].myData.HistoryData);
        }

        [Fact]
        public void AnEmptyListElementKeepsTheDevices()
        {
            ZALLARIX_List list = new ZALLARIX_List();
            list.Append(new ZALLARIX_Device("00A1B2C3", "1A2B3C"));
            ReadList("<zallarix_list />", list);
            Assert.Single(list.Items);
        }
    }
}
