/*
 * Turns a named operation into commands for two supported power meter models over an open DirectIO
 * connection, and returns a reading or 0. Zero, calibration and reset send their command and then
 * query *OPC?, reading the reply so the call waits until the meter reports completion. An unknown
 * model or operation shows a message box and returns 0.
 */
using System;

using System.Windows.Forms;

using System.Runtime.CompilerServices;
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib
{
    public class PowerMeterDrivers
    {
        public PowerMeterDrivers()
        {
        }
		public double PMDriver(string sPMType, DirectIO IO_Conn, string sCode, double dParam)
		{
			double dRes = 0.0;
			// 120000 ms, two minutes, so the blocking *OPC? reads after zero and calibration have
			// time to finish.
			IO_Conn.Timeout = 120000;
			if (sPMType == "E4418B" || sPMType == "E4419B")
			{	
				if (sCode == "Zero A")
				{
					IO_Conn.WriteLine("CAL1:ZERO:AUTO ONCE");
					IO_Conn.WriteLine("*OPC?");					
					IO_Conn.Read();
				}
				else if (sCode == "Zero B")
				{
					IO_Conn.WriteLine("CAL2:ZERO:AUTO ONCE");
					IO_Conn.WriteLine("*OPC?");					
					IO_Conn.Read();
				}
				else if (sCode == "Cal A")
				{
					IO_Conn.WriteLine(":CAL1:AUTO ONCE");
					IO_Conn.WriteLine("*OPC?");					
					IO_Conn.Read();
				}
				else if (sCode == "Cal B")
				{
					IO_Conn.WriteLine(":CAL2:AUTO ONCE");
					IO_Conn.WriteLine("*OPC?");					
					IO_Conn.Read();
				}
				else if (sCode == "Meas A")
				{
					IO_Conn.WriteLine("MEAS1? DEF,DEF,(@1)");
					dRes = Convert.ToDouble(IO_Conn.Read());
				}

				else if (sCode == "Meas B")
				{
					IO_Conn.WriteLine("MEAS2? DEF,DEF,(@2)");
					dRes = Convert.ToDouble(IO_Conn.Read());
				}
				else if(sCode == "Reset")
				{
					IO_Conn.WriteLine("*RST");
					IO_Conn.WriteLine("*OPC?");					
					IO_Conn.Read();
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Bad Command format");
				}
		    }
			else
			{
				System.Windows.Forms.MessageBox.Show("Type of PM not recognized");
			}
			return dRes;
		}
    }
}
