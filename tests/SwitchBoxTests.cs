using System.Linq;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class SwitchBoxTests
	{
		[Fact]
		public void DvmConnectionCheckPassesOnSeventyFiveOhmsAndFailsOnOneFifty()
		{
			// Three replies per check: the first check reads 75 and passes, the second reads 150
			// and fails.
			using (Station oStation = new Station("1", "REAR", "75", "1", "REAR", "150"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				Assert.True(oStation.Run(() => oBoxes.ConnectionCheck("DVM", "I")));
				string sOut = oStation.Output;
				// Only presence is checked, not order; box 1 is GPIB0::9, box 2 is GPIB0::10, and
				// the DVM is GPIB0::22.
				foreach (string sLine in new[] { "GPIB0::9::INSTR << CLOSE 101", "GPIB0::10::INSTR << CLOSE 400", "GPIB0::10::INSTR << CLOSE 412",
					"GPIB0::10::INSTR << CLOSE 500", "GPIB0::10::INSTR << CLOSE 510", "GPIB0::22::INSTR << MEAS:RES?" })
					Assert.Contains(sLine, sOut);
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("DVM", "I")));
			}
		}

		[Fact]
		public void ScopeConnectionCheckPassesNearFiftyKilohertzOnlyOnTheCalibrator()
		{
			// The first check reads 50400 and passes; the second reads 51000 and fails.
			using (Station oStation = new Station("50400", "0.5", "51000", "0.5"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				Assert.True(oStation.Run(() => oBoxes.ConnectionCheck("Scope", "Calibrator")));
				foreach (string sLine in new[] { ":VIEW CHAN2", ":CHAN2:COUP DCF", ":MEAS:SOUR CHAN2", ":MEAS:FREQ?" })
					Assert.Contains("GPIB0::7::INSTR << " + sLine + "\n", oStation.Output);
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("Scope", "Calibrator")));
				Assert.Equal("", oStation.sBoxes);
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("Scope", "I")));
				Assert.Equal("Unrecognized measurement instrument\n", oStation.sBoxes);
			}
		}

		/// <summary>
		/// Prefixes that Sent lines from the two switch boxes begin with.
		/// </summary>
		const string Box1 = "GPIB0::9::INSTR << ", Box2 = "GPIB0::10::INSTR << ";
		/// <summary>
		/// Six CRESET commands, four on box 1 and two on box 2, which routing issues before any
		/// CLOSE.
		/// </summary>
		static readonly string[] Reset = { Box1 + "CRESET 1", Box1 + "CRESET 2", Box1 + "CRESET 3", Box1 + "CRESET 4", Box2 + "CRESET 4", Box2 + "CRESET 5" };

		[Fact]
		public void ConnectDutToTestStationResetsBothBoxesThenRoutesWithOrWithoutCet()
		{
			// The one reply, REAR, answers the DVM's ROUTE:TERM? query on the CET path.
			using (Station oStation = new Station("REAR"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				Assert.True(oBoxes.ConnectDutToTestStation("DVM", "Q", false));
				// Q without CET sends 6 reset lines and 5 CLOSE lines, 11 in all.
				Assert.Equal(Reset.Concat(new[] { Box1 + "CLOSE 101", Box2 + "CLOSE 400", Box2 + "CLOSE 412", Box2 + "CLOSE 500", Box2 + "CLOSE 512" }), oStation.Sent);
				Assert.True(oBoxes.ConnectDutToTestStation("DVM", "Ibar", true));
				// Skip(11) drops the first call's lines, and the CETSender line is cut at its
				// first ';'. Its tail is checked at index 18: 11 earlier lines, then resets 11 to
				// 16, ROUTE:TERM? at 17, CETSender at 18.
				Assert.Equal(Reset.Concat(new[] { "GPIB0::22::INSTR << ROUTE:TERM?", "GPIB0::18::INSTR << SERV:RUN 'C:/Program Files/Agilent/SignalAnalysis/OF Tools/CET/CETSender.exe;",
					Box2 + "CLOSE 412", Box2 + "CLOSE 500", Box2 + "CLOSE 510", Box1 + "CLOSE 101", Box2 + "CLOSE 400" }),
					oStation.Sent.Skip(11).Select(l => l.Contains("CETSender") ? l.Substring(0, l.IndexOf(';') + 1) : l));
				Assert.EndsWith(" PATH A_TO_IBAR'", oStation.Sent[18]);
				Assert.Equal("", oStation.sBoxes);
			}
		}

		[Fact]
		public void UnknownInstrumentOrChannelShowsItsMessageAndFails()
		{
			using (Station oStation = new Station())
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				Assert.False(oStation.Run(() => oBoxes.ConnectDutToTestStation("Meter", "I", false)));
				Assert.False(oStation.Run(() => oBoxes.ConnectDutToTestStation("FuncGen", "Z", false)));
				Assert.False(oStation.Run(() => oBoxes.ConnectCETInputToStationInst("Meter")));
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("Meter", "I")));
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("Source", "Z")));
				// Six lines from five calls, because Source with the bad channel Z shows two
				// boxes.
				Assert.Equal("Unrecognized Switch Box Type\nNot a valid Dut input Channel\nNot a valid Station Instrument\n"
					+ "Unrecognized measurement instrument\nNot a valid Dut input Channel\nBad Connection\n", oStation.sBoxes);
			}
		}

		[Fact]
		public void FuncGenAndSourceChecksPassOnMinusTenAndFailOnMinusEight()
		{
			// Each FuncGen check reads two replies (-10 passes, -8 fails); each Source check reads
			// three.
			using (Station oStation = new Station("1", "-10", "1", "-8", "1", "1", "-10", "1", "1", "-8"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				Assert.True(oBoxes.ConnectionCheck("FuncGen", "I"));
				Assert.Contains("GPIB0::11::INSTR << :VOLT 1.4VPP", oStation.Sent);
				Assert.False(oBoxes.ConnectionCheck("FuncGen", "I"));
				Assert.True(oBoxes.ConnectionCheck("Source", "Q"));
				Assert.Contains("GPIB0::19::INSTR << :POWER:LEVEL -10 dBm", oStation.Sent);
				Assert.Equal("", oStation.sBoxes);
				Assert.False(oStation.Run(() => oBoxes.ConnectionCheck("Source", "Q")));
				// The box text joins the measured value with no space.
				Assert.Equal("The -10dBm is measured-8\n", oStation.sBoxes);
			}
		}

		[Fact]
		public void SourceCheckRetriesWhileBelowMinusTwentyAndGivesUpAfterThreeRetries()
		{
			// answers: setup sweep, source *OPC?, sweep, marker, then a sweep and a marker each retry
			using (Station oStation = new Station("1", "1", "1", "-25", "1", "-15", "1", "1", "1", "-25", "1", "-25", "1", "-25", "1", "-25"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				// A reading of -25 triggers a retry and -15 passes, so the marker is queried
				// twice; the second call reads 4 more markers, 1 first and 3 retries, for 6 in
				// total.
				Assert.True(oBoxes.CheckConncetionToSource("I"));
				Assert.Equal(2, oStation.Sent.Count(l => l.EndsWith("CALC:SPEC:MARK1:Y?")));
				Assert.Equal(Reset, oStation.Sent.Take(Reset.Length));
				Assert.False(oStation.Run(() => oBoxes.CheckConncetionToSource("Qbar")));
				Assert.Equal(6, oStation.Sent.Count(l => l.EndsWith("CALC:SPEC:MARK1:Y?")));
				// StartsWith, since more box text may follow.
				Assert.StartsWith("Qbar channel should measures between -10 to -19 dBm instead of -25dBm", oStation.sBoxes);
			}
		}

		[Fact]
		public void CetProbePowerWritesComeBeforeTheirDvmReadings()
		{
			// The two readings fill dPos and dNeg; FRONT is the DVM terminal reply read during
			// CETP10toDVM.
			using (Station oStation = new Station("1.5", "-1.5", "FRONT"))
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				double dPos = 0, dNeg = 0;
				oBoxes.CheckConnectionCET("OpenI", ref dPos, ref dNeg);
				Assert.Equal(1.5, dPos);
				Assert.Equal(-1.5, dNeg);
				// The last word of each line shows that each probe selection, IVPOS and IVNEG,
				// comes right before its DVM read.
				string[] aSent = oStation.Sent.Select(l => l.Substring(l.LastIndexOf(' ') + 1)).ToArray();
				Assert.Equal(new[] { "LOWV'", "IVPOS'", "MEAS:VOLT:DC?", "IVNEG'", "MEAS:VOLT:DC?" }, aSent);
				oStation.Run(() => oBoxes.CETP10toDVM());
				oBoxes.CloseCETDriver();
				// A FRONT reply makes CETP10toDVM ask for the REAR position.
				Assert.Equal("Switch the DVM button to REAR position\n", oStation.sBoxes);
				Assert.EndsWith("GPIB0::9::INSTR << CLOSE 101", oStation.Sent[6]);
				// CloseCETDriver sends the KILL line.
				Assert.EndsWith("CETSender.exe;KILL'", oStation.Sent[7]);
			}
		}

		[Fact]
		public void ValidateUserEntryIsTrueOnlyForRetry()
		{
			using (Station oStation = new Station())
			{
				SwitchBoxDrivers oBoxes = new SwitchBoxDrivers();
				// Clicking Retry gives true; Cancel gives false.
				Assert.True(oStation.Run(() => oBoxes.ValidateUserEntry(), "Retry"));
				Assert.False(oStation.Run(() => oBoxes.ValidateUserEntry(), "Cancel"));
			}
		}
	}
}
