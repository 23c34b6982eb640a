/*
 * Tests the modbus class directly, below the form: error statuses of failed reads, the word order
 * of floats, and the checks a reply frame must pass. The first two tests use the rig's device. The
 * third starts its own socat pair, opens modbus on one end and answers from the other end with
 * frames built by Frame, whose checksum comes from modbus's private Crc.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using Modbus_Poll;
using Xunit;

namespace UI01.Tests
{
    public class ModbusTests
    {
        [Fact]
        public void Modbus_ExceptionAnswerAndSilenceFail()
        {
            using (Rig rig = new Rig())
            {
                ushort[] values = new ushort[126];
                // A read of 126 registers from address 0 draws exception reply 3 from the device.
                // Station 9 gets no answer at all, so that read ends with "Timeout".
                Assert.False(modbus.ReadUInt16(1, 0, 126, ref values));
                Assert.Equal("Exception 3", modbus.modbusStatus);
                Assert.False(modbus.ReadUInt16(9, 76, 1, ref values));
                Assert.Equal("Timeout", modbus.modbusStatus);
                // The next good read succeeds and resets modbusStatus to an empty string.
                Assert.Equal(1, rig.Reg(76));
                Assert.Equal("", modbus.modbusStatus);
                modbus.Close();
                Assert.False(modbus.ReadUInt16(1, 76, 1, ref values));
                Assert.Equal("Port Not Open", modbus.modbusStatus);
            }
        }

        [Fact]
        public void Modbus_FloatWordOrder()
        {
            using (Rig rig = new Rig())
            {
                rig.WriteFloat(1280, 1.5f); // 0x3FC00000, low word first
                Assert.Equal(0x0000, rig.Reg(1280));
                Assert.Equal(0x3FC0, rig.Reg(1281));
                modbus.reorderFloat = true;
                // With reorderFloat set, the words already stored are read in the other order,
                // giving the bits 0x00003FC0 rather than 1.5. Writing again puts the high word
                // first.
                Assert.NotEqual(1.5f, rig.Float(1280));
                rig.WriteFloat(1280, 1.5f);
                Assert.Equal(0x3FC0, rig.Reg(1280));
                Assert.Equal(0x0000, rig.Reg(1281));
                Assert.Equal(1.5f, rig.Float(1280));
            }
        }

        [Fact]
        public void Modbus_RefusesBadCrcAndForeignStation()
        {
            using (Rig rig = new Rig(connect: false))
            {
                string port = Path.Combine(rig.Folder, "fake");
                Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + port + "-dev");
                // Polls up to 100 times at 50 ms, about 5 s, until socat has created the "-dev"
                // link path.
                for (int i = 0; i < 100 && !File.Exists(port + "-dev"); i++)
                {
                    Thread.Sleep(50);
                }
                byte[] answer = null;
                SerialPort slave = new SerialPort(port + "-dev");
                slave.Open();
                // a slave that answers every 8-byte request with the frame in answer
                Thread thread = new Thread(() =>
                {
                    // Collects exactly one 8-byte request, looping because Read may return fewer
                    // bytes, then sends whatever answer holds at that moment. Closing slave in the
                    // finally block makes Read throw, which ends the loop.
                    byte[] request = new byte[8];
                    try
                    {
                        while (true)
                        {
                            for (int n = 0; n < 8; n += slave.Read(request, n, 8 - n))
                            {
                            }
                            slave.Write(answer, 0, answer.Length);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // A background thread cannot keep the test process alive while it is blocked in
                // Read.
                thread.IsBackground = true;
                thread.Start();
                try
                {
                    Assert.True(modbus.Open(port, 9600, 8, Parity.None, StopBits.One, 300, 300, 2, false));
                    ushort value = 0;
                    // The frame is station 1, function 3, byte count 2, then value 0x002A = 42.
                    // Frame puts the CRC at index 5 (low byte) and index 6 (high byte), so
                    // flipping byte 6 corrupts the CRC's high byte.
                    answer = Frame(1, 3, 2, 0, 42);
                    answer[6] ^= 0xFF;
                    Assert.False(modbus.ReadSingleUInt16(1, 0, ref value));
                    Assert.Equal("CRC Error", modbus.modbusStatus);

                    // A correct frame from station 2 is refused only while CheckStationID is on.
                    // With it off, the same reply is accepted and yields 42.
                    answer = Frame(2, 3, 2, 0, 42);
                    modbus.CheckStationID = true;
                    Assert.False(modbus.ReadSingleUInt16(1, 0, ref value));
                    Assert.Equal("Station ID Error", modbus.modbusStatus);
                    modbus.CheckStationID = false;
                    Assert.True(modbus.ReadSingleUInt16(1, 0, ref value));
                    Assert.Equal(42, value);
                }
                finally
                {
                    slave.Close();
                    socat.Kill();
                    thread.Join(2000);
                }
            }
        }

        /// <summary>
        /// Returns a copy of body with a CRC appended, low byte first and then high byte. The CRC
        /// comes from modbus's private static Crc(byte[], int).
        /// </summary>
        private static byte[] Frame(params byte[] body)
        {
            MethodInfo crc = typeof(modbus).GetMethod("Crc", BindingFlags.Static | BindingFlags.NonPublic);
            ushort c = (ushort)crc.Invoke(null, new object[] { body, body.Length });
            byte[] frame = new byte[body.Length + 2];
            body.CopyTo(frame, 0);
            frame[body.Length] = (byte)c;
            frame[body.Length + 1] = (byte)(c >> 8);
            return frame;
        }
    }
}
