/*
 * Closes channels on a 34980A switch through a caller-supplied DirectIO. Any other switch type or
 * code only shows a message box, and the method returns 0 in every case.
 */
using System;
using System.Windows.Forms;

using Agilent.TMFramework;
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib
{
    public class SwitchDrivers
    {
        public SwitchDrivers()
        {
        }
        /* Perform Switch Operation based on Switch type. */
        public double SwitchDriver(string sSwitchType, DirectIO IO_Conn, string sCode, string sParam)
        {
            double measure = 0;
            IO_Conn.Timeout = 120000;
            if (sSwitchType == "34980A")
            {
                if (sCode == "CloseChannel")
                {
                    // sParam is inserted as the channel list; for example, "1001,1002" sends
                    // ":ROUTe:CLOSe (@1001,1002)".
                    IO_Conn.WriteLine(":ROUTe:CLOSe (@" + sParam + ")");
                }
                else
                    MessageBox.Show("Unknown command sent to Switch");
            }
            else
                MessageBox.Show("Type of Switch not recognized");
            return measure;
        }
    }
}
