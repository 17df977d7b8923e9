using System;
using System.Windows.Forms;

using Agilent.TMFramework;
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib
{
    public class SourceDrivers
    {
        public SourceDrivers()
        {
        }

        //Read Source based on source
        public double ReadSourceDriver(string sSourceType, IO_Connect IO_Conn, string sCode)
        {
            double measure = 0;
            // Set before the type check, so the session's timeout changes even when the type is
            // then rejected.
            IO_Conn.E443XX_IOX.Timeout = 120000;
            if (sSourceType == "E4438C" || sSourceType == "E443XX" || sSourceType == "E4428C" || sSourceType == "8648" || sSourceType == "83752A")
            {
                if (sCode == "FREQUENCY")
                {
                    IO_Conn.E443XX_IOX.WriteLine("FREQ:CW?");
                    measure = Convert.ToDouble(IO_Conn.E443XX_IOX.Read());
                }
                else if (sCode == "POWER")
                {
                    IO_Conn.E443XX_IOX.WriteLine("POW:LEV?");
                    measure = Convert.ToDouble(IO_Conn.E443XX_IOX.Read());
                }
                else if (sCode == "EVENT STATUS")
                {
                    IO_Conn.E443XX_IOX.WriteLine("*ESR?");
                    measure = Convert.ToDouble(IO_Conn.E443XX_IOX.Read());
                }
                else if (sCode == "OPERATION COMPLETE")
                {
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    // The reply is read only to wait for completion and is then discarded, so
                    // measure stays 0 for this code.
                    IO_Conn.E443XX_IOX.Read();
                }

            }
            else
                MessageBox.Show("Type of Source not recognized");
            // Returns 0 for an unlisted type, and also for a listed type with an unknown code, in
            // which case no message is shown.
            return measure;
        }


        //Read Source based on source
        public double ReadSourceDriver(string sSourceType, DirectIO IO_Conn, string sCode)
        {
            double measure = 0;
            IO_Conn.Timeout = 120000;
            // Accepts the same five types as the overload above. E8257D is not listed, so a read
            // from it shows the message even though the DirectIO write overload accepts it.
            if (sSourceType == "E4438C" || sSourceType == "E443XX" || sSourceType == "E4428C" || sSourceType == "8648" || sSourceType == "83752A" || sSourceType == "83752A")
            {
                if (sCode == "FREQUENCY")
                {
                    IO_Conn.WriteLine("FREQ:CW?");
                    measure = Convert.ToDouble(IO_Conn.Read());
                }
                else if (sCode == "POWER")
                {
                    IO_Conn.WriteLine("POW:LEV?");
                    measure = Convert.ToDouble(IO_Conn.Read());
                }
                else if (sCode == "EVENT STATUS")
                {
                    IO_Conn.WriteLine("*ESR?");
                    measure = Convert.ToDouble(IO_Conn.Read());
                }
                else if (sCode == "OPERATION COMPLETE")
                {
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
            }
            else
                MessageBox.Show("Type of Source not recognized");
            return measure;
        }

        //Write Source based on source
        public void WriteSourceDriver(string sSourceType, IO_Connect IO_Conn, string sCode, double dParam)
        {
            // dParam is turned into text with Convert.ToString and the unit is appended; for
            // example, FREQ with 1000.5 sends ":FREQ 1000.5 MHZ".
            IO_Conn.E443XX_IOX.Timeout = 120000;
            // Within this list of types, an unknown sCode sends nothing and shows no message.
            if (sSourceType == "E4438C" || sSourceType == "E443XX" || sSourceType == "E4428C" || sSourceType == "8648" || sSourceType == "83752A")
            {
                if (sCode == "PRESET")
                {
                    // Resets and clears status, then the *OPC? query and Read block until the
                    // reset is finished, before any later command can be sent.
                    IO_Conn.E443XX_IOX.WriteLine("*RST");
                    IO_Conn.E443XX_IOX.WriteLine("*CLS");
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    IO_Conn.E443XX_IOX.Read();
                }
                else if (sCode == "FREQUENCY" || sCode == "FREQ")
                    IO_Conn.E443XX_IOX.WriteLine(":FREQ " + Convert.ToString(dParam) + " MHZ");
                else if (sCode == "FREQUENCY CHANNELS ON")
                    IO_Conn.E443XX_IOX.WriteLine(":SOUR:RAD:GSM:FCH:STAT ON");
                else if (sCode == "FREQUENCY CHANNELS OFF")
                    IO_Conn.E443XX_IOX.WriteLine(":SOUR:RAD:GSM:FCH:STAT OFF");
                else if (sCode == "SOURCE POWER")
                {
                    // Only sets the level and leaves the output state unchanged; for example,
                    // dParam -10.5 sends ":POWER:LEVEL -10.5 dBm".
                    IO_Conn.E443XX_IOX.WriteLine(":POWER:LEVEL " + Convert.ToString(dParam) + " dBm");
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    IO_Conn.E443XX_IOX.Read();
                }
                else if (sCode == "POWER" || sCode == "POWER AT DUT")
                {
                    // The output is switched on before the level is set, and after *OPC? confirms
                    // completion the method waits another 2000 ms before returning.
                    IO_Conn.E443XX_IOX.WriteLine(":OUTP:STAT ON");
                    IO_Conn.E443XX_IOX.WriteLine(":POWER:LEVEL " + Convert.ToString(dParam) + " dBm");
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    IO_Conn.E443XX_IOX.Read();
                    System.Threading.Thread.Sleep(2000);
                }
                else if (sCode == "POWER ON" || sCode == "RF SOURCE POWER ON")
                    IO_Conn.E443XX_IOX.WriteLine(":OUTP:STAT ON");
                else if (sCode == "POWER ON" || sCode == "RF ON")
                {
                    // The earlier branch already matches "POWER ON", so this branch runs only for
                    // "RF ON". Unlike "RF SOURCE POWER ON", it waits for *OPC? before returning.
                    IO_Conn.E443XX_IOX.WriteLine(":OUTP:STAT ON");
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    IO_Conn.E443XX_IOX.Read();
                }
                else if (sCode == "POWER OFF" || sCode == "RF SOURCE POWER OFF")
                    IO_Conn.E443XX_IOX.WriteLine(":OUTP:STAT OFF");
                else if (sCode == "POWER OFF" || sCode == "RF OFF")
                {
                    // Runs only for "RF OFF", because the branch above already takes "POWER OFF";
                    // it waits for *OPC? before returning.
                    IO_Conn.E443XX_IOX.WriteLine(":OUTP:STAT OFF");
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    IO_Conn.E443XX_IOX.Read();
                }
                else if (sCode == "Modulation ON" || sCode == "MOD ON")
                {
                    // Sends only the modulation state command and then waits for completion; the
                    // RF output state is left as it was.
                    IO_Conn.E443XX_IOX.WriteLine(":OUTP:MOD:STAT ON");
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    IO_Conn.E443XX_IOX.Read();
                }
                else if (sCode == "Modulation OFF" || sCode == "MOD OFF")
                {
                    IO_Conn.E443XX_IOX.WriteLine(":OUTP:MOD:STAT OFF");
                    IO_Conn.E443XX_IOX.WriteLine("*OPC?");
                    IO_Conn.E443XX_IOX.Read();
                }
            }
            else
                MessageBox.Show("Type of Source not recognized");
        }

        //Write Source based on source
        public void WriteSourceDriver(string sSourceType, DirectIO IO_Conn, string sCode, double dParam)
        {
            IO_Conn.Timeout = 120000;
            // Adds E8257D to the accepted types, and the AM, sweep and sweep-point codes below
            // exist only in this overload. SWEEP POINT rounds dParam with Convert.ToInt32, so
            // 100.6 becomes 101 and 2.5 becomes 2.
            if (sSourceType == "E4438C" || sSourceType == "E443XX" || sSourceType == "E4428C" || sSourceType == "8648" || sSourceType == "83752A" || sSourceType == "E8257D")
            {
                if (sCode == "PRESET")
                {
                    IO_Conn.WriteLine("*RST");
                    IO_Conn.WriteLine("*CLS");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "FREQUENCY" || sCode == "FREQ")
                    IO_Conn.WriteLine(":FREQ " + Convert.ToString(dParam) + " MHZ");
                else if (sCode == "FREQUENCY CHANNELS ON")
                    IO_Conn.WriteLine(":SOUR:RAD:GSM:FCH:STAT ON");
                else if (sCode == "FREQUENCY CHANNELS OFF")
                    IO_Conn.WriteLine(":SOUR:RAD:GSM:FCH:STAT OFF");
                else if (sCode == "SOURCE POWER")
                {
                    IO_Conn.WriteLine(":POWER:LEVEL " + Convert.ToString(dParam) + " dBm");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "POWER" || sCode == "POWER AT DUT")
                {
                    IO_Conn.WriteLine(":OUTP:STAT ON");
                    IO_Conn.WriteLine(":POWER:LEVEL " + Convert.ToString(dParam) + " dBm");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                    System.Threading.Thread.Sleep(2000);
                }
                else if (sCode == "POWER ON" || sCode == "RF SOURCE POWER ON")
                    IO_Conn.WriteLine(":OUTP:STAT ON");
                else if (sCode == "POWER ON" || sCode == "RF ON")
                {
                    IO_Conn.WriteLine(":OUTP:STAT ON");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "POWER OFF" || sCode == "RF SOURCE POWER OFF")
                    IO_Conn.WriteLine(":OUTP:STAT OFF");
                else if (sCode == "POWER OFF" || sCode == "RF OFF")
                {
                    IO_Conn.WriteLine(":OUTP:STAT OFF");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "Modulation ON" || sCode == "MOD ON")
                {
                    IO_Conn.WriteLine(":OUTP:MOD:STAT ON");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "Modulation OFF" || sCode == "MOD OFF")
                {
                    IO_Conn.WriteLine(":OUTP:MOD:STAT OFF");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "AM FREQ" || sCode == "AM FREQUENCY")
                {
                    // There is no space before the unit here; for example, dParam 1000 sends
                    // ":AM1:INT:FREQ 1000Hz".
                    IO_Conn.WriteLine(":AM1:INT:FREQ " + Convert.ToString(dParam) + "Hz");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "AM DEPTH")
                {
                    // dParam is sent bare with no unit; for example, 30 sends "AM1 30".
                    IO_Conn.WriteLine("AM1 " + Convert.ToString(dParam));
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "AM ON")
                {
                    IO_Conn.WriteLine(":AM1:STAT ON");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "AM OFF")
                {
                    IO_Conn.WriteLine(":AM1:STAT OFF");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "FREQUENCY SWEEP ON" || sCode == "FREQ SWEEP ON")
                {
                    // Puts frequency into sweep mode and starts continuous sweeping, then waits on
                    // *OPC? before returning.
                    IO_Conn.WriteLine(":FREQ:MODE SWE");
                    IO_Conn.Write("INIT:CONT ON");
                    IO_Conn.WriteLine("*OPC?");
                    IO_Conn.Read();
                }
                else if (sCode == "FREQUENCY SWEEP OFF" || sCode == "FREQ SWEEP OFF")
                    IO_Conn.WriteLine(":FREQuency:MODE CW");
                else if (sCode == "FREQUENCY START" || sCode == "FREQ START")
                    IO_Conn.WriteLine(":FREQ:STAR " + Convert.ToString(dParam) + " MHZ");
                else if (sCode == "FREQUENCY STOP" || sCode == "FREQ STOP")
                    IO_Conn.WriteLine(":FREQ:STOP " + Convert.ToString(dParam) + " MHZ");
                else if (sCode == "SWEEP POINT")
                    IO_Conn.WriteLine(":SWE:POIN " + Convert.ToString(Convert.ToInt32(dParam)));
            }
            else
                MessageBox.Show("Type of Source not recognized");

        }
    }
}
