/*
 * Stand-in for the instrument I/O library's DirectIO session, which talks to real GPIB/LAN
 * instruments that can't be had here. Its console plays the instruments: each write prints
 * "<resource> << <text>", each read takes the next line of standard input as the instrument's
 * answer and prints "<resource> >> <answer>". Only the members that the library calls are here.
 */
using System;
using System.Globalization;
using System.IO;

namespace Agilent.TMFramework.InstrumentIO
{
	public class DirectIO
	{
		private string sResource;
		private int iTimeout;

		public DirectIO(string sResourceName, bool bLock, int iTimeoutMs)
		{
			sResource = sResourceName;
			iTimeout = iTimeoutMs;
		}

		public int Timeout
		{
			get { return iTimeout; }
			set { iTimeout = value; }
		}

		public void WriteLine(string sText)
		{
			Console.Out.WriteLine(sResource + " << " + sText);
		}

		public void Write(string sText)
		{
			Console.Out.WriteLine(sResource + " << " + sText);
		}

		public string Read()
		{
			string sAnswer = Console.In.ReadLine();
			if (sAnswer == null)
				throw new IOException("The instrument at " + sResource + " did not answer (I/O timeout after " + iTimeout + " ms)");
			Console.Out.WriteLine(sResource + " >> " + sAnswer);
			return sAnswer;
		}

		public double ReadNumber()
		{
			return double.Parse(Read(), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public short ReadNumberAsInt16()
		{
			return Convert.ToInt16(ReadNumber());
		}

		public double[] ReadListAsDoubleArray()
		{
			string[] aItems = Read().Split(',');
			double[] dValues = new double[aItems.Length];
			for (int i = 0; i < aItems.Length; i++)
				dValues[i] = double.Parse(aItems[i], NumberStyles.Float, CultureInfo.InvariantCulture);
			return dValues;
		}

		public void Clear()
		{
			Console.Out.WriteLine(sResource + " clear");
		}

		public void Close()
		{
			Console.Out.WriteLine(sResource + " close");
		}
	}
}
