/*
 * Runs the source, function generator, scope, power meter, DVM and switch drivers against the
 * DirectIO console. Each test compares the written lines, the values parsed from the answers, and
 * the message-box text for a refused type or code.
 */
using System.Linq;
using Agilent.TMFramework.InstrumentIO;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class InstrumentTests
	{
		[Fact]
		public void SourceSetsFrequencyAndReadsPowerBackInBothForms()
		{
			using (Station oStation = new Station("-10", "8000000"))
			{
				SourceDrivers oSource = new SourceDrivers();
				IO_Connect oConn = new IO_Connect();
				// With the whole connection the source writes to GPIB0::19, while passing
				// _8648D_IOX writes to GPIB0::20; a frequency of 8 goes out as :FREQ 8 MHZ.
				oSource.WriteSourceDriver("E4438C", oConn, "FREQUENCY", 8);
				Assert.Equal(-10, oSource.ReadSourceDriver("E4438C", oConn, "POWER"));
				oSource.WriteSourceDriver("E8257D", oConn._8648D_IOX, "FREQ START", 9);
				// The 8648 read of FREQUENCY is expected to send FREQ:CW? and return the answer
				// 8000000 as a number.
				Assert.Equal(8000000, oSource.ReadSourceDriver("8648", oConn._8648D_IOX, "FREQUENCY"));
				Assert.Equal(new[] { "GPIB0::19::INSTR << :FREQ 8 MHZ", "GPIB0::19::INSTR << POW:LEV?",
					"GPIB0::20::INSTR << :FREQ:STAR 9 MHZ", "GPIB0::20::INSTR << FREQ:CW?" }, oStation.Sent);
				// E8257D is accepted with a single session but refused with the connection object,
				// and N5182 is refused for reads; the Sent count staying at 4 shows that neither
				// call writes.
				oStation.Run(() => oSource.WriteSourceDriver("E8257D", oConn, "FREQUENCY", 8));
				oStation.Run(() => oSource.ReadSourceDriver("N5182", oConn._8648D_IOX, "POWER"));
				Assert.Equal("Type of Source not recognized\nType of Source not recognized\n", oStation.sBoxes);
				Assert.Equal(4, oStation.Sent.Length);
			}
		}

		[Fact]
		public void FunctionGeneratorPresetClearsFirstAndAmplitudeIsSentInVpp()
		{
			using (Station oStation = new Station())
			{
				FuncGenDrivers oGen = new FuncGenDrivers();
				DirectIO oIO = new IO_Connect().FUNCGEN_IOX;
				// Preset is expected to clear the session before *RST, and 33250A sends the
				// amplitude with a VPP suffix; 33220A is refused without any output.
				oGen.FuncGenDriver("33120A", oIO, "Preset", 0);
				oGen.FuncGenDriver("33250A", oIO, "Amplitude", 1.4);
				oStation.Run(() => oGen.FuncGenDriver("33220A", oIO, "Amplitude", 1.4));
				Assert.Equal("GPIB0::11::INSTR clear\nGPIB0::11::INSTR << *RST\nGPIB0::11::INSTR << :VOLT 1.4VPP\n", oStation.Output);
				Assert.Equal("Type of Function Generator not recognized\n", oStation.sBoxes);
			}
		}

		[Fact]
		public void ScopeMeasuresFrequencyAndTakes54542CStringCodes()
		{
			using (Station oStation = new Station("1000.5"))
			{
				ScopeDrivers oScope = new ScopeDrivers();
				DirectIO oIO = new IO_Connect().Scope_IOX;
				Assert.Equal(1000.5, oScope.ScopeDriver("DSO6032A", oIO, "MeasureFrequency", 0));
				oScope.ScopeDriver("54542C", oIO, "TimeSample", "REP");
				oScope.ScopeDriver("54542C", oIO, "DataAcquisitionType", "AVER");
				// 54542C takes TimeSample as a string code and refuses FAST with its own message.
				// DSO6032A, though accepted for MeasureFrequency, gives the type message for
				// TimeSample.
				oStation.Run(() => oScope.ScopeDriver("54542C", oIO, "TimeSample", "FAST"));
				oStation.Run(() => oScope.ScopeDriver("DSO6032A", oIO, "TimeSample", "REP"));
				Assert.Equal(new[] { "GPIB0::7::INSTR << :MEAS:FREQ?", "GPIB0::7::INSTR << TIM:SAMP REP", "GPIB0::7::INSTR << :ACQ:TYPE AVER" }, oStation.Sent);
				Assert.Equal("Unknown Time Sample command sent to Scope\nType of Scope not recognized\n", oStation.sBoxes);
			}
		}

		[Fact]
		public void PowerMeterReadsAndZeroWaitsOnOpc()
		{
			using (Station oStation = new Station("-20.5", "1"))
			{
				PowerMeterDrivers oPM = new PowerMeterDrivers();
				DirectIO oIO = new IO_Connect()._8648D_IOX;
				Assert.Equal(-20.5, oPM.PMDriver("E4418B", oIO, "Meas A", 0));
				// Zero A is expected to wait with *OPC? and read the second answer, 1, which is
				// why the output ends with it.
				oPM.PMDriver("E4419B", oIO, "Zero A", 0);
				Assert.Equal(new[] { "GPIB0::20::INSTR << MEAS1? DEF,DEF,(@1)", "GPIB0::20::INSTR << CAL1:ZERO:AUTO ONCE", "GPIB0::20::INSTR << *OPC?" }, oStation.Sent);
				Assert.EndsWith("GPIB0::20::INSTR >> 1\n", oStation.Output);
				// Channel C is refused as a command and N1911A as a type; three sent lines in
				// total means neither call writes.
				oStation.Run(() => oPM.PMDriver("E4418B", oIO, "Zero C", 0));
				oStation.Run(() => oPM.PMDriver("N1911A", oIO, "Meas A", 0));
				Assert.Equal("Bad Command format\nType of PM not recognized\n", oStation.sBoxes);
				Assert.Equal(3, oStation.Sent.Length);
			}
		}

		[Fact]
		public void DvmReadsWithASessionOrItsOwnAndRoutesRearToZero()
		{
			// Answers are taken in call order: two voltages, then REAR and FRONT for the two route
			// queries, which are expected to read as 0 and 1.
			using (Station oStation = new Station("1.25", "2.5", "REAR", "FRONT"))
			{
				DVMDrivers oDVM = new DVMDrivers();
				DirectIO oIO = new IO_Connect().DVM_IOX;
				Assert.Equal(1.25, oDVM.ReadDVM(oIO, "Measure DC Voltage"));
				// Without a session the read still goes to GPIB0::22, but it sends MEAS:VOLT:DC?
				// with no range, where the session form adds 100.
				Assert.Equal(2.5, oDVM.ReadDVM("Measure DC Voltage"));
				Assert.Equal(0, oDVM.ReadDVM(oIO, "Terminal Route"));
				Assert.Equal(1, oDVM.ReadDVM("Terminal Route"));
				oDVM.WriteDVM("Reset");
				oDVM.WriteDVM(oIO, "MEAS DC");
				Assert.Equal(new[] { "MEAS:VOLT:DC? 100", "MEAS:VOLT:DC?", "ROUTE:TERM?", "ROUTE:TERM?", "*RST", "CONF:VOLT:DC" }.Select(s => "GPIB0::22::INSTR << " + s), oStation.Sent);
				oStation.Run(() => oDVM.ReadDVM(oIO, "Measure Current"));
				oStation.Run(() => oDVM.WriteDVM("MEAS DC"));
				Assert.Equal("Unrecognize Read command request\nUnrecognize Write command request\n", oStation.sBoxes);
				// each call without a session closes the eight sessions it opened
				Assert.Equal(4 * 8, oStation.Output.Split('\n').Count(l => l.EndsWith(" close")));
			}
		}

		[Fact]
		public void SwitchClosesAChannelAndRefusesOtherCodesAndTypes()
		{
			using (Station oStation = new Station())
			{
				SwitchDrivers oSwitch = new SwitchDrivers();
				DirectIO oIO = new IO_Connect()._3499A_IOX;
				// Only CloseChannel with type 34980A is expected to write, with the channel
				// wrapped as (@1001).
				oSwitch.SwitchDriver("34980A", oIO, "CloseChannel", "1001");
				oStation.Run(() => oSwitch.SwitchDriver("34980A", oIO, "OpenChannel", "1001"));
				oStation.Run(() => oSwitch.SwitchDriver("3499A", oIO, "CloseChannel", "1001"));
				Assert.Equal(new[] { "GPIB0::9::INSTR << :ROUTe:CLOSe (@1001)" }, oStation.Sent);
				Assert.Equal("Unknown command sent to Switch\nType of Switch not recognized\n", oStation.sBoxes);
			}
		}
	}
}
