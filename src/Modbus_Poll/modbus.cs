/*
 * Acts as a Modbus RTU master on one shared SerialPort. Open configures the port and the retry
 * count. Each read or write helper builds a request starting with station, function, address and a
 * count or value, hands it to Transact, and decodes the answer. Transact appends the CRC, sends up
 * to maxTrial times, and checks each answer's CRC, station and exception bit, with ReadAnswer
 * collecting the bytes. Results come back as a bool, and the reason for a failure is left in
 * modbusStatus. Floats span two registers, in the word order set by reorderFloat.
 */
using System;
using System.IO.Ports;

namespace Modbus_Poll
{
    // Modbus RTU master over a serial port: functions 3, 6 and 16
    public static class modbus
    {
        /// <summary>
        /// True only while Transact holds the port lock; its finally block clears it again.
        /// </summary>
        public static bool busy;
        public static string modbusStatus = "";
        // false: low word first, true: high word first
        public static bool reorderFloat;
        // refuse an answer from another station
        public static bool CheckStationID;

        /// <summary>
        /// Transact and Close both take portLock before using this port.
        /// </summary>
        private static SerialPort port;
        /// <summary>
        /// Number of sends Transact tries per request. Open raises any value below 1 to 1.
        /// </summary>
        private static int maxTrial = 1;
        private static readonly object portLock = new object();

        public static bool Open(string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits,
                                int readTimeout, int writeTimeout, int maxTrial, bool rs485)
        {
            // Any port opened earlier is closed first, so calling Open again switches to the new
            // settings.
            Close();
            try
            {
                port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                port.ReadTimeout = readTimeout;
                port.WriteTimeout = writeTimeout;
                port.Open();
            }
            catch (Exception e)
            {
                port = null;
                modbusStatus = e.Message;
                return false;
            }
            modbus.maxTrial = Math.Max(1, maxTrial);
            modbusStatus = "";
            return true;
        }

        public static bool Close()
        {
            lock (portLock)
            {
                if (port != null)
                {
                    try
                    {
                        port.Close();
                    }
                    catch (Exception e)
                    {
                        // If closing fails, the old port stays referenced and the error text is
                        // kept.
                        modbusStatus = e.Message;
                        return false;
                    }
                    port = null;
                }
                return true;
            }
        }

        public static bool IsOpen()
        {
            return port != null && port.IsOpen;
        }

