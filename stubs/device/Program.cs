// Stand-in for the renleTo FTM94/95 thermal flow meter, a device that cannot be had here.
// It is a Modbus RTU slave on a pseudo-terminal (one end of a socat pair, see run.sh):
// 65536 holding registers laid out as the FTM94/95's,
// functions 3, 6 and 16, live flow and temperature values, and the factory commands at 128.
// Usage: mono FTMDevice.exe /tmp/ttyFTM-dev   (under Mono with LD_PRELOAD of stubs/ptyshim/ptyshim.so)

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace FTMDevice
{
    internal static class Program
    {
        private const string Model = "FTM94";
        private const string Serial = "FTM9420260117";
        private const string Firmware = "1.0.2";

        private static readonly ushort[] reg = new ushort[65536];
        private static readonly ushort[] backup = new ushort[65536];
        private static readonly object sync = new object();
        private static readonly Dictionary<int, float[]> dacPoints = new Dictionary<int, float[]>();
        private static readonly DateTime start = DateTime.Now;
        private static float measuredTemperature = 25.0f;
        private static float flowVelocity = 5.0f;

        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: FTMDevice.exe <pseudo-terminal path>");
                return 2;
            }
            Init();
            Update();
            Console.WriteLine("FTM94/95 stand-in on " + args[0]);
            Thread live = new Thread(LiveLoop);
            live.IsBackground = true;
            live.Start();
            bool told = false;
            while (true)
            {
                try
                {
                    Serve(args[0]);
                }
                catch (Exception e)
                {
                    if (!told)
                    {
                        Console.Error.WriteLine("FTMDevice: " + e.Message + " (retrying)");
                        told = true;
                    }
                    Thread.Sleep(500);
                }
            }
        }

        // ---- serial side -------------------------------------------------------------

        private static void Serve(string path)
        {
            using (SerialPort port = new SerialPort(path, 9600, Parity.None, 8, StopBits.One))
            {
                port.ReadTimeout = 50;
                port.Open();
                List<byte> buffer = new List<byte>();
                byte[] chunk = new byte[512];
                while (true)
                {
                    int n;
                    try
                    {
                        n = port.Read(chunk, 0, chunk.Length);
                    }
                    catch (TimeoutException)
                    {
                        buffer.Clear(); // ~50 ms of silence ends any partial frame
                        continue;
                    }
                    for (int i = 0; i < n; i++)
                    {
                        buffer.Add(chunk[i]);
                    }
                    while (true)
                    {
                        byte[] frame = TakeFrame(buffer);
                        if (frame == null)
                        {
                            break;
                        }
                        byte[] answer = Handle(frame);
                        if (answer != null)
                        {
                            port.Write(answer, 0, answer.Length);
                        }
                    }
                }
            }
        }

        // Takes one complete request with a good CRC off the buffer; null when none is complete yet.
        private static byte[] TakeFrame(List<byte> buffer)
        {
            if (buffer.Count < 2)
            {
                return null;
            }
            int length = 8;
            if (buffer[1] == 16)
            {
                if (buffer.Count < 7)
                {
                    return null;
                }
                length = 9 + buffer[6];
            }
            if (buffer.Count < length)
            {
                return null;
            }
            byte[] frame = buffer.GetRange(0, length).ToArray();
            ushort crc = Crc(frame, length - 2);
            if (frame[length - 2] != (byte)crc || frame[length - 1] != (byte)(crc >> 8))
            {
                buffer.Clear(); // bad CRC or garbage: drop everything
                return null;
            }
            buffer.RemoveRange(0, length);
            return frame;
        }

        private static ushort Crc(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        private static byte[] Finish(List<byte> answer)
        {
            byte[] frame = new byte[answer.Count + 2];
            answer.CopyTo(frame);
            ushort crc = Crc(frame, answer.Count);
            frame[answer.Count] = (byte)crc;
            frame[answer.Count + 1] = (byte)(crc >> 8);
            return frame;
        }

        private static byte[] ErrorAnswer(byte id, byte function, byte code)
        {
            return Finish(new List<byte> { id, (byte)(function | 0x80), code });
        }

        // The answer to one request, or null to stay silent.
        private static byte[] Handle(byte[] frame)
        {
            lock (sync)
            {
                byte id = frame[0];
                byte function = frame[1];
                if (id != reg[76] && id != SerialStation())
                {
                    return null;
                }
                int address = (frame[2] << 8) | frame[3];
                int value = (frame[4] << 8) | frame[5];
                ushort component = (ushort)(reg[158] & 0x00F0); // bits 4-7 of 158, the component id, are read-only
                if (function == 3)
                {
                    if (value < 1 || value > 125)
                    {
                        return ErrorAnswer(id, function, 3);
                    }
                    if (address + value > 65536)
                    {
                        return ErrorAnswer(id, function, 2);
                    }
                    List<byte> answer = new List<byte> { id, function, (byte)(value * 2) };
                    for (int i = 0; i < value; i++)
                    {
                        answer.Add((byte)(reg[address + i] >> 8));
                        answer.Add((byte)reg[address + i]);
                    }
                    return Finish(answer);
                }
                if (function == 6)
                {
                    reg[address] = (ushort)value;
                    AfterWrite(address, 1, component);
                    return Finish(new List<byte>(frame).GetRange(0, 6));
                }
                if (function == 16)
                {
                    if (value < 1 || value > 123 || frame[6] != value * 2)
                    {
                        return ErrorAnswer(id, function, 3);
                    }
                    if (address + value > 65536)
                    {
                        return ErrorAnswer(id, function, 2);
                    }
                    for (int i = 0; i < value; i++)
                    {
                        reg[address + i] = (ushort)((frame[7 + 2 * i] << 8) | frame[8 + 2 * i]);
                    }
                    AfterWrite(address, value, component);
                    return Finish(new List<byte>(frame).GetRange(0, 6));
                }
                return ErrorAnswer(id, function, 1);
            }
        }

        // Station id from the last two digits of the serial number (used in manufacturing mode).
        private static int SerialStation()
        {
            string serial = GetString(48, 12);
            int station;
            if (serial.Length >= 2 && int.TryParse(serial.Substring(serial.Length - 2), out station))
            {
                return station;
            }
            return -1;
        }

        private static void AfterWrite(int address, int count, ushort component)
        {
            int end = address + count;
            reg[158] = (ushort)((reg[158] & 0xFF0F) | component);
            if (address <= 471 && end > 470)
            {
                reg[40996] = reg[470]; // span K is written at 470, read at 40996
                reg[40997] = reg[471];
            }
            if (address <= 41135 && end > 41134)
            {
                reg[41131] = reg[41134]; // the calib unit factor is written at 41134, held at 41131
                reg[41132] = reg[41135];
            }
            if (address <= 128 && end > 128 && reg[128] != 0)
            {
                reg[128] = Command(reg[128], GetFloat(129)) ? (ushort)0 : (ushort)0xFFFF;
            }
        }

        // ---- factory commands (register 128, parameter float at 129) -------------------

        private static bool Command(int command, float parameter)
        {
            switch (command)
            {
                case 0x0100: // DAC mode: 1 enter, 0 leave
                case 0x0110: // pulse output of that frequency
                case 0x0111: // pulse output calibration with the measured frequency
                case 0x0406: // re-operation
                case 0x0501: // save
                case 0xAA80: // save
                    return true;
                case 0x0120: // reset DAC points
                    dacPoints.Clear();
                    return true;
                case 0x0121: // output the DAC code at 183 on channel 180, type 181
                    return reg[180] >= 1 && reg[180] <= 2 && reg[181] <= 1;
                case 0x0122: // store point: 180 channel, 181 type, 182 point, 183 dac, 184 measured
                    dacPoints[reg[180] * 10000 + reg[181] * 1000 + reg[182]] = new float[] { reg[183], GetFloat(184) };
                    return true;
                case 0x0301: // unlock
                    return parameter == 0x5AA5;
                case 0x0302: // flash write protection
                    if (parameter == 0x8485)
                    {
                        reg[160] &= 0xDFFF;
                        return true;
                    }
                    if (parameter == 0xDBCA)
                    {
                        reg[160] |= 0x2000;
                        return true;
                    }
                    return false;
                case 0x0401: // upper calibration temperature
                    reg[138] = Hundredths(parameter);
                    return true;
                case 0x0402: // lower calibration temperature
                    reg[139] = Hundredths(parameter);
                    return true;
                case 0x0403: // temperature offset: reference minus measured
                    reg[41140] = Hundredths(parameter - measuredTemperature);
                    return true;
                case 0x0404:
                case 0x0604: // back up the calibration registers
                    CopyCalibration(reg, backup);
                    return true;
                case 0x0405:
                case 0x0605: // recall them
                    CopyCalibration(backup, reg);
                    return true;
                case 0x0407: // zero the flow offset
                    SetFloat(446, 0.0f);
                    return true;
                case 0x0408: // temperature compensation on / off
                    reg[160] = parameter != 0 ? (ushort)(reg[160] | 0x0800) : (ushort)(reg[160] & 0xF7FF);
                    return true;
                case 0x0510: // LCD brightness
                    reg[41036] = (ushort)((reg[41036] & 0xFFF0) | ((int)parameter & 0x000F));
                    return true;
                case 0x0901: // delete interpolation point (65535: all)
                    return DeletePoint((int)parameter);
                case 0x0902: // store present flow velocity as FLunit, parameter / 100 as FLstd
                    for (int i = 0; i < 10; i++)
                    {
                        if (float.IsNaN(GetFloat(556 + 2 * i)))
                        {
                            SetFloat(556 + 2 * i, flowVelocity);
                            SetFloat(576 + 2 * i, parameter / 100.0f);
                            return true;
                        }
                    }
                    return false;
                default:
                    return false;
            }
        }

        private static ushort Hundredths(float value)
        {
            double x = Math.Round(value * 100.0);
            x = Math.Max(short.MinValue, Math.Min(short.MaxValue, x));
            return (ushort)(short)x;
        }

        private static void CopyCalibration(ushort[] from, ushort[] to)
        {
            Array.Copy(from, 134, to, 134, 253 - 134 + 1);
            Array.Copy(from, 446, to, 446, 4);
            Array.Copy(from, 556, to, 556, 40);
            Array.Copy(from, 636, to, 636, 2);
        }

        private static bool DeletePoint(int index)
        {
            if (index == 65535)
            {
                for (int i = 0; i < 20; i++)
                {
                    SetFloat(556 + 2 * i, float.NaN);
                }
                return true;
            }
            if (index < 0 || index > 9)
            {
                return false;
            }
            for (int i = index; i < 9; i++)
            {
                SetFloat(556 + 2 * i, GetFloat(558 + 2 * i));
                SetFloat(576 + 2 * i, GetFloat(578 + 2 * i));
            }
            SetFloat(574, float.NaN);
            SetFloat(594, float.NaN);
            return true;
        }

        // ---- live values ---------------------------------------------------------------

        private static void LiveLoop()
        {
            while (true)
            {
                Thread.Sleep(500);
                Update();
            }
        }

        private static void Update()
        {
            double t = (DateTime.Now - start).TotalSeconds;
            lock (sync)
            {
                float velocity = (float)(5.0 + 2.0 * Math.Sin(t / 20.0)) + GetFloat(446);
                float temperature = (float)(25.0 + 3.0 * Math.Sin(t / 30.0)) + GetFloat(448);
                float board = (float)(30.0 + Math.Sin(t / 40.0));
                flowVelocity = velocity;
                measuredTemperature = temperature;
                temperature += (short)reg[41140] / 100.0f;
                SetFloat(0, Output(reg[88], reg[154], velocity, temperature, board));
                SetFloat(2, Output(reg[112], reg[156], velocity, temperature, board));
                SetFloat(4, velocity);
                SetFloat(6, 1.0f + velocity / 10.0f);
                SetFloat(1044, temperature);
            }
        }

        // A value in the output's quantity (0 flow, 1 temperature, 2 none, 3 board temperature,
        // 4 CTA voltage) and unit (0 m/s, 1 ft/s, 2 Nm³/h, 3 Nm/s, 4 L/min, 5 m³/min, 6 °C, 7 °F).
        private static float Output(int quantity, int unit, float velocity, float temperature, float board)
        {
            float diameter = GetFloat(41128) / 1000.0f; // mm
            double area = (float.IsNaN(diameter) || diameter <= 0) ? 0.0 : Math.PI * diameter * diameter / 4.0;
            switch (quantity)
            {
                case 0:
                    switch (unit)
                    {
                        case 1: return velocity * 3.28084f;
                        case 2: return (float)(velocity * area * 3600.0);
                        case 4: return (float)(velocity * area * 60000.0);
                        case 5: return (float)(velocity * area * 60.0);
                        default: return velocity;
                    }
                case 1:
                    return unit == 7 ? temperature * 9.0f / 5.0f + 32.0f : temperature;
                case 3:
                    return board;
                case 4:
                    return 1.0f + velocity / 10.0f;
                default:
                    return float.NaN;
            }
        }

        // ---- registers -----------------------------------------------------------------

        // Floats take two registers, low word first.
        private static float GetFloat(int address)
        {
            uint bits = reg[address] | ((uint)reg[address + 1] << 16);
            return BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
        }

        private static void SetFloat(int address, float value)
        {
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            reg[address] = (ushort)bits;
            reg[address + 1] = (ushort)(bits >> 16);
        }

        // ASCII, low byte first in each register, 0-padded.
        private static void SetString(int address, int count, string text)
        {
            for (int i = 0; i < count; i++)
            {
                int low = 2 * i < text.Length ? text[2 * i] : 0;
                int high = 2 * i + 1 < text.Length ? text[2 * i + 1] : 0;
                reg[address + i] = (ushort)(low | (high << 8));
            }
        }

        private static string GetString(int address, int count)
        {
            string text = "";
            for (int i = 0; i < 2 * count; i++)
            {
                int c = (i % 2 == 0) ? (reg[address + i / 2] & 0xFF) : (reg[address + i / 2] >> 8);
                if (c == 0)
                {
                    break;
                }
                text += (char)c;
            }
            return text;
        }

        private static void SetShorts(int address, params short[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                reg[address + i] = (ushort)values[i];
            }
        }

        private static void Init()
        {
            SetString(32, 8, Model);
            SetString(48, 12, Serial);
            SetString(64, 10, Firmware);
            reg[74] = 0x1A2B;                 // firmware checksum
            SetShorts(76, 1, 0, 0);           // station 1, 9600, None-8Bit-1Stop
            SetFloat(79, 1013.25f);           // atmospheric pressure (mbar)
            reg[81] = 11440;                  // cal time
            SetShorts(82, 0, 0, 10, 0, 20, 50, 0, 0, 0, 100, 0, 100);      // OUT1: 0-10 V, flow 0-20
            SetShorts(106, 1, 4, 20, 0, 100, 50, 1, 0, 0, 1000, 40, 200);  // OUT2: 4-20 mA, temperature 0-100
            reg[134] = 38556;                 // PT1000 equation, as the program's "set default" writes it
            reg[135] = 19981;
            reg[136] = 1000;
            SetShorts(138, 10000, 0);         // upper / lower calibration temperature x100
            SetFloat(150, 0.1f);              // OUT2 full-scale voltage / 100 (the program shows it x100)
            reg[154] = 0;                     // OUT1 unit m/s
            reg[156] = 6;                     // OUT2 unit °C
            reg[158] = 0x0010;                // component id 1, not in manufacturing mode
            reg[160] = 0x0400;                // temperature compensation present
            SetShorts(176, 10000, 20000, 0, 20000);
            reg[444] = 20;                    // maximum flow
            reg[454] = 0x0201;                // hardware 1, assembly 2
            reg[456] = 0x0060;                // display line 1 m/s, line 2 °C
            SetFloat(466, 1.0f);
            SetFloat(470, 1.0f);
            SetFloat(474, 1.0f);
            SetFloat(482, 1.0f);              // profile factor
            SetFloat(484, 25.0f);             // line temperature
            SetFloat(490, 1.0f);              // flow unit factor
            for (int i = 0; i < 20; i++)
            {
                SetFloat(556 + 2 * i, float.NaN);
            }
            for (int i = 232; i <= 253; i++)
            {
                reg[i] = 0xF0F0;
            }
            SetShorts(636, 2026, (1 << 8) | 17);
            float[] compensation = { 25.0f, 50.0f, 1013.25f, 25.0f, 50.0f, 1013.25f };
            for (int i = 0; i < 6; i++)
            {
                SetFloat(1280 + 2 * i, compensation[i]);
            }
            SetFloat(40976, 50.0f);           // relative humidity
            SetFloat(40978, 1013.25f);        // pressure (mbar)
            SetFloat(40984, 0.1f);            // flow low cut-off
            SetFloat(40996, 1.0f);            // slope K gain
            reg[41036] = 5;                   // LCD brightness
            SetFloat(41128, 50.0f);           // pipe diameter (mm)
            SetFloat(41131, 1.0f);            // calib unit factor
            SetFloat(41134, 1.0f);
            Array.Copy(reg, backup, reg.Length);
        }
    }
}
