using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	/// <summary>
	/// Starts the SOAP stand-in on a free port as every request's proxy, and runs each test in a
	/// fresh folder, where the local sites keep their files.
	/// </summary>
	public class SoapStandIn
	{
		/// <summary>
		/// Unique per fixture, and handed to the server as its data folder; uploads appear under
		/// sData/&lt;host&gt;/..., with the host name as the first folder.
		/// </summary>
		public readonly string sData = Path.Combine(Path.GetTempPath(), "soap-" + Guid.NewGuid().ToString("N"));

		public SoapStandIn()
		{
			// Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
			// the server can bind that port.
			TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
			oFree.Start();
			int iPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
			oFree.Stop();
			// A background thread does not keep the test process alive once the tests finish.
			new Thread(() => SoapServer.Program.Main(new[] { iPort.ToString(), sData })) { IsBackground = true }.Start();
			// Polls up to 50 times at 100 ms, about 5 seconds; if the server never answers, the
			// loop simply ends.
			for (int i = 0; i < 50 && !Listening(iPort); i++) Thread.Sleep(100);
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + iPort);
		}

		static bool Listening(int iPort)
		{
			// A connection succeeds only once the server is accepting; a SocketException means it
			// is not up yet.
			try { new TcpClient("127.0.0.1", iPort).Close(); return true; }
			catch (SocketException) { return false; }
		}
	}

	public class ResultsTests : IClassFixture<SoapStandIn>, IDisposable
	{
		readonly SoapStandIn oServer;
		/// <summary>
		/// Read before the constructor body replaces the current directory.
		/// </summary>
		readonly string sOldDir = Environment.CurrentDirectory;

		public ResultsTests(SoapStandIn oServer)
		{
			this.oServer = oServer;
			// A new folder per test keeps the LOCAL site's files and the result.bin inputs of
			// different tests apart.
			Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = sOldDir;
		}

		static string[] Log(string sSite)
		{
			// Two lines with a count of 2; M1, S1 and T1 come back as the model, serial folder and
			// file name T1.txt.
			return new TestResults().Text(new[] { "line one", "line two" }, 2, sSite, "M1", "S1", "P", "25", "OFFICIAL", "T1", "ST", "SN", "1", 0, "false", false, false);
		}

		[Fact]
		public void TextIsUploadedForAmcAndWrittenLocallyElsewhere()
		{
			using (Station oStation = new Station())
			{
				// AMC uploads the log, which is stored with "\n" line ends.
				Assert.Equal("0", oStation.Run(() => Log("AMC"))[0]);
				string sLog = File.ReadAllText(Path.Combine(oServer.sData, "sfc1.example", "M1", "S1", "T1.txt"));
				Assert.Contains("MODEL:  M1", sLog);
				Assert.Contains("CONTEXT:  PACIFIC_LOGFILE", sLog);
				Assert.Contains("line one\nline two\n", sLog);

				// LOCAL returns three elements and writes under the current directory with "\r\n"
				// line ends.
				Assert.Equal(new[] { "0", "no error found!", "line one\r\nline two\r\n" }, oStation.Run(() => Log("LOCAL")));
				string sLocal = File.ReadAllText(@"LOCAL\M1\S1\T1.txt");
				Assert.Contains("SERIAL_NUMBER:  S1\r\n", sLocal);
				Assert.EndsWith("line one\r\nline two\r\n", sLocal);
				Assert.Equal("", oStation.sBoxes);
			}
		}

		[Theory]
		[InlineData("AMC")]
		[InlineData("LOCAL")]
		public void DutFileIsStoredAndFetchedBack(string sSite)
		{
			using (Station oStation = new Station())
			{
				File.WriteAllBytes("result.bin", new byte[] { 1, 2, 250 });
				File.WriteAllBytes("other.bin", new byte[] { 7 });
				TestResults oResults = new TestResults();
				// Two files under the same model and serial check that each name gets its own
				// bytes back.
				oStation.Run(() => oResults.PutFileInDutData("result.bin", "M1", "S2", "data", "final.bin", sSite));
				oStation.Run(() => oResults.PutFileInDutData("other.bin", "M1", "S2", "data", "second.bin", sSite));
				// The folder name plus a separator is used as the destination prefix; the name and
				// destination arrays pair by index.
				string sBack = Directory.CreateDirectory("back").Name + Path.DirectorySeparatorChar;
				object[] aAnswer = oStation.Run(() => oResults.GetFileFromDutData(new[] { "final.bin", "second.bin" }, new[] { sBack, sBack }, "M1", "S2", sSite));
				Assert.Equal("0", aAnswer[0]);
				Assert.Equal(new byte[] { 1, 2, 250 }, File.ReadAllBytes(Path.Combine("back", "final.bin")));
				Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(Path.Combine("back", "second.bin")));
				Assert.Equal("", oStation.sBoxes);
			}
		}

		[Fact]
		public void MissingDutFileOrFailedUploadShowsItsMessage()
		{
			using (Station oStation = new Station())
			{
				// sBoxes is not cleared between calls, so this first line also opens the pattern
				// checked below.
				oStation.Run(() => new TestResults().PutFileInDutData("absent.bin", "M1", "S1", "data", "final.bin", "AMC"));
				Assert.Equal("File not found\n", oStation.sBoxes);
				// the SFC web service answers "-1" when it cannot store the file
				File.WriteAllBytes("result.bin", new byte[] { 1 });
				// The second box names the remote path that could not be stored.
				oStation.Run(() => new TestResults().PutFileInDutData("result.bin", "M1", "S1", "data", "no-folder/final.bin", "AMC"));
				Assert.Matches("^File not found\n.*no-folder/final.bin.*\n$", oStation.sBoxes);
			}
		}

		[Fact]
		public void PadbDataReachesEachSitesLoaderAndOtherSitesLoadNothingAndShowWhy()
		{
			using (Station oStation = new Station())
			{
				// Single-entry tables keep the expected file text independent of Hashtable
				// ordering.
				Hashtable hKeys = new Hashtable { { "MODEL", "M1" } };
				Hashtable hSet1 = new Hashtable { { "GAIN", "1.5" } };
				Hashtable hSet2 = new Hashtable { { "NOISE", "-150" } };
				PADB oPadb = new PADB();
				oStation.Run(() => oPadb.padbdata("AMC", hKeys, hSet1, hSet2));
				oStation.Run(() => oPadb.padbdata("SOCO", hKeys, hSet1, hSet2));
				oStation.Run(() => oPadb.padbdata("ELSEWHERE", hKeys, hSet1, hSet2));
				// AMC and SOCO each load to a different host, and each host receives exactly one
				// file.
				foreach (string sHost in new[] { "loader-one.example", "loader-two.example" })
				{
					string[] aLoads = Directory.GetFiles(Path.Combine(oServer.sData, sHost));
					Assert.Single(aLoads);
					Assert.Equal("[keys]\nMODEL = M1\n[result set 1]\nGAIN = 1.5\n[result set 2]\nNOISE = -150\n", File.ReadAllText(aLoads[0]));
				}
				Assert.Contains("Manufacturing Site not understood", oStation.Output);
				// Only two loader folders exist, so ELSEWHERE sent nothing.
				Assert.Equal(2, Directory.GetDirectories(oServer.sData, "loader-*").Length);
				Assert.Equal("Manufacturing Site not understood. 'AMC' and 'SOCO' are the only supported.  You sent ELSEWHERE\n", oStation.sBoxes);
			}
		}
	}
}
