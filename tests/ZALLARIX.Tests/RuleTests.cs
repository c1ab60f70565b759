/*
 * Checks how ZALLARIX_Data.AnalyseData decodes a sample dump, that it rejects short or malformed
 * dumps, and that ZALLARIX_List keeps only the first device with a given serial number. The
 * malformed case changes a copy of Dump, so the shared list stays as the decoding test expects.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace ZALLARIX.Tests
{
    // the rules the jobs rest on: decoding the dump, the detector list
    public class RuleTests
    {
        /// <summary>
        /// Each entry is a two-digit index, a colon and eight hex digits. Entries 01 to 07 carry
        /// the status values and 14 to 17 the history pairs.
        /// </summary>
        public static List<string> Dump = new List<string> { "01:00A1B2C3", "02:00000190", "03:0200020C", "04:02585A5C",
            "05:01020304", "06:00000506", "07:00000005", "14:0000001B", "15:20058002", "16:FFFFFFFF", "17:FFFFFFFF" };

        [Fact]
        public void AnalyseDataDecodesStatusAndHistory()
        {
            ZALLARIX_Data data = new ZALLARIX_Data();
            Assert.True(data.AnalyseData(Dump));
            Assert.Equal("00A1B2C3", data.SerialNumber);
            // Entry 02 holds 0x190 = 400, which must come out as 100 seconds.
            Assert.Equal(TimeSpan.FromSeconds(100), data.Betriebszeit);
            Assert.Equal(1.65, data.Rauchkammerwert, 6);
            Assert.Equal(2, data.Anzahl_Rauchalarm);
            Assert.Equal(12u, data.Verschmutzungsgrad);
            Assert.Equal(11.02, data.Batteriespannung, 2);
            Assert.Equal(25.0, data.TempMF1);
            Assert.Equal(26.0, data.TempMF2);
            // The six counters are expected in the byte order of entries 05 and 06: 01 02 03 04,
            // then 05 06.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, new[] { data.Anzahl_ThermoAlarm, data.Anzahl_Testalarm, data.Anzahl_Alarm_Draht,
                data.Anzahl_Alarm_Funk, data.Anzahl_Testalarm_Draht, data.Anzahl_Testalarm_Funk });
            Assert.True(data.GruppenAdresse);
            Assert.True(data.Kompatibel);
            Assert.False(data.Repeater);
            // the unused pair FFFFFFFF is skipped
            ZALLARIX_HistoryItem item = Assert.Single(data.HistoryData);
            Assert.Equal(TimeSpan.FromSeconds(6), item.Timestamp);
            // Entry 15, 20058002, splits into state 0x2005 and the bytes 0x80 and 0x02.
            Assert.Equal(0x2005, item.State);
            Assert.Equal(0x80, item.Error_RK);
            Assert.Equal(0x02, item.Error_TS);
        }

        [Fact]
        public void AnalyseDataRejectsShortOrMalformedDumps()
        {
            ZALLARIX_Data data = new ZALLARIX_Data();
            // Only the first six entries is too few, so the result is false.
            Assert.False(data.AnalyseData(Dump.GetRange(0, 6)));
            List<string> broken = new List<string>(Dump);
            // The same digits without the colon after the index.
            broken[3] = "0402585A5C";
            Assert.False(data.AnalyseData(broken));
        }

        [Fact]
        public void ListIgnoresADuplicateSerialNumber()
        {
            ZALLARIX_List list = new ZALLARIX_List();
            int found = 0;
            list.onFindZALLARIX = d => found++;
            list.Append(new ZALLARIX_Device("00A1B2C3", "1A2B3C"));
            // The serial repeats with another group address, so onFindZALLARIX must fire once and
            // the first group address must remain.
            list.Append(new ZALLARIX_Device("00A1B2C3", "4D5E6F"));
            Assert.Single(list.Items);
            Assert.Equal("1A2B3C", list.Items[0].GroupAddress);
            Assert.Equal(1, found);
        }
    }
}
