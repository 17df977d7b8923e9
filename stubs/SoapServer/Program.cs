/*
 * Stand-in for the factory's two SOAP servers, the SFC web service (sendFile, getFiles) and the
 * PADB loader (load), which can't be had here. It listens on 127.0.0.1 at the port given as its
 * first argument and keeps what it receives in the folder given as its second, one subfolder per
 * host that a request names. Clients reach it as their HTTP proxy (http_proxy=http://127.0.0.1:<port>),
 * so the URLs in the library stay as they are. It reads and answers SOAP 1.1 RPC/encoded messages.
 *
 *   mono SoapServer.exe <port> <folder>
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;

namespace SoapServer
{
	/// <summary>
	/// Serves one request per accepted connection and then closes it. Serve reads the request line
	/// and the headers, answers an Expect header with 100 Continue, and then reads exactly
	/// Content-Length body bytes. Decode turns each parameter into a string, a byte[] or a
	/// List&lt;object&gt;. Dispatch gets the method name and a folder named after the Host header
	/// with its port removed. Dispatch and Load read key lists as flat name, value, name, value
	/// arrays, and an exception inside them becomes the answer { "-1", message }. Encode writes
	/// every answer as one SOAP array that the return element reaches by href. Any other error is
	/// only printed by Main.
	/// </summary>
	public class Program
	{
		const string SoapEnv = "http://schemas.xmlsoap.org/soap/envelope/";
		const string SoapEnc = "http://schemas.xmlsoap.org/soap/encoding/";
		const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";

		public static void Main(string[] args)
		{
			string sFolder = args[1];
			TcpListener oListener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			oListener.Start();
			Console.WriteLine("SOAP stand-in listening on 127.0.0.1:" + args[0] + ", data in " + sFolder);
			while (true)
			{
				using (TcpClient oClient = oListener.AcceptTcpClient())
				{
					try { Serve(oClient.GetStream(), sFolder); }
					catch (Exception e) { Console.WriteLine("SOAP stand-in: " + e.Message); }
				}
			}
		}

		static string ReadLine(Stream oStream)
		{
			StringBuilder sLine = new StringBuilder();
			int c;
			while ((c = oStream.ReadByte()) != -1 && c != '\n')
				if (c != '\r') sLine.Append((char)c);
			return sLine.ToString();
		}

		static void Serve(NetworkStream oStream, string sFolder)
		{
			ReadLine(oStream);
			Dictionary<string, string> hHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (string sLine = ReadLine(oStream); sLine != ""; sLine = ReadLine(oStream))
			{
				int i = sLine.IndexOf(':');
				hHeaders[sLine.Substring(0, i).Trim()] = sLine.Substring(i + 1).Trim();
			}
			if (hHeaders.ContainsKey("Expect"))
			{
				byte[] aContinue = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
				oStream.Write(aContinue, 0, aContinue.Length);
			}
			byte[] aBody = new byte[int.Parse(hHeaders["Content-Length"])];
			for (int n = 0; n < aBody.Length; )
				n += oStream.Read(aBody, n, aBody.Length - n);
			string sHost = hHeaders["Host"].Split(':')[0];

			XmlDocument oRequest = new XmlDocument();
			oRequest.LoadXml(Encoding.UTF8.GetString(aBody));
			XmlElement oBody = (XmlElement)oRequest.GetElementsByTagName("Body", SoapEnv)[0];
			XmlElement oCall = oBody.ChildNodes.OfType<XmlElement>().First();
			List<object> aParams = oCall.ChildNodes.OfType<XmlElement>().Select(p => Decode(oBody, p, null)).ToList();

			object[] aAnswer;
			try { aAnswer = Dispatch(oCall.LocalName, aParams, Path.Combine(sFolder, sHost)); }
			catch (Exception e) { aAnswer = new object[] { "-1", e.Message }; }

			byte[] aReply = Encoding.UTF8.GetBytes(Encode(oCall, aAnswer));
			string sHead = "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + aReply.Length + "\r\nConnection: close\r\n\r\n";
			oStream.Write(Encoding.ASCII.GetBytes(sHead), 0, sHead.Length);
			oStream.Write(aReply, 0, aReply.Length);
		}

		// A value is a string, a byte[] or a List<object>; an element may point to another with href.
		static object Decode(XmlElement oBody, XmlElement oElement, string sItemType)
		{
			string sHref = oElement.GetAttribute("href");
			if (sHref != "")
				oElement = oBody.ChildNodes.OfType<XmlElement>().First(e => e.GetAttribute("id") == sHref.Substring(1));
			string sArrayType = oElement.GetAttribute("arrayType", SoapEnc);
			if (sArrayType != "")
			{
				string sType = sArrayType.Substring(0, sArrayType.IndexOf('['));
				return oElement.ChildNodes.OfType<XmlElement>().Select(e => Decode(oBody, e, sType)).ToList();
			}
			string sXsiType = oElement.GetAttribute("type", Xsi);
			if ((sXsiType != "" ? sXsiType : sItemType ?? "").EndsWith("base64Binary"))
				return Convert.FromBase64String(oElement.InnerText);
			return oElement.InnerText;
		}

		static string Encode(XmlElement oCall, object[] aAnswer)
		{
			bool bStrings = aAnswer.All(a => a is string);
			StringBuilder sXml = new StringBuilder();
			sXml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapEnv + "\" xmlns:soapenc=\"" + SoapEnc
				+ "\" xmlns:xsi=\"" + Xsi + "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\"" + oCall.NamespaceURI
				+ "\"><soap:Body soap:encodingStyle=\"" + SoapEnc + "\"><tns:" + oCall.LocalName + "Response><return href=\"#id1\" /></tns:"
				+ oCall.LocalName + "Response><soapenc:Array id=\"id1\" soapenc:arrayType=\"xsd:" + (bStrings ? "string" : "anyType") + "[" + aAnswer.Length + "]\">");
			foreach (object oItem in aAnswer)
			{
				if (oItem is byte[])
					sXml.Append("<Item xsi:type=\"xsd:base64Binary\">" + Convert.ToBase64String((byte[])oItem) + "</Item>");
				else
					sXml.Append("<Item xsi:type=\"xsd:string\">" + System.Security.SecurityElement.Escape((string)oItem) + "</Item>");
			}
			sXml.Append("</soapenc:Array></soap:Body></soap:Envelope>");
			return sXml.ToString();
		}

		static Dictionary<string, object> Keys(object oKeys)
		{
			List<object> aKeys = (List<object>)oKeys;
			Dictionary<string, object> hKeys = new Dictionary<string, object>();
			for (int i = 0; i + 1 < aKeys.Count; i += 2)
				hKeys[(string)aKeys[i]] = aKeys[i + 1];
			return hKeys;
		}

		static object Value(Dictionary<string, object> hKeys, string sName)
		{
			if (!hKeys.ContainsKey(sName))
				throw new Exception("missing key " + sName);
			return hKeys[sName];
		}

		static string Key(Dictionary<string, object> hKeys, string sName)
		{
			return Value(hKeys, sName) as string;
		}

		// The DUT's folder under the host's: <MODEL>/<SERIAL_NUMBER>.
		static string DutFolder(Dictionary<string, object> hKeys, string sHostFolder)
		{
			return Path.Combine(sHostFolder, Key(hKeys, "MODEL"), Key(hKeys, "SERIAL_NUMBER"));
		}

		static object[] Dispatch(string sMethod, List<object> aParams, string sHostFolder)
		{
			if (sMethod == "load")
				return Load(aParams, sHostFolder);
			Dictionary<string, object> hKeys = Keys(aParams[0]);
			string sContext = Key(hKeys, "CONTEXT");
			if (sMethod == "sendFile" && sContext == "PACIFIC_LOGFILE")
			{
				string sDir = DutFolder(hKeys, sHostFolder);
				string sFile = Path.Combine(sDir, Key(hKeys, "TEST_NAME") + ".txt");
				StringBuilder sText = new StringBuilder();
				foreach (KeyValuePair<string, object> oKey in hKeys)
					sText.Append(oKey.Key + ":  " + oKey.Value + "\n");
				sText.Append(Encoding.ASCII.GetString((byte[])aParams[1]));
				Directory.CreateDirectory(sDir);
				File.AppendAllText(sFile, sText.ToString());
				return new object[] { "0", "text saved to " + sFile, sText.ToString() };
			}
			if (sMethod == "sendFile" && sContext == "SAVE_DUT_FILE")
			{
				string sDir = DutFolder(hKeys, sHostFolder);
				string sFile = Path.Combine(sDir, Key(hKeys, "FILE_NAME"));
				Directory.CreateDirectory(sDir);
				File.WriteAllBytes(sFile, (byte[])aParams[1]);
				return new object[] { "0", "file saved to " + sFile };
			}
			if (sMethod == "getFiles" && sContext == "GET_DUT_FILES")
			{
				string sDir = DutFolder(hKeys, sHostFolder);
				List<object> aAnswer = new List<object> { "0" };
				foreach (string sName in (List<object>)Value(hKeys, "FILE_NAMES"))
				{
					string sFile = Path.Combine(sDir, sName);
					if (!File.Exists(sFile))
						return new object[] { "-1", "no such file: " + sName };
					aAnswer.Add(File.ReadAllBytes(sFile));
				}
				return aAnswer.ToArray();
			}
			return new object[] { "-1", "unknown CONTEXT " + sContext + " for " + sMethod };
		}

		static object[] Load(List<object> aParams, string sHostFolder)
		{
			List<object> aKeys = (List<object>)aParams[0];
			if (aKeys.Count == 0)
				return new object[] { "-1", "no PADB keys" };
			StringBuilder sText = new StringBuilder();
			List<object> aSets = new List<object> { aKeys };
			aSets.AddRange((List<object>)aParams[1]);
			for (int s = 0; s < aSets.Count; s++)
			{
				sText.Append(s == 0 ? "[keys]\n" : "[result set " + s + "]\n");
				foreach (KeyValuePair<string, object> oPair in Keys(aSets[s]))
					sText.Append(oPair.Key + " = " + oPair.Value + "\n");
			}
			Directory.CreateDirectory(sHostFolder);
			string sFile = Path.Combine(sHostFolder, "load-" + (Directory.GetFiles(sHostFolder, "load-*.txt").Length + 1) + ".txt");
			File.WriteAllText(sFile, sText.ToString());
			return new object[] { "0", "loaded into " + sFile };
		}
	}
}
