using System;
using System.IO;

namespace CXACommonCodeLib
{
	/// <summary>
	/// The station's GPIB bus and instrument addresses, read from the settings file
	/// StationAddress.env (name = value lines) that lies beside the program.
	/// </summary>
	public class StationAddress
	{
		public string GPIB_BUS;
		public string DUTCOM;
		public string SW3499_1;
		public string SW3499_2;
		public string DVM;
		public string E443XX;
		public string FUNCGEN;
		public string SCOPE54X;
		public string Src8648D;

		public StationAddress()
		{
			PretestLib oLib = new PretestLib();
			string sFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StationAddress.env");
			GPIB_BUS = oLib.ReadEnvFileInfo(sFile, "GPIB_BUS");
			DUTCOM = oLib.ReadEnvFileInfo(sFile, "DUTCOM");
			SW3499_1 = oLib.ReadEnvFileInfo(sFile, "SW3499_1");
			SW3499_2 = oLib.ReadEnvFileInfo(sFile, "SW3499_2");
			DVM = oLib.ReadEnvFileInfo(sFile, "DVM");
			E443XX = oLib.ReadEnvFileInfo(sFile, "E443XX");
			FUNCGEN = oLib.ReadEnvFileInfo(sFile, "FUNCGEN");
			SCOPE54X = oLib.ReadEnvFileInfo(sFile, "SCOPE54X");
			Src8648D = oLib.ReadEnvFileInfo(sFile, "Src8648D");
		}
	}
}
