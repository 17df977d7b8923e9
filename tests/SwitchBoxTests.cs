using System.Linq;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class SwitchBoxTests
	{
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

		[Fact]
		public void ScopeConnectionCheckPassesNearFiftyKilohertzOnlyOnTheCalibrator()
		{
			using (Station oStation = new Station("50400", "0.5", "51000", "0.5"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				Assert.True(oStation.Run(() => oBoxes.ConnectionCheck("Scope", "Calibrator")));
				foreach (string sLine in new[] { ":VIEW CHAN2", ":CHAN2:COUP DCF", ":MEAS:SOUR CHAN2", ":MEAS:FREQ?" })
					Assert.Contains("GPIB0::7::INSTR << " + sLine + "\n", oStation.Output.Replace("\r", ""));
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("Scope", "Calibrator")));
				Assert.Equal("", oStation.sBoxes);
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("Scope", "I")));
				Assert.Equal("Unrecognized measurement instrument\n", oStation.sBoxes);
			}
		}
	}
}
