/*
 * Checks that CETDrivers numbers each CETSender command with an index that counts 0 to 31 and then
 * wraps to 0, and that Run CET Driver sets it back to 0. The 33 answers cover every read, so the
 * last Get IDN returns CET 32.
 */
using System.Linq;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class CETTests
	{
		const string Sender = "GPIB0::18::INSTR << SERV:RUN 'C:/Program Files/Agilent/SignalAnalysis/OF Tools/CET/CETSender.exe;";

		[Fact]
		public void CommandIndexCountsUpWrapsAt32AndRunCetDriverResetsIt()
		{
			using (Station oStation = new Station(Enumerable.Range(0, 33).Select(i => "CET " + i).ToArray()))
			{
				CETDrivers oCET = new CETDrivers();
				IO_Connect oConn = new IO_Connect();
				oCET.WriteCET("MXA", oConn, "Reset CET Driver", "");
				Assert.Equal("CET 0", oCET.ReadCET("MXA", oConn, "Get IDN", ""));
				oCET.WriteCET("Zorro", oConn, "Set Relay Close", "5");
				for (int i = 2; i < 33; i++)
					oCET.ReadCET("Zorro", oConn, "Path status", "");
				Assert.Equal(Sender + "0 IDN?'", oStation.Sent[1]);
				Assert.Equal(Sender + "1 RELAY:CLOSE 5'", oStation.Sent[2]);
				Assert.Equal(Sender + "31 PATH?'", oStation.Sent[32]);
				// The 33rd numbered command is expected to wrap back to index 0.
				Assert.Equal(Sender + "0 PATH?'", oStation.Sent[33]);
				oCET.WriteCET("MXA", oConn, "Run CET Driver", "");
				Assert.Equal("CET 32", oCET.ReadCET("MXA", oConn, "Get IDN", ""));
				Assert.Equal(Sender + "0 IDN?'", oStation.Sent.Last());
			}
		}
	}
}
