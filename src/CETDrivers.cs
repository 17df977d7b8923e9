namespace CXACommonCodeLib
{
	using System.Windows.Forms;
	using System.IO;
	using System.Threading;
	using Agilent.TMFramework.InstrumentIO;
	using System.Net.Sockets;

	public class CETDrivers
	{
		#region Private Fields
		// Counter for CETSender commands to keep track of the command index
		private static int iCmdIndex = 0;
		private string sExePath;				// Path to the Executables
		IO_Connect      IO_Conn            = new IO_Connect();
		#endregion

		public CETDrivers()
		{
			sExePath = @"C:/Program Files/Agilent/SignalAnalysis/OF Tools/CET/";
		}

		#region Public Methods
		public string ReadCET(string sSAType, IO_Connect IO_Conn, string sCode, string sParam)
		{
			string sVal = "";
			IO_Conn.DUT_IOX.Timeout = 120000;

			//////////////////////GET COMMANDS///////////////////////
			if(sSAType == "Zorro" | sSAType == "MXA")
			{
				switch(sCode)
				{
					// Get Identity code
					case "Get IDN":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " IDN?'");
						break;

					// Get All Open state
					case "Get All Open":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " ALLOPEN?'");
						break;

					// Get Relay State
					case "Get Relay Status":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " RELAY:STATUS?'");
						break;

					//Get Auto Probe Power i 
					case "Get Auto Probe Power I":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE:POWER:I?'");
						break;

					//Get Auto Probe Power q 
					case "Get Auto Probe Power Q":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE: POWER:Q?'");
						break;

					//Get Auto Probe ID i 
					case "Get Auto Probe ID I":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE: ID:I?'");
						break;

					//Get Auto Probe ID ibar 
					case "Get Auto Probe ID IBAR":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE: ID:IBAR?'");
						break;

					//Get Auto Probe ID q 
					case "Get Auto Probe ID Q":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE: ID:Q?'");
						break;

					//Get Auto Probe ID qbar 
					case "Get Auto Probe ID QBAR":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE: ID:QBAR?'");
						break;

					//Get Auto Probe Power
					case "Get Auto Probe Power":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " SENSE:AUTOPROBE: POWER?'");
						break;

					// Get Path state
					case "Path status":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH?'");
						break;

					// Default
					default:
						MessageBox.Show("Invalid CET query request");
						break;
				}
				sVal = IO_Conn.DUT_IOX.Read();
				iCmdIndex %= 32;
			}
			return sVal;
		}

		// Write function for CET
		public void WriteCET(string sSAType, IO_Connect IO_Conn, string sCode, string sParam)
		{
			////////////////WRITE COMMANDS////////////////////
			if(sSAType == "Zorro" | sSAType == "MXA")
			{
				switch(sCode)
				{
					// Run CET driver
					case "Run CET Driver":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETDriver.exe;BBIQ'");
						Thread.Sleep(1000);
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;RESET'");
						iCmdIndex = 0;
						break;

					// Kill CET driver
					case "Kill CET Driver":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;KILL'");
						iCmdIndex = 0;
						break;
					// Reset CET driver
					case "Reset CET Driver":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;RESET'");
						iCmdIndex = 0;
						break;

					// Set All Open
					case "Set All Open":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " ALLOPEN " + sParam + "'");
						break;

					// Set Relay Open
					case "Set Relay Open":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " RELAY:OPEN " + sParam + "'");
						break;

					// Set Relay Close
					case "Set Relay Close":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " RELAY:CLOSE " + sParam + "'");
						break;

					//Set Auto Probe Power I 
					case "Set Auto Probe Power I":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE:POWER:I " + sParam + "'");
						break;

					//Set Auto Probe Power q 
					case "Set Auto Probe Power Q":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE:POWER:Q " + sParam + "'");
						break;

					//Set Auto Probe ID i 
					case "Set Auto Probe ID I":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE:ID:I " + sParam + "'");
						break;

					//Set Auto Probe ID ibar 
					case "Set Auto Probe ID Ibar":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE:ID:IBAR " + sParam + "'");
						break;

					//Set Auto Probe ID q 
					case "Set Auto Probe ID Q":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE:ID:Q " + sParam + "'");
						break;

					//Set Auto Probe ID qbar 
					case "Set Auto Probe ID Qbar":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " AUTOPROBE:ID:QBAR " + sParam + "'");
						break;

					//Set Auto Probe Power 
					case "Set Auto Probe Power":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " SENSE:AUTOPROBE:POWER " + sParam + "'");
						break;

					// Path Input to I
					case "Path Input to I":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_I'");
						break;
					// Path Input to Ibar
					case "Path Input to Ibar":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_IBAR'");
						break;
					// Path Input to Q
					case "Path Input to Q":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_Q'");
						break;
					// Path Input to Qbar
					case "Path Input to Qbar":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_QBAR'");
						break;
					// Path Input to Calibrator
					case "Path Input to Calibrator":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH OPEN'");
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " ledon 17'");
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " ledon 20'");

						break;

					// Path Input to IQ Splitter
					case "Path Input to IQ Splitter":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_IQ_SPLIT'");
						break;
					// Path Input to IbarQbar Splitter
					case "Path Input to IbarQbar Splitter":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_IBARQBAR_SPLIT'");
						break;
					// Path Input to IQ Splitter Flip
					case "Path Input to IQ Splitter Flip":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_IQ_SPLIT_FLIP'");
						break;
					// Path Input to IbarQbar Splitter Flip
					case "Path Input to IbarQbar Splitter Flip":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH A_TO_IBARQBAR_SPLIT_FLIP'");
						break;

					// Path Calibrator to I
					case "Path Calibrator to I":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH CAL_TO_I'");
						break;
					// Path Calibrator to Ibar
					case "Path Calibrator to Ibar":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH CAL_TO_IBAR'");
						break;
					// Path Calibrator to Q
					case "Path Calibrator to Q":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH CAL_TO_Q'");
						break;
					// Path Calibrator to QBAR
					case "Path Calibrator to QBAR":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH CAL_TO_QBAR'");
						break;
					//Path Open
					case "Path Open":
						IO_Conn.DUT_IOX.WriteLine("SERV:RUN '" + sExePath + "CETSender.exe;" + 
							iCmdIndex++ + " PATH OPEN'");
						break;

					// Default
					default:
						break;
				}
				Thread.Sleep(300);
				iCmdIndex %= 32;
			}

			///////////////////////////////////////////////
		}
		#endregion
	}
}
