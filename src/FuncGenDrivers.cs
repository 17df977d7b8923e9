/*
 * Turns a command name and a number into command text for a 33120A or 33250A function generator
 * and writes it to the given connection. Callers issue one code per call, in order; for example,
 * the path check sends Preset, then Sine, Frequency and Amplitude.
 */
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib
{
	/// <summary>
	/// Summary description for FuncGenDrivers.
	/// </summary>
	public class FuncGenDrivers
	{
		public FuncGenDrivers()
		{}
		
		/// <summary>
		/// Each if is tested in turn, so one call sends only the lines of the single matching code.
		/// An unknown code for a known type sends nothing and shows no message. dParam is used only
		/// by codes that append it: "Amplitude" with 1.4 sends ":VOLT 1.4VPP", and "Frequency" with
		/// 300 sends ":FREQ 300HZ".
		/// </summary>
		public double FuncGenDriver(string sFuncGenType, Agilent.TMFramework.InstrumentIO.DirectIO IO_Conn, string sCode, double dParam)
		{
			double dFuncGenReading = 0 ;
			// The timeout is set on the connection object itself, so it stays in effect for later
			// reads and writes made through it elsewhere.
			IO_Conn.Timeout = 120000;


			if (sFuncGenType == "33120A" || sFuncGenType == "33250A")
			{
				if (sCode == "Preset")
				{   
					IO_Conn.Clear();			
					IO_Conn.WriteLine("*RST");
				}

				if (sCode == "Square")
				{
					IO_Conn.WriteLine(":FUNC:SHAP SQU");
				}

				if (sCode == "Triangle")
				{
					IO_Conn.WriteLine(":FUNC:SHAP TRI");
				} 
				if (sCode == "Sine")
				{
					IO_Conn.WriteLine(":FUNC:SHAP SIN");
				}

				if (sCode == "DC")
				{
					IO_Conn.WriteLine(":FUNC:SHAP DC");
				}

				if (sCode == "Burst Number")
				{
					// Convert.ToString formats with the current culture, so the decimal separator
					// in the sent number follows the machine's regional settings.
					IO_Conn.WriteLine("BM:NCYC " + System.Convert.ToString(dParam));
				}

				if (sCode == "Internal Burst")
				{
					IO_Conn.WriteLine("BM:STAT ON");
				}

				if (sCode == "AM Modulation On")
				{
					IO_Conn.WriteLine("SOUR:AM:STAT ON");
				}

				if (sCode == "AM Modulation Off")
				{
					IO_Conn.WriteLine("SOUR:AM:STAT OFF");
				}

				if (sCode == "AM Modulation Depth")
				{
					IO_Conn.WriteLine("SOUR:AM:DEPTH " + System.Convert.ToString(dParam));
				}

				if (sCode == "AM Modulation Freq")
				{
					IO_Conn.WriteLine("SOUR:AM:INT:FREQ " + System.Convert.ToString(dParam));
				}

				if (sCode == "Amplitude")
				{
					IO_Conn.WriteLine(":VOLT " + System.Convert.ToString(dParam) + "VPP");
				}

				if (sCode == "Offset")
				{
					IO_Conn.WriteLine(":VOLT:OFFS " + System.Convert.ToString(dParam) + "V");
				}

				if (sCode == "Frequency")
				{
					IO_Conn.WriteLine(":FREQ " + System.Convert.ToString(dParam) + "HZ");
				}

				if (sCode == "Duty Cycle")
				{
					IO_Conn.WriteLine(":PULS:DCYC " + System.Convert.ToString(dParam));
				}

				// Trigger Mode sends two commands, bus trigger source and then burst on; Trigger
				// Bus and Burst On each send one of them alone.
				if (sCode == "Trigger Mode") 
				{
					IO_Conn.WriteLine("TRIG:SOUR BUS");
					IO_Conn.WriteLine("BM:STAT ON");
				}

				if (sCode == "Trigger Bus") IO_Conn.WriteLine("TRIG:SOUR BUS");

				if (sCode == "Trigger Ext") IO_Conn.WriteLine("TRIG:SOUR EXT");

				if (sCode == "Trigger Int") IO_Conn.WriteLine("TRIG:SOUR IMM");

				if (sCode == "Burst On") IO_Conn.WriteLine("BM:STAT ON");

				if (sCode == "Execute Trigger") IO_Conn.WriteLine("*TRG");

				if (sCode == "Output ON") IO_Conn.WriteLine("OUTPut ON");

				if (sCode == "Output OFF") IO_Conn.WriteLine("OUTPut OFF");
			}
			else
			{
				// Any other type string only shows this message, sends nothing to the instrument
				// and still returns normally.
				System.Windows.Forms.MessageBox.Show("Type of Function Generator not recognized");
			}
			return dFuncGenReading;
		}
	}
}
