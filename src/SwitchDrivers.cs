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
        public double SwitchDriver(string sScopeType, DirectIO IO_Conn, string sCode, string dParam)
        {
            double measure = 0;
            IO_Conn.Timeout = 120000;
            if (sScopeType == "34980A")
            {
                if (sCode == "CloseChannel")
                {
                    IO_Conn.WriteLine(":ROUTe:CLOSe (@" + dParam + ")");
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
