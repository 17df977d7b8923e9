/*
 * Turns named operations into commands for two oscilloscope models over an open DirectIO
 * connection. The numeric overload serves both models; its dParam is either a channel number 1 to
 * 4 for channel codes or a value appended to the command text. The string overload serves only the
 * 54542C and takes text choices such as REP or AVER. Queries wait a fixed time before reading and
 * parse the reply as a double, while setup codes return 0; an unknown model shows a message box.
 */
using System;

using System.Windows.Forms;
using System.Threading;

using System.Runtime.CompilerServices;
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib
{
    public class ScopeDrivers
    {
        public ScopeDrivers()
        {
        }
		public double ScopeDriver(string sScopeType, DirectIO IO_Conn, string sCode,double dParam)
		{
			double dRes = 0.0;
			// Two minutes in milliseconds, applied at the start of every call whatever the code.
			IO_Conn.Timeout = 120000;
			if (sScopeType == "DSO6032A" || sScopeType == "54542C")
			{
				// The 50 ohm code selects coupling DCF and the 1 Mohm code plain DC on the chosen
				// channel.
				if (sCode == "InputImpedance50ohm")
				{
					// Only the exact values 1 to 4 match; 0 or 2.5 sends nothing, and the call
					// still returns 0.
					if (dParam == 1)
						IO_Conn.WriteLine(":CHAN1:COUP DCF");
					else if (dParam == 2)
						IO_Conn.WriteLine(":CHAN2:COUP DCF");
					else if (dParam == 3)
						IO_Conn.WriteLine(":CHAN3:COUP DCF");
					else if (dParam == 4)
						IO_Conn.WriteLine(":CHAN4:COUP DCF");
				}
				else if (sCode == "InputImpedance1Mohm")
				{
					if (dParam == 1)
						IO_Conn.WriteLine(":CHAN1:COUP DC");
					else if (dParam == 2)
						IO_Conn.WriteLine(":CHAN2:COUP DC");
					else if (dParam == 3)
						IO_Conn.WriteLine(":CHAN3:COUP DC");
					else if (dParam == 4)
						IO_Conn.WriteLine(":CHAN4:COUP DC");
				}
				else if (sCode == "AutoScale")
				{
					IO_Conn.WriteLine("AUTOSCALE");
					// Waits a fixed 3 s instead of querying for completion, so the next command is
					// not sent while autoscale runs.
					Thread.Sleep(3000);
				}
				else if (sCode == "NumberOfAcquisitions")
				{
					// The double is concatenated as text, so 8 sends ":ACQ:COUNT 8".
					IO_Conn.WriteLine(":ACQ:COUNT " + dParam);
				}
				else if(sCode == "Reset")
				{
					IO_Conn.WriteLine("*RST");
					Thread.Sleep(3000);
				}
				else if (sCode == "MeasureChannel")
					IO_Conn.WriteLine(":MEAS:SOUR CHAN" + Convert.ToString(dParam));
				else if (sCode == "MeasureVpp")
				{
					IO_Conn.WriteLine(":MEAS:VPP?");
					Thread.Sleep(2000);
					dRes = Convert.ToDouble(IO_Conn.Read());
				}
				else if (sCode == "MeasureVrms")
				{
					IO_Conn.WriteLine(":MEAS:VDCR?");
					Thread.Sleep(2000);
					dRes = Convert.ToDouble(IO_Conn.Read());
				}
				else if (sCode == "MeasureFrequency")
				{
					IO_Conn.WriteLine(":MEAS:FREQ?");
					Thread.Sleep(2000);
					dRes = Convert.ToDouble(IO_Conn.Read());
				}
				else if (sCode == "Measure Channel1 Pulse Width")
				{
					//set statement to measure scope cal pulse 
					IO_Conn.WriteLine("*RST");//reset instrument
					// Starts from a reset so the settings below apply to a known state: 10 V
					// range, a positive edge trigger at 2 V and a 200 us timebase.
					IO_Conn.WriteLine(":CHAN1:DISP ON");//set cahnnel1 to ON
					IO_Conn.WriteLine(":CHAN1:RANG 10 V");
					IO_Conn.WriteLine(":CHAN1:OFFS 0.0 V");
					IO_Conn.WriteLine(":TRIG:LIN:SOUR CHAN1");
					IO_Conn.WriteLine(":TRIG:MODE EDGE");
					IO_Conn.WriteLine(":TRIG:EDGE:SLOP POS");
					IO_Conn.WriteLine(":TRIG:EDGE:LEV 2 V");
					IO_Conn.WriteLine(":CHAN1:COUP DC");
					IO_Conn.WriteLine(":TIM:RANG 200 us");
					IO_Conn.WriteLine(":MEAS:SOUR CHAN1");
					IO_Conn.WriteLine(":MEASure:PWIDth CHANnel1");
					IO_Conn.WriteLine(":MEAS:PWID?");
					dRes = Convert.ToDouble(IO_Conn.Read());
					Thread.Sleep(2000);
					// Multiplies the reply by 1,000,000, so a reply of 0.0005 returns 500.
					dRes = dRes * 1000000;
				}
				else if (sCode == "ChannelDisplayOn")
				{
					// Display on uses :VIEW, while display off uses the channel's DISP OFF
					// command.
					if (dParam == 1)
						IO_Conn.WriteLine(":VIEW CHAN1");
					else if (dParam == 2)
						IO_Conn.WriteLine(":VIEW CHAN2");
					else if (dParam == 3)
						IO_Conn.WriteLine(":VIEW CHAN3");
					else if (dParam == 4)
						IO_Conn.WriteLine(":VIEW CHAN4");
				}
				else if (sCode == "ChannelDisplayOff")
				{
					if (dParam == 1)
						IO_Conn.WriteLine(":CHAN1:DISP OFF");
					else if (dParam == 2)
						IO_Conn.WriteLine(":CHAN2:DISP OFF");
					else if (dParam == 3)
						IO_Conn.WriteLine(":CHAN3:DISP OFF");
					else if (dParam == 4)
						IO_Conn.WriteLine(":CHAN4:DISP OFF");
				}
				else if (sCode == "Set Timebase scale")
					IO_Conn.WriteLine(":TIMebase:SCALe "  + Convert.ToString(dParam));
				else if (sCode == "Set Channel1 scale")
					IO_Conn.WriteLine(":CHANnel1:SCALe "  + Convert.ToString(dParam) + "V");
				else if (sCode == "Set Channel2 scale")
					IO_Conn.WriteLine(":CHANnel2:SCALe "  + Convert.ToString(dParam) + "V");
				else if (sCode == "Set Trigger level")
					IO_Conn.WriteLine(":TRIGger:LEVel "  + Convert.ToString(dParam));
				else if (sCode == "Set Trigger Normal")
					IO_Conn.WriteLine(":TRIGger:SWEep NORMAL");
				else if (sCode == "Set Trigger source channel 2")
					IO_Conn.WriteLine(":TRIGger:SOURce CHAN2");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Type of Scope not recognized");
			}
			return dRes;
		}
		/// <summary>
		/// Text-parameter variant for the 54542C only; sParam picks the sampling mode, the
		/// acquisition type, or the measurement channel suffix, as in CHAN plus "2".
		/// </summary>
		public double ScopeDriver(string sScopeType, DirectIO IO_Conn, string sCode, string sParam)
		{
			double dRes = 0.0;
			IO_Conn.Timeout = 120000;
			if (sScopeType == "54542C")
			{
				if (sCode == "TimeSample")
				{
					// Unmatched text shows a message and sends nothing; matching is exact and
					// case-sensitive.
					if (sParam == "REP")
					{
						IO_Conn.WriteLine("TIM:SAMP REP");
					}
					else if(sParam == "REAL")
					{
						IO_Conn.WriteLine("TIM:SAMP REAL");
					}
					else
						System.Windows.Forms.MessageBox.Show("Unknown Time Sample command sent to Scope");
				}
				else if (sCode == "DataAcquisitionType")
				{
					if (sParam == "AVER")
					{
						IO_Conn.WriteLine(":ACQ:TYPE AVER");
					}
					else if (sParam == "NORM")
					{
						IO_Conn.WriteLine(":ACQ:TYPE NORM");
					}
					else if (sParam == "ENV")
					{
						IO_Conn.WriteLine(":ACQ:TYPE ENV");
					}
					else
						System.Windows.Forms.MessageBox.Show("Unknown Data Acquisition Type command sent to Scope");
				}

				else if(sCode == "Reset")
				{
					IO_Conn.WriteLine("*RST");
					Thread.Sleep(3000);
				}
				else if (sCode == "MeasureChannel")
					IO_Conn.WriteLine(":MEAS:SOUR CHAN" + sParam);
				else if (sCode == "MeasureVpp")
				{
					IO_Conn.WriteLine(":MEAS:VPP?");
					Thread.Sleep(2000);
					dRes = Convert.ToDouble(IO_Conn.Read());
				}
				else if (sCode == "MeasureVrms")
				{
					IO_Conn.WriteLine(":MEAS:VDCR?");
					Thread.Sleep(2000);
					dRes = Convert.ToDouble(IO_Conn.Read());
				}
				else if (sCode == "MeasureFrequency")
				{
					IO_Conn.WriteLine(":MEAS:FREQ?");
					Thread.Sleep(2000);
					dRes = Convert.ToDouble(IO_Conn.Read());
				}

			}
			else
			{
				// The DSO6032A, which the numeric overload accepts, also lands here.
				System.Windows.Forms.MessageBox.Show("Type of Scope not recognized");
			}
			return dRes;
		}
	}
}
