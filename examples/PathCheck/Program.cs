/*
 * Example: checks one DUT input path and logs the outcome for a manufacturing site.
 *
 *   PathCheck.exe <instrument> <channel> <site>     e.g. PathCheck.exe DVM I LOCAL
 *
 * The instruments answer on standard input (see README).
 */
using System;
using CXACommonCodeLib;

namespace PathCheck
{
	class Program
	{
		static void Main(string[] args)
		{
			string sInstrument = args[0], sChannel = args[1], sSite = args[2];

			bool bPassed = new SwitchBoxDrivers().ConnectionCheck(sInstrument, sChannel);

			string[] sData = { "Connection check of " + sInstrument + " on DUT input " + sChannel,
				"Result: " + (bPassed ? "passed" : "failed") };
			string[] sLogged = new TestResults().Text(sData, sData.Length, sSite, "EXAMPLE", "SN0001", "Pretest", "25",
				"OFFICIAL", "ConnectionCheck", "Pretest", Environment.MachineName, "1", bPassed ? 0 : -1, "false", false, false);

			Console.WriteLine("Connection check " + (bPassed ? "passed" : "failed"));
			Console.WriteLine("Text returned: " + string.Join(" | ", sLogged));
		}
	}
}
