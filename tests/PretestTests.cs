/*
 * Covers PretestLib helpers: reading name = value files, decoding the FPGA revision latch,
 * collecting DUT error-queue entries, and resizing arrays from a start index.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class PretestTests
	{
		[Fact]
		public void EnvAndHeaderFilesGiveTheTrimmedValueNullOrFileNotFound()
		{
			string sFile = Path.GetTempFileName();
			// Spaces around the name, the equals sign and the value are expected to be trimmed,
			// and ReadHeaderFileInfo also trims the name asked for; a name that is absent gives
			// null.
			File.WriteAllText(sFile, "MODEL = N9020A \nSERIAL=  MY1234\n");
			PretestLib oLib = new PretestLib();
			Assert.Equal("N9020A", oLib.ReadEnvFileInfo(sFile, "MODEL"));
			Assert.Equal("MY1234", oLib.ReadHeaderFileInfo(sFile, " SERIAL "));
			Assert.Null(oLib.ReadEnvFileInfo(sFile, "OPTION"));
			string sMissing = sFile + ".absent";
			// A missing file is expected to throw a plain Exception whose message is the path
			// followed by ": File Not Found".
			Assert.Equal(sMissing + ": File Not Found", Assert.Throws<Exception>(() => oLib.ReadHeaderFileInfo(sMissing, "MODEL")).Message);
		}

		[Fact]
		public void FpgaRevisionLatchIsDecodedNibbleByNibble()
		{
			// 4660 is 0x1234, so each hexadecimal digit becomes one dot-separated part: 1.2.3.4.
			using (Station oStation = new Station("4660"))
			{
				Assert.Equal("1.2.3.4", new PretestLib().ReadFPGARevision(new IO_Connect().DUT_IOX, "FPGA_REV"));
				Assert.Equal(new[] { "GPIB0::18::INSTR << SERV:LATCH:SEL 'FPGA_REV'", "GPIB0::18::INSTR << SERV:LATCH:VAL?" }, oStation.Sent);
			}
		}

		[Fact]
		public void CheckForErrorsListsTheExcludedCodesOnlyInLoMode()
		{
			// In LO mode the four queries run up to +0. The result is expected to start with -1
			// and the count 4, followed only by the +510 and +46 entries. The ALL call reads the
			// last two answers and is expected to list no entry.
			using (Station oStation = new Station("+510,\"LO unlocked\"", "-100,\"Command error\"", "+46,\"LO fault\"", "+0,\"No error\"",
				"+510,\"LO unlocked\"", "+0,\"No error\""))
			{
				PretestLib oLib = new PretestLib();
				IO_Connect oConn = new IO_Connect();
				Assert.Equal(new[] { "-1", "4", "+510,\"LO unlocked\"", "+46,\"LO fault\"", null }, oLib.CheckForErrors(oConn.DUT_IOX, "LO").Take(5));
				Assert.Equal(4, oStation.Sent.Length);
				Assert.Equal(new[] { "1", "2", null }, oLib.CheckForErrors(oConn.DUT_IOX, "ALL").Take(3));
			}
		}

		[Fact]
		public void ResizeArrayGrowsKeepingItemsOrKeepsLengthItemsFromStart()
		{
			PretestLib oLib = new PretestLib();
			string[] aNames = { "a", "b" };
			// Items from the start index on are kept and new slots get the default value. A
			// shorter length cuts from the end: { 1, 2, 3, 4 } with length 2 from index 1 gives {
			// 2, 3 }.
			oLib.ResizeArray(ref aNames, 3, 0);
			Assert.Equal(new[] { "a", "b", null }, aNames);
			string[] aLetters = { "a", "b", "c" };
			oLib.ResizeArray(ref aLetters, 5, 1);
			Assert.Equal(new[] { "b", "c", null, null, null }, aLetters);
			int[] aCounts = { 1, 2, 3, 4 };
			oLib.ResizeArray(ref aCounts, 2, 1);
			Assert.Equal(new[] { 2, 3 }, aCounts);
			double[] aValues = { 1.5 };
			oLib.ResizeArray(ref aValues, 2, 0);
			Assert.Equal(new[] { 1.5, 0 }, aValues);
			// From { 2, 3 }, start 1 keeps only 3 and pads to length 3 with zeros.
			oLib.ResizeArray(ref aCounts, 3, 1);
			Assert.Equal(new[] { 3, 0, 0 }, aCounts);
			double[] aLevels = { 1.5, 2.5 };
			oLib.ResizeArray(ref aLevels, 3, 1);
			Assert.Equal(new[] { 2.5, 0, 0 }, aLevels);
		}
	}
}
