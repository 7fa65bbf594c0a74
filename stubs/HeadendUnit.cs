// Stand-in for the headend unit on the serial port (not rebuilt: a device). It speaks the unit's side
// of the protocol that ComControl uses and answers from its own memory: device name, serial number,
// HW and SW version and eleven 30-byte records (0 to 9 the channels, 10 the filter attenuation).
// The memory is read from headend.txt beside the program when the port opens; a save (code 26)
// writes it back there, and a firmware update (code 27) keeps the received image in
// headend_firmware.bin beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Stubs
{
    public class HeadendUnit
    {
        public const string MemoryFileName = "headend.txt";
        public const string FirmwareFileName = "headend_firmware.bin";
        private const int RecordCount = 11;
        private const int RecordLength = 30;
        private const int FieldCount = 9;
        private const int BlockLength = 1024;

        private enum State { Command, AckLength, AckData, SaveRecord, Firmware }

        private static readonly Encoding ENCODING = Encoding.GetEncoding(437);
        private readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
        private readonly List<byte> received = new List<byte>();
        private readonly Dictionary<string, string> memory = new Dictionary<string, string>();
        private readonly string[] lines;
        private State state = State.Command;
        private byte[] pendingText;
        private int saveIndex;
        private uint firmwareLength;
        private List<byte> firmware;

        public HeadendUnit()
        {
            lines = File.ReadAllLines(Path.Combine(folder, MemoryFileName));
            foreach (string line in lines)
            {
                int equals = line.IndexOf('=');
                if (!line.TrimStart().StartsWith("#") && equals > 0)
                {
                    memory[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
        }

        /// <summary>
        /// Takes what the host wrote and returns the unit's answer to it (empty while it waits for
        /// more).
        /// </summary>
        public byte[] Receive(byte[] data)
        {
            List<byte> answer = new List<byte>();
            received.AddRange(data);
            while (Step(answer))
            {
            }
            return answer.ToArray();
        }

        private bool Step(List<byte> answer)
        {
            switch (state)
            {
                case State.Command:
                    if (received.Count >= 2 && received[0] == 'R' && received[1] == 'X')
                    {
                        Take(2);
                        answer.AddRange(ENCODING.GetBytes("OK"));
                        return true;
                    }
                    if (received.Count < 10)
                    {
                        return false;
                    }
                    Execute(Take(10), answer);
                    return true;

                case State.AckLength:
                    if (received.Count < 1)
                    {
                        return false;
                    }
                    Take(1);
                    answer.AddRange(pendingText);
                    state = State.AckData;
                    return true;

                case State.AckData:
                    if (received.Count < 1)
                    {
                        return false;
                    }
                    Take(1);
                    answer.AddRange(ENCODING.GetBytes("EN"));
                    state = State.Command;
                    return true;

                case State.SaveRecord:
                    if (received.Count < RecordLength)
                    {
                        return false;
                    }
                    memory["record" + saveIndex] = RecordText(Take(RecordLength));
                    saveIndex++;
                    if (saveIndex < RecordCount)
                    {
                        answer.Add((byte)saveIndex);
                    }
                    else
                    {
                        WriteMemory();
                        answer.AddRange(ENCODING.GetBytes("EN"));
                        state = State.Command;
                    }
                    return true;

                case State.Firmware:
                    if (received.Count < 1)
                    {
                        return false;
                    }
                    int blockLeft = BlockLength - firmware.Count % BlockLength;
                    firmware.AddRange(Take(Math.Min(received.Count, Math.Min(blockLeft, (int)firmwareLength - firmware.Count))));
                    if (firmware.Count == firmwareLength)
                    {
                        File.WriteAllBytes(Path.Combine(folder, FirmwareFileName), firmware.ToArray());
                        answer.AddRange(ENCODING.GetBytes("EN"));
                        state = State.Command;
                    }
                    else if (firmware.Count % BlockLength == 0)
                    {
                        answer.AddRange(ENCODING.GetBytes("OK"));
                    }
                    return true;
            }
            return false;
        }

        private void Execute(byte[] frame, List<byte> answer)
        {
            switch (frame[1])
            {
                case 16:
                case 20:
                case 22:
                    pendingText = ENCODING.GetBytes(memory[frame[1] == 16 ? "devicename" : frame[1] == 20 ? "hwversion" : "swversion"]);
                    answer.Add((byte)pendingText.Length);
                    state = State.AckLength;
                    break;

                case 18:
                    answer.AddRange(BigEndian(uint.Parse(memory["serialnumber"], CultureInfo.InvariantCulture), 4));
                    state = State.AckData;
                    break;

                case 23:
                    answer.AddRange(RecordBytes(memory["record" + frame[0]]));
                    state = State.AckData;
                    break;

                case 26:
                    saveIndex = 0;
                    answer.Add(0);
                    state = State.SaveRecord;
                    break;

                case 27:
                    firmwareLength = ((uint)frame[2] << 24) | ((uint)frame[3] << 16) | ((uint)frame[4] << 8) | frame[5];
                    firmware = new List<byte>();
                    answer.AddRange(ENCODING.GetBytes("OK"));
                    state = State.Firmware;
                    break;

                default:
                    // 80 ends the session; codes the program never sends get no answer either.
                    break;
            }
        }

        private byte[] Take(int count)
        {
            byte[] taken = received.GetRange(0, count).ToArray();
            received.RemoveRange(0, count);
            return taken;
        }

        private static byte[] BigEndian(uint value, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                bytes[i] = (byte)(value >> (8 * (length - 1 - i)));
            }
            return bytes;
        }

        /// <summary>
        /// A record's text is its nine fields: TP in, TP out, LO, LO out (big-endian UInt16 on the
        /// wire), then polarisation, LO mode, on/off, attenuation and SatCR (one byte each).
        /// </summary>
        private static byte[] RecordBytes(string text)
        {
            uint[] fields = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(f => uint.Parse(f, CultureInfo.InvariantCulture)).ToArray();
            byte[] record = new byte[RecordLength];
            for (int i = 0; i < FieldCount; i++)
            {
                if (i < 4)
                {
                    BigEndian(fields[i], 2).CopyTo(record, 2 * i);
                }
                else
                {
                    record[4 + i] = (byte)fields[i];
                }
            }
            return record;
        }

        private static string RecordText(byte[] record)
        {
            uint[] fields = new uint[FieldCount];
            for (int i = 0; i < FieldCount; i++)
            {
                fields[i] = i < 4 ? (uint)(record[2 * i] << 8 | record[2 * i + 1]) : record[4 + i];
            }
            return string.Join(" ", fields);
        }

        /// <summary>
        /// Writes the memory back into the lines that were read, so comments and order stay.
        /// </summary>
        private void WriteMemory()
        {
            for (int i = 0; i < lines.Length; i++)
            {
                int equals = lines[i].IndexOf('=');
                if (!lines[i].TrimStart().StartsWith("#") && equals > 0)
                {
                    lines[i] = lines[i].Substring(0, equals + 1) + memory[lines[i].Substring(0, equals).Trim()];
                }
            }
            File.WriteAllLines(Path.Combine(folder, MemoryFileName), lines);
        }
    }
}
