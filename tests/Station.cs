using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CXACommonCodeLib.Tests
{
	/// <summary>
	/// Plays the instruments through the DirectIO stand-in's console: the answers go to standard
	/// input, and what the library wrote comes back from standard output. Message boxes that open
	/// meanwhile are closed and their texts kept.
	/// </summary>
	public class Station : IDisposable
	{
		private readonly TextReader oldIn = Console.In;
		private readonly TextWriter oldOut = Console.Out;
		private readonly StringWriter sOut = new StringWriter();
		public string sBoxes = "";

		public Station(params string[] aAnswers)
		{
			Console.SetIn(new StringReader(string.Join("\n", aAnswers) + "\n"));
			Console.SetOut(sOut);
		}

		/// <summary>Everything printed so far, with "\n" line ends.</summary>
		public string Output { get { return sOut.ToString().Replace("\r", ""); } }

		/// <summary>What the library wrote, one "<resource> << <text>" line each, in order.</summary>
		public string[] Sent { get { return Output.Split('\n').Where(l => l.Contains(" << ")).ToArray(); } }

		/// <summary>Runs a call; each message box it opens is answered with the button named sButton.</summary>
		public T Run<T>(Func<T> fCall, string sButton = "OK")
		{
			Timer oTimer = new Timer { Interval = 100 };
			oTimer.Tick += (s, e) =>
			{
				foreach (Form oForm in Application.OpenForms.Cast<Form>().ToList())
				{
					FieldInfo oText = oForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					sBoxes += (oText != null ? oText.GetValue(oForm) : oForm.Text) + "\n";
					Button oButton = oForm.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == sButton);
					if (oButton != null) oButton.PerformClick(); else oForm.Close();
				}
			};
			oTimer.Start();
			try { return fCall(); }
			finally { oTimer.Stop(); oTimer.Dispose(); }
		}

		public void Run(Action aCall, string sButton = "OK")
		{
			Run<object>(() => { aCall(); return null; }, sButton);
		}

		public void Dispose()
		{
			Console.SetIn(oldIn);
			Console.SetOut(oldOut);
		}
	}
}
