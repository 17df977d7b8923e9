/*
 * Drives the analyzer methods of StationDrivers on the DUT session. The tests check the exact
 * command lines each analyzer type writes, the values returned from the answers given to Station,
 * and the message-box text for an unrecognized type or code.
 */
using System.Linq;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class AnalyzerTests
	{
		/// <summary>
		/// Prefix of each line written to the DUT session at GPIB0::18, in the "&lt;resource&gt;
		/// &lt;&lt; &lt;text&gt;" form that DirectIO prints.
		/// </summary>
		const string Dut = "GPIB0::18::INSTR << ";

		[Fact]
		public void EachAnalyzerTypeGetsItsCommandsAndMarkerReadsReturnTheAnswer()
		{
			using (Station oStation = new Station("-10.5", "-12.25"))
			{
				StationDrivers oSA = new StationDrivers();
				IO_Connect oConn = new IO_Connect();
				// The same CF code with 8 is expected to give CF 8MHZ for 6x but :FREQ:CENTER 8
				// MHZ for both PSA and MXA.
				oSA.SADriver("6x", oConn.DUT_IOX, "CF", 8);
				oSA.SADriver("PSA", oConn.DUT_IOX, "CF", 8);
				oSA.SADriver("MXA", oConn.DUT_IOX, "CF", 8);
				oSA.SADriver("MXA", oConn.DUT_IOX, "BbiqInputImpedance", "SE50");
				Assert.Equal(-10.5, oSA.SADriver("MXA", oConn.DUT_IOX, "MarkerReadBASIC", 0));
				// WriteSADriver takes the whole connection instead of a session; an analyzer type
				// of Zorro is expected to be accepted, and the span goes out as :FREQ:SPAN 2 MHZ.
				oSA.WriteSADriver("Zorro", oConn, "Span", "2");
				// The second marker read is expected to return the second answer, -12.25, so the
				// answers are consumed in call order.
				Assert.Equal(-12.25, oSA.ReadSADriver("MXA", oConn, "MarkerReadBASIC", ""));
				Assert.Equal(new[] { Dut + "CF 8MHZ", Dut + ":FREQ:CENTER 8 MHZ", Dut + ":FREQ:CENTER 8 MHZ", Dut + "INP:IMP:IQ U50",
					Dut + "CALC:SPEC:MARK1:Y?", Dut + ":FREQ:SPAN 2 MHZ", Dut + "CALC:SPEC:MARK1:Y?" }, oStation.Sent);
			}
		}

		[Fact]
		public void QChannelOneMegaOhmSingleEndedSelectsTheQInputAndTerminationInBothForms()
		{
			using (Station oStation = new Station())
			{
				StationDrivers oSA = new StationDrivers();
				IO_Connect oConn = new IO_Connect();
				oSA.SADriver("MXA", oConn.DUT_IOX, "BbiqQChannelOneMegaOhmsSingleEnded", 0);
				oSA.WriteSADriver("MXA", oConn, "BbiqQChannelOneMegaOhmsSingleEnded", "");
				string[] aLatches = oStation.Sent.Where(l => l.Contains("'BBIQ_IBC IN_") || l.Contains("'BBIQ_IBC T_")).ToArray();
				// Only the text after the last space of each latch line is compared, and the same
				// pair must appear once for SADriver and once for WriteSADriver.
				Assert.Equal(new[] { "IN_1M_Q_P'", "T_25_Q_N'", "IN_1M_Q_P'", "T_25_Q_N'" }, aLatches.Select(l => l.Substring(l.LastIndexOf(' ') + 1)));
			}
		}

		[Fact]
		public void UnknownTypeOrCodeShowsItsMessageAndSendsNothing()
		{
			using (Station oStation = new Station())
			{
				StationDrivers oSA = new StationDrivers();
				IO_Connect oConn = new IO_Connect();
				// N1996 is refused as a type, PSA with a string value for CF also gives the type
				// message, and 6x is refused by ReadSADriver although SADriver accepts it.
				oStation.Run(() => oSA.SADriver("N1996", oConn.DUT_IOX, "CF", 8));
				oStation.Run(() => oSA.SADriver("PSA", oConn.DUT_IOX, "CF", "8"));
				oStation.Run(() => oSA.WriteSADriver("ESA", oConn, "CF", "8"));
				oStation.Run(() => oSA.ReadSADriver("6x", oConn, "MarkerReadBASIC", ""));
				oStation.Run(() => oSA.SADriver("MXA", oConn.DUT_IOX, "NoSuchCode", 0));
				// Four calls fail on the type; only the MXA call with an unknown code gives the
				// command message, and none of the five writes a line.
				Assert.Equal("Type of SA not recognized\nType of SA not recognized\nType of SA not recognized\nType of SA not recognized\nBad Command format\n", oStation.sBoxes);
				Assert.Empty(oStation.Sent);
			}
		}

		[Fact]
		public void BbiqStepCalPollsOpcUntilOneAndStopsOnCalibrationFailed()
		{
			// Answers alternate between an *OPC? result and an error-queue entry. STEP1 reads 0
			// and then 1 with no error, so it polls twice. STEP2 reads 0 and then -231, so it
			// stops after one poll and shows the calibration message.
			using (Station oStation = new Station("0", "+0,\"No error\"", "1", "+0,\"No error\"", "0", "-231,\"Calibration failed\""))
			{
				StationDrivers oSA = new StationDrivers();
				IO_Connect oConn = new IO_Connect();
				oStation.Run(() => oSA.SADriver("MXA", oConn.DUT_IOX, "RunBbiqStepCal", "STEP1"));
				Assert.Equal(2, oStation.Sent.Count(l => l == Dut + "*OPC?"));
				Assert.Equal("", oStation.sBoxes);
				oStation.Run(() => oSA.WriteSADriver("MXA", oConn, "RunBbiqStepCal", "STEP2"));
				Assert.Equal(3, oStation.Sent.Count(l => l == Dut + "*OPC?"));
				// The STEP2 command is third from the end, followed only by its single *OPC? poll
				// and one more line.
				Assert.Equal(Dut + ":CAL:IQ:FLAT:STEP2", oStation.Sent[oStation.Sent.Length - 3]);
				Assert.Equal("There is a calibration error...DUT calibration cannot continue\n", oStation.sBoxes);
			}
		}

		[Fact]
		public void NoiseFigureAndTraceComeBackAndOtherTypesGiveMinusOne()
		{
			using (Station oStation = new Station("5.25", "3", "-1.5,-2,-3.25"))
			{
				StationDrivers oSA = new StationDrivers();
				IO_Connect oConn = new IO_Connect();
				// SADriverReadNIFG returns the answer as text, while GetTraceData first asks for
				// the point count (answer 3) and then parses the comma-separated trace into
				// doubles.
				Assert.Equal("5.25", oSA.SADriverReadNIFG("PSA", oConn.DUT_IOX, "ReadNIFG", 0));
				Assert.Equal(new[] { -1.5, -2, -3.25 }, oSA.GetTraceData("ESA", oConn.DUT_IOX));
				Assert.Equal(new[] { Dut + ":CALC:NFIGure:MARK:Y?", Dut + ":SWE:POIN?", Dut + ":TRAC? TRACE1" }, oStation.Sent);
				// For MXA, GetTraceData is expected to give a one-item array holding -1, and
				// SADriverReadNIFG to give null, each with the type message.
				Assert.Equal(new double[] { -1 }, oStation.Run(() => oSA.GetTraceData("MXA", oConn.DUT_IOX)));
				Assert.Null(oStation.Run(() => oSA.SADriverReadNIFG("MXA", oConn.DUT_IOX, "ReadNIFG", 0)));
				Assert.Equal("Type of SA not recognized\nType of SA not recognized\n", oStation.sBoxes);
			}
		}
	}
}
