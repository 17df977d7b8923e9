using System.Linq;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class StationTests
	{
		[Fact]
		public void IO_ConnectOpensEachSessionFromTheSettingsAndClosesThemAll()
		{
			using (Station oStation = new Station())
			{
				IO_Connect oConn = new IO_Connect();
				oConn.DVM_IOX.WriteLine("*IDN?");
				oConn.CloseConnections(false);
				Assert.Equal("GPIB0::22::INSTR << *IDN?\n", oStation.Output.Replace("\r", ""));
				oConn.CloseConnections(true);
				string[] aClosed = oStation.Output.Replace("\r", "").Split('\n').Where(l => l.EndsWith(" close")).ToArray();
				Assert.Equal(new[] { "GPIB0::18::INSTR close", "GPIB0::22::INSTR close", "GPIB0::9::INSTR close", "GPIB0::10::INSTR close",
					"GPIB0::11::INSTR close", "GPIB0::19::INSTR close", "GPIB0::7::INSTR close", "GPIB0::20::INSTR close" }, aClosed);
			}
		}

		[Fact]
		public void DvmConnectionCheckPassesOnSeventyFiveOhmsAndFailsOnOneFifty()
		{
			using (Station oStation = new Station("1", "REAR", "75", "1", "REAR", "150"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				Assert.True(oStation.Run(() => oBoxes.ConnectionCheck("DVM", "I")));
				string sOut = oStation.Output;
				foreach (string sLine in new[] { "GPIB0::9::INSTR << CLOSE 101", "GPIB0::10::INSTR << CLOSE 400", "GPIB0::10::INSTR << CLOSE 412",
					"GPIB0::10::INSTR << CLOSE 500", "GPIB0::10::INSTR << CLOSE 510", "GPIB0::22::INSTR << MEAS:RES?" })
					Assert.Contains(sLine, sOut);
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("DVM", "I")));
			}
		}
	}
}
