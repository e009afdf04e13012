using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using General;

namespace ATSCPI
{
    // The meter's SCPI link: one '\n'-terminated line per command or reply.
    public class ComPort
    {
        /// <summary>
        /// The outcomes of Init: the port settings were refused, the port could not be opened, or
        /// no meter answered *IDN?.
        /// </summary>
        public enum eCOM_STATUS
        {
            COM_STATUS_OK,
            COM_STATUS_ERR_OPEN,
            COM_STATUS_ERR_CONF,
            COM_STATUS_ERR_OFFLINE
        }

        public SerialPort m_port = new SerialPort();
        public List<string> sPortList = new List<string>();
        public string m_sPort = "";
        public int m_nBaud = 0;
        public string m_sModel = "";
        public string m_sMeterRev = "";
        public string m_sStatus = Local.Text("Offline_脱机");
        public string m_sTerminator = "";
        /// <summary>
        /// While this is true, DataReceived ignores incoming data, so replies stay in the buffer
        /// for the ReadLine in SendCommandA.
        /// </summary>
        public bool m_ReceiveEventFlag = true;
        public string m_sRead = "";

        public void EnumPorts()
        {
            sPortList.Clear();
            sPortList.AddRange(SerialPort.GetPortNames());
            sPortList.Sort();
        }

        public eCOM_STATUS Init(string sPort, int nBaud)
        {
            // PortName cannot be changed while the SerialPort is open, so any earlier connection
            // is closed first.
            Close();
            try
            {
                m_port.PortName = sPort;
                // A baud rate of 0 or less throws ArgumentOutOfRangeException, which is an
                // ArgumentException, so it ends as COM_STATUS_ERR_CONF before Open.
                m_port.BaudRate = nBaud;
                m_port.NewLine = "\n";
                m_port.ReadTimeout = 1000;
                m_port.WriteTimeout = 1000;
            }
            catch (ArgumentException)
            {
                return eCOM_STATUS.COM_STATUS_ERR_CONF;
            }
            try
            {
                m_port.Open();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return eCOM_STATUS.COM_STATUS_ERR_OPEN;
            }
            // Port and baud are recorded only once Open has succeeded.
            m_sPort = sPort;
            m_nBaud = nBaud;
            // *IDN? answers manufacturer,model,serial,revision. Fewer than four fields, such as
            // the "error" a timeout gives, counts as no meter, and the port is closed again.
            string[] sIdn = SendCommandA("*IDN?", 50).Split(',');
            if (sIdn.Length < 4)
            {
                Close();
                m_sStatus = Local.Text("Offline_脱机");
                return eCOM_STATUS.COM_STATUS_ERR_OFFLINE;
            }
            m_sModel = sIdn[1].Trim();
            m_sMeterRev = sIdn[3].Trim();
            m_sStatus = Local.Text("Online_已联机");
            return eCOM_STATUS.COM_STATUS_OK;
        }

        public bool IsOpen()
        {
            return m_port.IsOpen;
        }

        public void Close()
        {
            if (m_port.IsOpen)
            {
                m_port.Close();
            }
        }

        public void SendData(string sCmd, int nDelay)
        {
            try
            {
                // A failure only sets m_sStatus to "error". The caller gets no other sign.
                m_port.WriteLine(sCmd);
                Thread.Sleep(nDelay);
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is IOException || ex is TimeoutException)
            {
                m_sStatus = "error";
            }
        }

        public string SendCommandA(string sQuery, int nDelay)
        {
            try
            {
                // Drops stale input, such as a result the meter sent by itself, so that ReadLine
                // gets the reply to this query.
                m_port.DiscardInBuffer();
                m_port.WriteLine(sQuery);
                Thread.Sleep(nDelay);
                // Waits up to ReadTimeout (1000 ms) for the '\n' that ends the reply.
                return m_port.ReadLine().Trim();
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is IOException || ex is TimeoutException)
            {
                m_sStatus = "error";
                return "error";
            }
        }

        public void SetMeasurePage()
        {
            SendData("DISP:PAGE MEAS", 50);
        }

        // "int" or "ext"
        public void SetTriggerSource(string sSource)
        {
            SendData("TRIG:SOUR " + sSource.ToUpper(), 50);
        }

        // "fetch": results on request; "auto": the meter sends each result after its trigger
        public void SetResultSend(string sSend)
        {
            SendData(sSend == "auto" ? "FETC:AUTO ON" : "FETC:AUTO OFF", 50);
        }

        public string GetFunction()
        {
            return SendCommandA("FUNC?", 20).ToUpper();
        }

        public string GetResistanceRange()
        {
            return SendCommandA("RES:RANG?", 20);
        }

        public string GetVoltageRange()
        {
            return SendCommandA("VOLT:RANG?", 20);
        }

        // The latest reading, "R,V" (one value for a single function), or "error".
        public string Fetch()
        {
            string sValue = SendCommandA("FETC?", 20);
            foreach (string sField in sValue.Split(','))
            {
                // Every field must parse as a number, or the whole reading becomes "error".
                // "0.0123,3.702" passes, and "error" itself fails. The invariant culture reads '.'
                // as the decimal point whatever the system locale.
                if (!double.TryParse(sField, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                {
                    return "error";
                }
            }
            return sValue;
        }

        // Attached to m_port.DataReceived: keeps the line that the meter sent by itself.
        public void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (m_ReceiveEventFlag)
            {
                return;
            }
            try
            {
                // ReadLine waits for a whole line. If the line stays incomplete past the timeout,
                // m_sRead is left empty.
                m_sRead = m_port.ReadLine().Trim();
            }
            catch (TimeoutException)
            {
                m_sRead = "";
            }
        }
    }
}