        /// <summary>
        /// Modbus CRC-16: it starts at 0xFFFF and applies the reflected polynomial 0xA001 one bit
        /// at a time. The result is sent low byte first.
        /// </summary>
        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (ushort)(((crc & 1) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1));
                }
            }
            return crc;
        }

        // sends a request (without CRC) and returns the answer, or null with modbusStatus set
        private static byte[] Transact(byte[] request, int answerLength)
        {
            lock (portLock)
            {
                if (!IsOpen())
                {
                    modbusStatus = "Port Not Open";
                    return null;
                }
                busy = true;
                try
                {
                    // The frame is the request followed by its CRC, low byte first, so a 6-byte
                    // read request goes out as 8 bytes.
                    byte[] frame = new byte[request.Length + 2];
                    Array.Copy(request, frame, request.Length);
                    ushort crc = Crc(request, request.Length);
                    frame[request.Length] = (byte)crc;
                    frame[request.Length + 1] = (byte)(crc >> 8);

                    for (int trial = 0; trial < maxTrial; trial++)
                    {
                        // Bytes left over from an earlier, late answer are dropped before each
                        // send so they are not read as this answer.
                        port.DiscardInBuffer();
                        port.Write(frame, 0, frame.Length);
                        byte[] answer = ReadAnswer(request[1], answerLength);
                        if (answer == null)
                        {
                            // A timeout leads to another trial. After the last trial, null is
                            // returned and the last status is kept.
                            continue;
                        }
                        // The CRC covers every byte except the last two, which hold it low byte
                        // first.
                        if (Crc(answer, answer.Length - 2) != (ushort)(answer[answer.Length - 2] | (answer[answer.Length - 1] << 8)))
                        {
                            modbusStatus = "CRC Error";
                            continue;
                        }
                        if (CheckStationID && answer[0] != request[0])
                        {
                            modbusStatus = "Station ID Error";
                            continue;
                        }
                        // An exception answer is final and is not retried. Its code, the third
                        // byte, goes into the status text.
                        if ((answer[1] & 0x80) != 0)
                        {
                            modbusStatus = "Exception " + answer[2];
                            return null;
                        }
                        modbusStatus = "";
                        return answer;
                    }
                    return null;
                }
                catch (Exception e)
                {
                    // Any other exception, such as a write timeout, ends all remaining trials at
                    // once.
                    modbusStatus = e.Message;
                    return null;
                }
                finally
                {
                    busy = false;
                }
            }
        }

        /// <summary>
        /// Loops because Read may return fewer bytes than asked. If the answer's function byte
        /// equals the request's function with bit 7 set, the expected length shrinks to 5 (station,
        /// function, code and CRC). For example, a read of 10 registers expects 25 bytes but stops
        /// after 5 when the device answers with 0x83.
        /// </summary>
        private static byte[] ReadAnswer(byte function, int answerLength)
        {
            byte[] answer = new byte[answerLength];
            int received = 0;
            try
            {
                while (received < answerLength)
                {
                    received += port.Read(answer, received, answerLength - received);
                    if (received >= 3 && (answer[1] & 0x80) != 0 && answer[1] == (function | 0x80))
                    {
                        answerLength = 5;
                    }
                }
            }
            catch (TimeoutException)
            {
                // A timeout on any read abandons this answer, and bytes already received are
                // dropped.
                modbusStatus = "Timeout";
                return null;
            }
            Array.Resize(ref answer, answerLength);
            return answer;
        }

        private static byte[] Request(int id, byte function, ushort address, ushort value)
        {
            // Address and value go out high byte first. For example, address 0x0102 with count 2
            // gives 01 02 00 02 after the station and function bytes.
            return new byte[] { (byte)id, function, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
        }

        public static bool ReadUInt16(int id, ushort address, ushort count, ref ushort[] values)
        {
            // A function 3 answer is station, function, byte count, 2*count data bytes and two CRC
            // bytes, so 5 + 2*count bytes in all; a count of 4 gives 13.
            byte[] answer = Transact(Request(id, 3, address, count), 5 + 2 * count);
            if (answer == null)
            {
                return false;
            }
            // values must already hold at least count entries. Register data starts at byte 3,
            // high byte first.
            for (int i = 0; i < count; i++)
            {
                values[i] = (ushort)((answer[3 + 2 * i] << 8) | answer[4 + 2 * i]);
            }
            return true;
        }

        public static bool SendFc3(int id, ushort address, ushort count, ref ushort[] values)
        {
            // Same request and result as ReadUInt16.
            return ReadUInt16(id, address, count, ref values);
        }

        public static bool ReadInt16(int id, ushort address, ushort count, ref short[] values)
        {
            ushort[] registers = new ushort[count];
            if (!ReadUInt16(id, address, count, ref registers))
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                // The cast keeps the bits, so 0xFFFF becomes -1.
                values[i] = (short)registers[i];
            }
            return true;
        }

        public static bool ReadSingleUInt16(int id, ushort address, ref ushort value)
        {
            ushort[] registers = new ushort[1];
            if (!ReadUInt16(id, address, 1, ref registers))
            {
                return false;
            }
            value = registers[0];
            return true;
        }

        public static bool ReadSingleInt16(int id, ushort address, ref short value)
        {
            ushort[] registers = new ushort[1];
            if (!ReadUInt16(id, address, 1, ref registers))
            {
                return false;
            }
            value = (short)registers[0];
            return true;
        }

        public static bool ReadFloat(int id, ushort address, ushort count, ref float[] values)
        {
            ushort[] registers = new ushort[2 * count];
            if (!ReadUInt16(id, address, (ushort)(2 * count), ref registers))
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                // With reorderFloat false the first register is the low word. For example,
                // registers 0x0000 and 0x3F80 give bits 0x3F800000, which is 1.0f.
                ushort low = reorderFloat ? registers[2 * i + 1] : registers[2 * i];
                ushort high = reorderFloat ? registers[2 * i] : registers[2 * i + 1];
                // GetBytes and ToSingle both use the host byte order, so the 32 bits carry over
                // unchanged.
                values[i] = BitConverter.ToSingle(BitConverter.GetBytes((uint)(low | (high << 16))), 0);
            }
            return true;
        }

        public static bool ReadSingleFloat(int id, ushort address, ref float value)
        {
            float[] values = new float[1];
            if (!ReadFloat(id, address, 1, ref values))
            {
                return false;
            }
            value = values[0];
            return true;
        }

        public static bool WriteSingleUInt16(int id, ushort address, ushort value)
        {
            // A function 6 answer echoes the request, which is 8 bytes with the CRC.
            return Transact(Request(id, 6, address, value), 8) != null;
        }

        public static bool WriteSingleInt16(int id, ushort address, short value)
        {
            return WriteSingleUInt16(id, address, (ushort)value);
        }

        /// <summary>
        /// Function 16 request: the six-byte header with count as its value, then a byte count of
        /// 2*count, then each register high byte first. Two registers make 11 bytes before the CRC.
        /// The answer echoes station, function, address and count, which is 8 bytes with the CRC.
        /// </summary>
        public static bool WriteUInt16(int id, ushort address, ushort count, ushort[] values)
        {
            byte[] request = new byte[7 + 2 * count];
            Array.Copy(Request(id, 16, address, count), request, 6);
            request[6] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                request[7 + 2 * i] = (byte)(values[i] >> 8);
                request[8 + 2 * i] = (byte)values[i];
            }
            return Transact(request, 8) != null;
        }

        public static bool WriteFloat(int id, ushort address, ushort count, float[] values)
        {
            ushort[] registers = new ushort[2 * count];
            for (int i = 0; i < count; i++)
            {
                uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(values[i]), 0);
                // Mirrors ReadFloat: with reorderFloat false, 1.0f (bits 0x3F800000) goes out as
                // 0x0000 followed by 0x3F80.
                registers[2 * i] = reorderFloat ? (ushort)(bits >> 16) : (ushort)bits;
                registers[2 * i + 1] = reorderFloat ? (ushort)bits : (ushort)(bits >> 16);
            }
            // The count passed on is the number of registers, twice the number of floats.
            return WriteUInt16(id, address, (ushort)registers.Length, registers);
        }

        public static bool WriteSingleFloat(int id, ushort address, float value)
        {
            return WriteFloat(id, address, 1, new float[] { value });
        }
    }
}
