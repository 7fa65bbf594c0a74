// Stand-in for System.IO.Ports.SerialPort where the OS is not Windows (the project compiles it only
// there): Mono's port never raises DataReceived, and these machines have no USB serial port. Only the
// members the project uses. What the program writes goes to the stand-in unit (HeadendUnit); its
// answer is raised as DataReceived from the port's own worker thread, one event at a time, as the
// framework does on Windows.
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    /// <summary>
    /// Unlike the framework's class, this has no EventType, so handlers cannot tell received
    /// characters from end of file.
    /// </summary>
    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialPort
    {
        private readonly List<byte> input = new List<byte>();
        private readonly AutoResetEvent dataArrived = new AutoResetEvent(false);
        private Stubs.HeadendUnit unit;
        private Thread eventThread;
        private volatile bool closing;

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; } = "COM1";
        public int BaudRate { get; set; } = 9600;
        public int ReceivedBytesThreshold { get; set; } = 1;
        public int ReadBufferSize { get; set; } = 4096;
        public Encoding Encoding { get; set; } = Encoding.ASCII;
        public bool IsOpen { get; private set; }

        /// <summary>
        /// PortName and BaudRate are never read; where the framework class opens that OS port, this
        /// stub connects each Open to a new in-memory HeadendUnit.
        /// </summary>
        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            unit = new Stubs.HeadendUnit();
            closing = false;
            IsOpen = true;
            eventThread = new Thread(RaiseEvents);
            eventThread.IsBackground = true;
            eventThread.Start();
        }

        public void Close()
        {
            if (!IsOpen)
            {
                return;
            }
            closing = true;
            dataArrived.Set();
            if (eventThread != Thread.CurrentThread)
            {
                eventThread.Join();
            }
            IsOpen = false;
            DiscardBuffer();
        }

        public void DiscardInBuffer()
        {
            CheckOpen();
            DiscardBuffer();
        }

        public string ReadExisting()
        {
            CheckOpen();
            lock (input)
            {
                string text = Encoding.GetString(input.ToArray());
                input.Clear();
                return text;
            }
        }

        public void Write(char[] buffer, int offset, int count)
        {
            byte[] bytes = Encoding.GetBytes(buffer, offset, count);
            Write(bytes, 0, bytes.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            byte[] data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            // The unit's answer is queued before Write returns, with none of the transfer delay of
            // a real line.
            byte[] answer = unit.Receive(data);
            if (answer.Length > 0)
            {
                lock (input)
                {
                    input.AddRange(answer);
                }
                dataArrived.Set();
            }
        }

        private void CheckOpen()
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
        }

        private void DiscardBuffer()
        {
            lock (input)
            {
                input.Clear();
            }
        }

        private void RaiseEvents()
        {
            while (true)
            {
                dataArrived.WaitOne();
                if (closing)
                {
                    return;
                }
                int waiting;
                lock (input)
                {
                    waiting = input.Count;
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (waiting >= ReceivedBytesThreshold && handler != null)
                {
                    handler(this, new SerialDataReceivedEventArgs());
                }
            }
        }
    }
}
