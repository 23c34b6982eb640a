/*
 * Checks that tab 4 shows values read from the device. The test writes registers through the rig's
 * Modbus link, switches to the tab and compares seventeen label texts with the expected strings,
 * after trimming trailing NUL characters.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UI01.Tests
{
    public class InfoTests
    {
        [Fact]
        public void Info_ShowsTheDeviceInformation()
        {
            using (Rig rig = new Rig())
            {
                rig.WriteFloat(446, 1.5f);
                rig.WriteFloat(448, -0.5f);
                rig.Write(74, 0xBEEF);
                // High byte 3 and low byte 9 appear as the month and day of "2026-03-09". On the
                // next line, 0x0A03 is shown low byte first, as "3, A".
                rig.Write(637, (3 << 8) | 9);
                rig.Write(454, 0x0A03);
                rig.Tab(4);
                // the strings keep the device's trailing '\0'
                string[] labels = { "labelInfo_ModelName", "labelInfo_FwVer", "labelInfo_SerialNo", "labelInfo_FwChkSum",
                                    "labelInfo_Date", "labelInfo_FlowOffset", "labelInfo_TempOffset",
                                    "labelInfo_Lower_Flow", "labelInfo_Upper_Flow", "labelInfo_Lower_Temperature", "labelInfo_Upper_Temperature",
                                    "labelInfo_OUT1_Voltage", "labelInfo_OUT1_Current", "labelInfo_OUT2_Voltage", "labelInfo_OUT2_Current",
                                    "labelCompIDValue", "labelVersionHwAsm" };
                Assert.Equal(new[] { "FTM94", "1.0.2", "FTM9420260117", "BEEF", "2026-03-09", "1.5", "-0.5",
                                     "0.0", "20.0", "0.0", "100.0", "10.00", "20.00", "10.00", "20.00", "1", "3, A" },
                             labels.Select(l => rig.Get<Label>(l).Text.TrimEnd('\0')));
            }
        }
    }
}
