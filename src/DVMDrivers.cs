/*
 * Sends text commands to a DVM and turns its replies into doubles, choosing the command from a
 * caller-supplied code string. ReadDVM and WriteDVM each come in two forms: one opens its own
 * IO_Connect and closes it before returning, and the other uses a DirectIO the caller already
 * holds and leaves it open. An unknown code shows a message box instead of throwing, and a read
 * then returns 0.
 */
using System;
using System.Windows.Forms;

using Agilent.TMFramework;
using Agilent.TMFramework.InstrumentIO;


namespace CXACommonCodeLib
{
    public class DVMDrivers
    {
        public DVMDrivers()
        {
        }
        //Read DVM based on code
        public double ReadDVM(string sCode)
        {
            // Stays 0 when the code is unknown, so a caller cannot tell that case apart from a
            // real zero reading.
            double measure = 0;
            // A new connection is made for each call and released by CloseConnections at the end,
            // so every read opens and closes it once.
            IO_Connect IO_Conn = new IO_Connect();
            switch (sCode)
            {
                case "*OPC":
                    IO_Conn.DVM_IOX.WriteLine("*OPC?");
                    measure = IO_Conn.DVM_IOX.ReadNumber();
                    break;
                case "Terminal Route":
                    IO_Conn.DVM_IOX.WriteLine("ROUTE:TERM?");
                    // A reply of exactly "REAR" maps to 0, and any other reply text maps to 1.
                    if (IO_Conn.DVM_IOX.Read() == "REAR")
                        measure = 0;
                    else
                        measure = 1;
                    break;
                case "Measure Resistance":
                    IO_Conn.DVM_IOX.WriteLine("MEAS:RES?");
                    measure = IO_Conn.DVM_IOX.ReadNumber();
                    break;
                case "Measure":
                    IO_Conn.DVM_IOX.WriteLine("MEAS?");
                    measure = IO_Conn.DVM_IOX.ReadNumber();
                    break;
                case "Measure DC Voltage":
                    IO_Conn.DVM_IOX.WriteLine("MEAS:VOLT:DC?");
                    measure = IO_Conn.DVM_IOX.ReadNumber();
                    break;
                default:
                    MessageBox.Show("Unrecognize Read command request");
                    break;
            }
            // Runs after the switch on every path that does not throw, including the unknown-code
            // path, so the per-call connection is not left open.
            IO_Conn.CloseConnections(true);
            return measure;
        }

        /// <summary>
        /// Uses the same code table as the overload above, but on a caller-owned DirectIO that is
        /// neither opened nor closed here, so it can run inside a longer command sequence.
        /// </summary>
        public double ReadDVM( DirectIO IO_Conn, string sCode)
        {
            double measure = 0;
            switch (sCode)
            {
                case "*OPC":
                    IO_Conn.WriteLine("*OPC?");
                    measure = IO_Conn.ReadNumber();
                    break;
                case "Terminal Route":
                    IO_Conn.WriteLine("ROUTE:TERM?");
                    if (IO_Conn.Read() == "REAR")
                        measure = 0;
                    else
                        measure = 1;
                    break;
                case "Measure Resistance":
                    IO_Conn.WriteLine("MEAS:RES?");
                    measure = IO_Conn.ReadNumber();
                    break;
                case "Measure":
                    IO_Conn.WriteLine("MEAS?");
                    measure = IO_Conn.ReadNumber();
                    break;
                case "Measure DC Voltage":
                    // Unlike the IO_Connect overload, this query carries the extra argument 100,
                    // so the two overloads do not send the same text for this code.
                    IO_Conn.WriteLine("MEAS:VOLT:DC? 100");
                    measure = IO_Conn.ReadNumber();
                    break;
                default:
                    MessageBox.Show("Unrecognize Read command request");
                    break;
            }
            return measure;
        }

        //Write DVM based on code
        public void WriteDVM(string sCode)
        {
            // As in ReadDVM, the connection is opened for this call and closed once the command
            // has been written.
            IO_Connect IO_Conn = new IO_Connect();
            switch (sCode)
            {
                case "Reset":
                    IO_Conn.DVM_IOX.WriteLine("*RST");
                    break;
                case "Clear Error":
                    IO_Conn.DVM_IOX.WriteLine("*CLS");
                    break;
                case "Route to Rear":
                    IO_Conn.DVM_IOX.WriteLine("*RST");
                    break;
                case "TriggerSourceImmediate":
                    IO_Conn.DVM_IOX.WriteLine("TRIG:SOUR IMM");
                    break;
                case "TriggerSourceExternal":
                    IO_Conn.DVM_IOX.WriteLine("TRIG:SOUR EXT");
                    break;
                default:
                    MessageBox.Show("Unrecognize Write command request");
                    break;
            }
            IO_Conn.CloseConnections(true);
        }
        //Write DVM based on code
        public void WriteDVM(DirectIO IO_Conn, string sCode)
        {
            switch (sCode)
            {
                case "Reset":
                    IO_Conn.WriteLine("*RST");
                    break;
                case "Clear Error":
                    IO_Conn.WriteLine("*CLS");
                    break;
                case "Route to Rear":
                    IO_Conn.WriteLine("*RST");
                    break;
                case "TriggerSourceImmediate":
                    IO_Conn.WriteLine("TRIG:SOUR IMM");
                    break;
                case "TriggerSourceExternal":
                    IO_Conn.WriteLine("TRIG:SOUR EXT");
                    break;
                // "MEAS DC" exists only in this overload. It configures DC voltage without taking
                // a reading, so the IO_Connect overload shows the unknown-command message for it.
                case "MEAS DC":
                    IO_Conn.WriteLine("CONF:VOLT:DC");
                    break;
                default:
                    MessageBox.Show("Unrecognize Write command request");
                    break;
            }
        }
    }
}
