/*
 * Opens every session from the settings. CloseConnections(false) is expected to print nothing
 * beyond the one write, and CloseConnections(true) to close eight sessions in the listed resource
 * order.
 */
using System.Linq;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class IO_ConnectTests
	{
		[Fact]
		public void IO_ConnectOpensEachSessionFromTheSettingsAndClosesThemAll()
		{
			using (Station oStation = new Station())
			{
				IO_Connect oConn = new IO_Connect();
				oConn.DVM_IOX.WriteLine("*IDN?");
				oConn.CloseConnections(false);
				Assert.Equal("GPIB0::22::INSTR << *IDN?\n", oStation.Output);
				oConn.CloseConnections(true);
				string[] aClosed = oStation.Output.Split('\n').Where(l => l.EndsWith(" close")).ToArray();
				Assert.Equal(new[] { "GPIB0::18::INSTR close", "GPIB0::22::INSTR close", "GPIB0::9::INSTR close", "GPIB0::10::INSTR close",
					"GPIB0::11::INSTR close", "GPIB0::19::INSTR close", "GPIB0::7::INSTR close", "GPIB0::20::INSTR close" }, aClosed);
			}
		}
	}
}
