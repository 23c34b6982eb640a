/*
 * Holds the program-wide serial-link settings, the target station and the device profile as static
 * fields, and builds the device operations on top of the modbus class. Those operations read and
 * write the twelve-register output blocks, the station settings block, status flags and factory
 * commands. A factory command writes its float parameter to 129-130 and then its code to 128; the
 * checked variant then reads 128 once and succeeds only if it reads 0. DAC calibration codes sit
 * in an in-memory [channel, type, point] table that LoadDACPoints fills from the INI file named by
 * FileNameIni and SaveDACPoints writes back, so FileNameIni must be set before either is called.
 * The calibration dialogs report their outcome by setting ctrlStatus rather than by returning a
 * value.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Modbus_Poll;

namespace Ctrl_Profile
{
    // output configuration, twelve registers from the output's base (82 OUT1, 106 OUT2)
    public struct output
    {
        /// <summary>
        /// Field order is register order: fts_read_output_config and fts_write_output_config map
        /// r[0]..r[11] to these fields in this sequence, so adding or moving a field means changing
        /// both methods.
        /// </summary>
        public short voltageOrCurrent;
        public short lowerOutRange;
        public short upperOutRange;
        public short lowerMeasureRange;
        public short upperMeasureRange;
        public short responseRate;
        public short phyQuantity;
        public short alarmMode;
        public short lowerPoint;
        public short upperPoint;
        public short lowerLevel;
        public short upperLevel;
    }

    // display units of OUT1, OUT2 (registers 154, 156)
    public struct quantity
    {
        /// <summary>
        /// fts_read_display_unit reads each of these from its own address with a single-register
        /// read, not as one block.
        /// </summary>
        public short Ch1_unit;
        public short Ch2_unit;
    }

    // profile of the connected FTM94/95 and its device-level operations
    public static class ctrl
    {
        /// <summary>
        /// Set by the calibration methods, including on a cancelled or unparsable dialog; nothing
        /// here clears it, so it holds the last message until the next calibration call.
        /// </summary>
        public static string ctrlStatus = "";
        /// <summary>
        /// Station address used by every device call in this class; FormInterface sets it from a
        /// spinner limited to 1..247.
        /// </summary>
        public static byte unitTargetStationID = 1;
        public static byte serialStationID;

        // serial port settings
        public static bool portOpen;
        public static string portName;
        public static int portRate = 9600;
        /// <summary>
        /// portDataType has to be one of FormInterface's frame names, or that dialog falls back to
        /// its first entry; portParity and portStopBits must agree with it, because the dialog
        /// always sets all three together.
        /// </summary>
        public static string portDataType = "None-8Bit-1Stop";
        public static Parity portParity = Parity.None;
        public static StopBits portStopBits = StopBits.One;
        /// <summary>
        /// Passed unchanged to modbus.Open by FormInterface, together with portMaxTrial.
        /// </summary>
        public static int portReadTimeout = 300;
        public static int portWriteTimeout = 300;
        public static int portMaxTrial = 2;
        public static bool port485;

        public static Form objectFormMain;
        /// <summary>
        /// FormInterface casts this to ToolStripMenuItem when OK is pressed, so it must hold one by
        /// then or the cast throws.
        /// </summary>
        public static object objectTemp;

        // FTM94/95 profile
        public static bool unitEnableOutput1 = true;
        public static bool unitEnableOutput2 = true;
        public static bool unitEnableCMM = true;
        public static bool unitDecimalSpanEnable = true;
        public static bool unitFlashWriteProtectionSupport = true;
        public static bool factoryCalibDacOut2Enabled = true;
        public static bool factoryCalibPulseEnabled = true;
        public static bool factoryQuantityExMode = false;
        public static bool factoryModeEnabled = false;

        // DAC calibration
        public static int factoryCalibDacPointCount;
        /// <summary>
        /// Static initializers run in text order, so this is already 5 when dacPoints is sized;
        /// changing it later does not resize that table.
        /// </summary>
        public static int factoryCalibDacPointMax = 5;
        public static int factoryCalibCurr2Volt;
        public static bool factoryCalibDacEnabled;
        public static bool factoryCalibPulseOutput;

        // firmware quantity index 0..4
        public static string[] physical_quantitys = { "Flow", "Temperature", "None", "Board Temperature", "CTA Voltage" };
        /// <summary>
        /// quantity_lower and quantity_upper run parallel to physical_quantitys: entry i gives the
        /// range of quantity i, e.g. index 1 spans -40 to 200, and index 2 spans 0 to 0.
        /// </summary>
        public static short[] quantity_lower = { 0, -40, 0, -40, 0 };
        public static short[] quantity_upper = { 200, 200, 0, 125, 10 };

        // texts of the calibration input dialog
        public static string calInputTitle;
        public static string[] calInputQuantity = new string[2];
        public static string[] calInputQuantityUnit = new string[2];

        public static string FileNameIni;
        // DAC code of [channel 1..2, type 0 volt / 1 current, point]
        private static ushort[,,] dacPoints = new ushort[2, 2, factoryCalibDacPointMax];

        /// <summary>
        /// Identity mapping: list selection index and firmware index are the same number, and
        /// quantity_sel_to_mb_idx only casts back to short.
        /// </summary>
        public static int quantity_mb_idx_to_sel(short idx)
        {
            return idx;
        }

        public static short quantity_sel_to_mb_idx(int sel)
        {
            return (short)sel;
        }

        /// <summary>
        /// Example: channel 2, type 1, point 3 gives "CH2I3"; any type other than 0 gives "I".
        /// </summary>
        private static string DacKey(int channel, int type, int point)
        {
            return "CH" + channel + (type == 0 ? "V" : "I") + point;
        }

        public static void LoadDACPoints()
        {
            // The file is opened on each call; the table stays unchanged until this method runs.
            Ini.IniFile iniFile = new Ini.IniFile(FileNameIni);
            // If C2V is missing or not an integer, TryParse leaves factoryCalibCurr2Volt at 0.
            int.TryParse(iniFile.IniReadValue("DAC", "C2V"), out factoryCalibCurr2Volt);
            for (int channel = 1; channel <= 2; channel++)
            {
                for (ushort type = 0; type <= 1; type++)
                {
                    for (int point = 0; point < factoryCalibDacPointMax; point++)
                    {
                        ushort dac;
                        // A missing key or text that is not a ushort (e.g. over 65535) falls back
                        // to evenly spaced defaults.
                        if (!ushort.TryParse(iniFile.IniReadValue("DAC", DacKey(channel, type, point)), out dac))
                        {
                            // The multiplication happens before the integer division, so with 5
                            // points the codes are 0, 1023, 2047, 3071 and 4095 (4095*1/4 = 1023).
                            dac = (ushort)(4095 * point / (factoryCalibDacPointMax - 1));
                        }
                        dacPoints[channel - 1, type, point] = dac;
                    }
                }
            }
        }

        public static void SaveDACPoints()
        {
            // Writes only the point keys (2 channels × 2 types × 5 points = 20); C2V is read by
            // LoadDACPoints but never written here.
            Ini.IniFile iniFile = new Ini.IniFile(FileNameIni);
            for (int channel = 1; channel <= 2; channel++)
            {
                for (ushort type = 0; type <= 1; type++)
                {
                    for (int point = 0; point < factoryCalibDacPointMax; point++)
                    {
                        iniFile.IniWriteValue("DAC", DacKey(channel, type, point), dacPoints[channel - 1, type, point].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// This method and ths_dac_calib_put_dac touch only the in-memory table; the device is
        /// written by ths_dac_calib_set_dac and set_point, and the file only by SaveDACPoints.
        /// </summary>
        public static ushort ths_dac_calib_get_dac(ushort channel, ushort type, int point)
        {
            return dacPoints[channel - 1, type, point];
        }

        public static void ths_dac_calib_put_dac(ushort channel, ushort type, int point, ushort dac)
        {
            dacPoints[channel - 1, type, point] = dac;
        }

        // command block: 128 command, 129-130 parameter; 128 reads 0 when done
        public static bool fts_factory_command_noResponse(int command, float parameter)
        {
            // The parameter goes first, so the command register is written last with its argument
            // already in place; if the float write fails, && skips the command write.
            return modbus.WriteSingleFloat(unitTargetStationID, 129, parameter) &&
                   modbus.WriteSingleUInt16(unitTargetStationID, 128, (ushort)command);
        }

        public static bool fts_factory_command(int command, float parameter)
        {
            ushort result = 0xFFFF;
            // Reads 128 once, straight after the write, with no wait or retry; a command the
            // device has not yet finished reads nonzero and counts as a failure.
            return fts_factory_command_noResponse(command, parameter) &&
                   modbus.ReadSingleUInt16(unitTargetStationID, 128, ref result) && result == 0;
        }

        public static bool fts_factory_unlock()
        {
            return fts_factory_command(0x0301, 0x5AA5);
        }

        public static bool fts_factory_dac(int mode)
        {
            // The int mode is converted implicitly to the float parameter.
            return fts_factory_command(0x0100, mode);
        }

        public static bool ths_dac_calib_set_dac(ushort channel, ushort type, ushort dac)
        {
            // Channel and type go to 180-181 and the code to 183; register 182 is not written
            // here, and the command then carries the code again as its parameter.
            return modbus.WriteUInt16(unitTargetStationID, 180, 2, new ushort[] { channel, type }) &&
                   modbus.WriteSingleUInt16(unitTargetStationID, 183, dac) &&
                   fts_factory_command(0x0121, dac);
        }

        public static bool ths_dac_calib_set_point(ushort channel, ushort type, int point, ushort dac, float value)
        {
            // Channel, type, point and code fill 180-183 in one block, the float value goes to
            // 184-185, and the command carries the point number as its parameter.
            return modbus.WriteUInt16(unitTargetStationID, 180, 4, new ushort[] { channel, type, (ushort)point, dac }) &&
                   modbus.WriteSingleFloat(unitTargetStationID, 184, value) &&
                   fts_factory_command(0x0122, point);
        }

        public static bool ths_dac_calib_reset_points(int count)
        {
            return fts_factory_command(0x0120, count);
        }

        public static bool fts_read_output_config(ushort address, ref output cfg)
        {
            // If the read fails, cfg is left exactly as passed in.
            short[] r = new short[12];
            if (!modbus.ReadInt16(unitTargetStationID, address, 12, ref r))
            {
                return false;
            }
            cfg.voltageOrCurrent = r[0];
            cfg.lowerOutRange = r[1];
            cfg.upperOutRange = r[2];
            cfg.lowerMeasureRange = r[3];
            cfg.upperMeasureRange = r[4];
            cfg.responseRate = r[5];
            cfg.phyQuantity = r[6];
            cfg.alarmMode = r[7];
            cfg.lowerPoint = r[8];
            cfg.upperPoint = r[9];
            cfg.lowerLevel = r[10];
            cfg.upperLevel = r[11];
            return true;
        }

        public static bool fts_write_output_config(ushort address, output cfg)
        {
            short[] r = { cfg.voltageOrCurrent, cfg.lowerOutRange, cfg.upperOutRange, cfg.lowerMeasureRange,
                          cfg.upperMeasureRange, cfg.responseRate, cfg.phyQuantity, cfg.alarmMode,
                          cfg.lowerPoint, cfg.upperPoint, cfg.lowerLevel, cfg.upperLevel };
            // The short-to-ushort cast keeps the bits, so a lower range of -40 goes out as 65496.
            return modbus.WriteUInt16(unitTargetStationID, address, 12, Array.ConvertAll(r, v => (ushort)v));
        }

        public static bool fts_read_display_unit(ushort ch1Address, ushort ch2Address, ref quantity q)
        {
            // && short-circuits: if the first read fails Ch2_unit is untouched, and if the second
            // fails Ch1_unit has already changed.
            return modbus.ReadSingleInt16(unitTargetStationID, ch1Address, ref q.Ch1_unit) &&
                   modbus.ReadSingleInt16(unitTargetStationID, ch2Address, ref q.Ch2_unit);
        }

        // 76 station id, 77 baud index, 78 frame index, 79-80 atmospheric pressure, 81 cal time
        public static bool fts_read_setting(ref ushort id, ref ushort baud, ref ushort frame, ref float atmPres, ref short calTime)
        {
            // The block read covers 76-81; r[3] and r[4] are the two halves of the pressure float
            // and are ignored here, because ReadSingleFloat reads that value from 79.
            ushort[] r = new ushort[6];
            if (!modbus.ReadUInt16(unitTargetStationID, 76, 6, ref r) ||
                !modbus.ReadSingleFloat(unitTargetStationID, 79, ref atmPres))
            {
                return false;
            }
            id = r[0];
            baud = r[1];
            frame = r[2];
            // The cast reverses the write-side reinterpretation: 65496 becomes -40.
            calTime = (short)r[5];
            return true;
        }

        public static bool fts_write_setting(ushort id, ushort baud, ushort frame, float atmPres, short calTime)
        {
            // Station id, baud and frame are written last; unitTargetStationID is not changed
            // here, so later calls keep addressing the old station until it is changed elsewhere.
            return modbus.WriteSingleFloat(unitTargetStationID, 79, atmPres) &&
                   modbus.WriteSingleInt16(unitTargetStationID, 81, calTime) &&
                   modbus.WriteUInt16(unitTargetStationID, 76, 3, new ushort[] { id, baud, frame });
        }

        /// <summary>
        /// Returns -1 if the read fails, 1 if any bit of mask is set in register 160, otherwise 0;
        /// e.g. flags 0x0003 with mask 0x0002 gives 1.
        /// </summary>
        private static int fts_read_flag(ushort mask)
        {
            ushort flags = 0;
            if (!modbus.ReadSingleUInt16(unitTargetStationID, 160, ref flags))
            {
                return -1;
            }
            return (flags & mask) != 0 ? 1 : 0;
        }

        // DIP switch sets the outputs
        public static int fts_read_dipswitch_status()
        {
            return fts_read_flag(0x0001);
        }

        // DIP switch 1: voltage (1) or current (0)
        public static int fts_read_dipswitch1_status()
        {
            return fts_read_flag(0x0002);
        }

        // no decimal span in this firmware: clear the span registers
        public static void fw_version_register_patch()
        {
            // The return values are ignored, and the second write runs even if the first one
            // fails.
            modbus.WriteSingleUInt16(unitTargetStationID, 142, 0);
            modbus.WriteSingleUInt16(unitTargetStationID, 144, 0);
        }

        private static float? calib_input(Form owner)
        {
            // using disposes the dialog on every return path.
            using (UI05.Calib.CalInput calInput = new UI05.Calib.CalInput())
            {
                if (calInput.ShowDialog(owner) != DialogResult.OK)
                {
                    ctrlStatus = "Calibration Canceled";
                    return null;
                }
                float value;
                // Only the first input is parsed, and float.TryParse uses the current culture, so
                // whether "1,5" or "1.5" is accepted depends on the system locale.
                if (!float.TryParse(calInput.InputValues[0], out value))
                {
                    ctrlStatus = "Invalid Input";
                    return null;
                }
                return value;
            }
        }

        public static void calib_temperature_linear(Form owner, bool upper)
        {
            float? value = calib_input(owner);
            if (value == null)
            {
                return;
            }
            string point = upper ? "Upper" : "Lower";
            // The upper point sends command 0x0401 and the lower point sends 0x0402, with the
            // entered value as the parameter.
            ctrlStatus = fts_factory_command(upper ? 0x0401 : 0x0402, value.Value) ?
                point + " Point Calibration OK" : point + " Point Calibration Failed";
        }

        public static void calib_temperature_offset(Form owner)
        {
            float? value = calib_input(owner);
            if (value == null)
            {
                return;
            }
            ctrlStatus = fts_factory_command(0x0403, value.Value) ? "Refer Point Calibration OK" : "Refer Point Calibration Failed";
        }
    }
}
