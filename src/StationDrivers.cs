/*
 * Turns named operation codes into command text for several spectrum analyzer types and writes it
 * over an instrument connection, returning a value only for codes that query one. Each method
 * except the constructor sets a 300000 timeout on its connection, chooses a command set by exact,
 * case-sensitive match on the analyzer type string, then walks an if/else chain on the operation
 * code. Codes that must finish before the caller goes on follow the command with *OPC? (DONE? for
 * 6x) and read the reply, which blocks. The class keeps no state; unrecognized types show a modal
 * message box and the method returns 0, null or a one-element {-1} array.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Web;
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib
{
	/// <summary>
	/// Has no fields, so every method works only through the connection passed to it and nothing
	/// carries over from one call to the next; one instance can drive any number of analyzers.
	/// </summary>
	public class StationDrivers
	{
		public StationDrivers()
		{
		}

		/// <summary>
		/// Main dispatcher for numeric parameters. sSAType selects one of three command sets ("6x",
		/// "PSA"/"ESA", "Zorro"/"MXA") and sCode selects one branch in that set. Both are compared
		/// with ==, so the match is exact and case-sensitive: "span" or "Span " falls to the else
		/// branch. dParam is used only by codes that need a value; the rest leave it alone.
		/// </summary>
		public double SADriver(string sSAType, DirectIO IO_Conn, string sCode, double dParam)
		{
			// Returned unchanged by every code that only writes, by empty branches, and after an
			// error message box, so a caller cannot tell a real reading of 0.0 from no reading at
			// all.
			double dValue = 0.0;

				// Set on every call, even when sSAType is not recognized, and not restored
				// afterwards, so the connection keeps this timeout for whatever uses it next. It
				// also bounds every Read below, including the waits after *OPC? and DONE?.
				IO_Conn.Timeout = 300000;

				// The 6x set uses short commands without the colon-separated SCPI tree, and units
				// are glued to the number with no space.
				if (sSAType == "6x")
				{
                    if (sCode == "Span")
                    {
                        // Convert.ToString uses the current culture's number format. With dParam =
                        // 100 the line sent is "SP100MHZ".
                        IO_Conn.WriteLine("SP" + System.Convert.ToString(dParam) + "MHZ");
                    }
                    else if (sCode == "CF")
                    {
                        // Unlike Span, a space follows the header: dParam = 915 sends "CF 915MHZ".
                        IO_Conn.WriteLine("CF " + System.Convert.ToString(dParam) + "MHZ");
                    }
                    else if (sCode == "Reset")
                    {
                        IO_Conn.WriteLine("*RST");
                        // The DONE? reply is read and thrown away; the Read is there only so the
                        // method does not return until the instrument has answered, which puts the
                        // reset ahead of whatever the caller sends next.
                        IO_Conn.WriteLine("DONE?");
                        IO_Conn.Read();
                    }
                    else if (sCode == "Align All")
                    {

                    }
                    else if (sCode == "TakeSweep")
                    {

                        // Same wait pattern as Reset: the sweep command, then DONE?, then a
                        // blocking Read, so any marker query the caller sends next sees the
                        // finished sweep.
                        IO_Conn.WriteLine("TS");
                        IO_Conn.WriteLine("DONE?");
                        IO_Conn.Read();

                    }
                    else if (sCode == "Single")
                    {
                        // Only switches to single-sweep mode with no completion wait; TakeSweep is
                        // what actually starts a sweep and waits for it.
                        IO_Conn.WriteLine("SNGLS");
                    }
                    else if (sCode == "ContSweep")
                    {
                        IO_Conn.WriteLine("CONTS");
                    }
                    else if (sCode == "RefLev")
                    {
                        // dParam is in dBm here; -10 gives "RL-10DBM".
                        IO_Conn.WriteLine("RL" + System.Convert.ToString(dParam) + "DBM");
                    }
                    else if (sCode == "PeakSearch")
                    {
                        // Moves the marker to the highest point of the trace; the result is read
                        // separately with MarkerRead or MarkerReadx.
                        IO_Conn.WriteLine("MKPK HI");
                    }
                    else if (sCode == "MarkerRead")
                    {
                        IO_Conn.WriteLine("MKA?");
                        dValue = System.Convert.ToDouble(IO_Conn.Read());
                    }
                    else if (sCode == "MarkerReadx")
                    {
                        IO_Conn.WriteLine("MKF?");
                        // Sends the same MKF? query as MarkerCountRead, so on 6x the two codes
                        // return the same reading.
                        dValue = System.Convert.ToDouble(IO_Conn.Read());
                    }
                    else if (sCode == "MarkerCountOn")
                    {
                        // Sets the counter resolution first and then turns counting on; both go
                        // out as separate lines in this order.
                        IO_Conn.WriteLine("MKRCR 1HZ");
                        IO_Conn.WriteLine("MKFC ON");
                    }
                    else if (sCode == "MarkerCountOff")
                    {
                        IO_Conn.WriteLine("MKFC OFF");
                    }
                    else if (sCode == "MarkerCountRead")
                    {
                        IO_Conn.WriteLine("MKF?");
                        // Reads whatever MKF? reports; for it to reflect a count, MarkerCountOn
                        // must have been sent earlier on this connection.
                        dValue = System.Convert.ToDouble(IO_Conn.Read());
                    }
                    else if (sCode == "MarkerToRef")
                    {
                        IO_Conn.WriteLine("MKRL");
                    }
                    else if (sCode == "MarkerToCent")
                    {
                        IO_Conn.WriteLine("MKCF");
                    }
                    else if (sCode == "SetAtten")
                    {
                    }
                    else if (sCode == "SampleDetector")
                    {
                    }
                    else if (sCode == "LogAverage")
                    {
                        // Unlike the rest of the 6x set this line uses the SCPI tree form.
                        IO_Conn.WriteLine(":SENSE:SPEC:AVERAGE:TYPE LOG");
                    }
                    else if (sCode == "SetRBW")
                    {
                    }
                    else if (sCode == "SetSweepTime")
                    {
                    }
                    else if (sCode == "NumberAverages")
                    {
                    }
                    else if (sCode == "AvgOn")
                    {
                    }
                    else if (sCode == "AvgOff")
                    {
                    }
                    else
                    {
                        // Show blocks until the user closes the box; nothing is written to the
                        // instrument and 0.0 is returned. Any code not listed above, including
                        // those only the PSA or Zorro sets know, ends up here for 6x.
                        System.Windows.Forms.MessageBox.Show("Bad Command format");

                    }
				}
				else if((sSAType == "PSA") || (sSAType == "ESA"))
				{
					// dParam will be passed in as MHz.  There is no reason to do the conversion to Hz here
					//first let's check for span setting
					if(sCode == "Span")
					{
						// PSA and ESA share this set. Frequencies get a spaced " MHZ" suffix, so
						// dParam = 100 sends ":FREQ:SPAN 100 MHZ".
						IO_Conn.WriteLine(":FREQ:SPAN " + System.Convert.ToString(dParam) + " MHZ");
					}
					else if(sCode == "Couple AC")
					{
						// Input coupling codes take no parameter; the space inside "Couple AC" is
						// part of the code string and must match exactly.
						IO_Conn.WriteLine(":INP:COUP AC");
					}
					else if(sCode == "Couple DC")
					{
						IO_Conn.WriteLine(":INP:COUP DC");
					}
					else if(sCode == "CF")
					{
						// Same MHz convention as Span: dParam = 2400 sends ":FREQ:CENTER 2400
						// MHZ".
						IO_Conn.WriteLine(":FREQ:CENTER " + System.Convert.ToString(dParam) + " MHZ");
					}
					else if(sCode == "CF UP")
					{
						// UP and DOWN move the center by the step size, which "FREQ STEP" below
						// sets; no value from dParam is used.
						IO_Conn.WriteLine(":FREQ:CENTER UP");
					}
					else if(sCode == "CF DOWN")
					{
						IO_Conn.WriteLine(":FREQ:CENTER DOWN");
					}
					else if(sCode == "FREQ START")
					{
						// Start and stop are set by separate calls; each replaces one end of the
						// sweep independently of the span and center codes.
						IO_Conn.WriteLine(":FREQ:STAR " + System.Convert.ToString(dParam) + " MHZ");
					}
					else if(sCode == "FREQ STOP")
					{
						IO_Conn.WriteLine(":FREQ:STOP " + System.Convert.ToString(dParam) + " MHZ");
					}
					else if(sCode == "FREQ STEP")
					{
						// dParam = 5 makes each CF UP or CF DOWN move the center by 5 MHz.
						IO_Conn.WriteLine(":FREQ:CENT:STEP " + System.Convert.ToString(dParam) + " MHZ");
					}
					else if(sCode == "TakeSweep")
					{
						// make sure that the sweep is completed
						IO_Conn.WriteLine(":INIT");
						IO_Conn.WriteLine("*OPC?");
						// The *OPC? reply is read and discarded; the Read blocks until the sweep
						// started by :INIT completes or the timeout set at entry runs out.
						IO_Conn.Read();
					}
					else if(sCode == "Reset")
					{
						IO_Conn.WriteLine("*RST");
						IO_Conn.WriteLine("*OPC?");
						// Reset here is *RST followed by the *OPC? wait, in place of the DONE?
						// query the 6x set uses.
						IO_Conn.Read();
					}
					else if(sCode == "Align All")
					{
						// Full alignment with the same *OPC? wait, so the call returns only once
						// alignment is done.
						IO_Conn.WriteLine("CAL:ALL");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Single")
					{
						// Single mode here does wait for completion, unlike the 6x Single, which
						// returns immediately.
						IO_Conn.WriteLine("INIT:CONT OFF");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "ContSweep")
					{
						// No wait: continuous sweeping starts and the call returns at once.
						IO_Conn.WriteLine("INIT:CONT ON");
					}
					else if(sCode == "RefLev")
					{
						// No unit suffix is added, so dParam goes out as a bare number in the
						// instrument's default unit; -20 sends "DISP:WINDow:TRACe:Y:RLEVel -20".
						IO_Conn.WriteLine("DISP:WINDow:TRACe:Y:RLEVel " + System.Convert.ToString(dParam));
					}
					else if(sCode == "PeakSearch")
					{
						// Only the search is sent; the Zorro/MXA set turns the marker on first,
						// this set does not.
						IO_Conn.WriteLine("CALC:MARK:MAX");
					}
                    else if (sCode == "CenterMarker")
                    {
                        // Places the marker at the fixed position 301 whatever dParam holds.
                        IO_Conn.WriteLine("CALC:MARK:X POS 301");
                    }
					else if(sCode == "MarkerRead")
					{
						IO_Conn.WriteLine("CALC:MARK:Y?");
						// Marker amplitude, parsed the same way as in the 6x set.
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "MarkerReadx")
					{
						IO_Conn.WriteLine("CALC:MARK:X?");
						// Marker frequency (the X axis value) rather than amplitude.
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "MarkerCountOn")
					{
						// Frequency counting is switched on and off by separate codes;
						// MarkerCountRead reads the counted value through its own query.
						IO_Conn.WriteLine("CALC:MARK:FCO ON");
					}
					else if(sCode == "MarkerCountOff")
					{
						IO_Conn.WriteLine("CALC:MARK:FCO OFF");
					}
					else if(sCode == "MarkerCountRead")
					{
						IO_Conn.WriteLine("CALC:MARK:FCO:X?");
						// Reads the counted frequency, which differs from MarkerReadx in this set
						// because a different query is sent.
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "MarkerToRef")
					{
						// Marker-to-reference and marker-to-center take no parameter and act on
						// the marker's current position.
						IO_Conn.WriteLine("CALC:MARK:RLEV");
					}
					else if(sCode == "MarkerToCent")
					{
						IO_Conn.WriteLine("CALC:MARK:CENT");
					}
                    else if (sCode == "MarkerOff")
                    {
                        // The three marker codes below switch the marker off or set its mode; they
                        // send no position or value.
                        IO_Conn.WriteLine("CALC:MARK:STAT OFF");
                    }
                    else if (sCode == "MarkerNormal")
                    {
                        IO_Conn.WriteLine("CALC:MARK:MODE POS");
                    }
                    else if (sCode == "MarkerDelta")
                    {
                        // Delta mode; the Zorro/MXA set sends the spelled-out form DELTA for the
                        // same code.
                        IO_Conn.WriteLine("CALC:MARK:MODE DELT");
                    }
					else if(sCode == "SetAtten")
					{
						// Attenuation goes out with no unit, so dParam is in the instrument's
						// default unit.
						IO_Conn.WriteLine(":SENSE:POWer:RF:ATT " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SampleDetector")
					{
						IO_Conn.WriteLine(":SENSE:DET SAMPLE");
					}
					else if(sCode == "PeakDetector")
					{
						IO_Conn.WriteLine(":SENSE:DET POSitive");
					}
					else if(sCode == "LogAverage")
					{
						IO_Conn.WriteLine(":SENSE:AVERAGE:TYPE LOG");
					}
					else if(sCode == "SetRBW")
					{
						// RBW and VBW also have no unit suffix; a dParam of 100000 goes out as
						// "100000" and is read in the default unit.
						IO_Conn.WriteLine(":SENSE:BWIDTH:RES " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SetVBW")
					{
						IO_Conn.WriteLine(":SENSE:BWIDTH:VID " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SetSweepTime")
					{
						// Sweep time as a bare number, in the instrument's default unit.
						IO_Conn.WriteLine(":SWEEP:TIME " + System.Convert.ToString(dParam));
					}
					else if(sCode == "NumberAverages")
					{
						// Convert.ToString keeps any fraction, so dParam = 16 sends "16" and 16.5
						// sends "16.5"; no rounding to a whole count takes place.
						IO_Conn.WriteLine(":SENSE:AVERAGE:COUNT " + System.Convert.ToString(dParam));
					}
					else if(sCode == "AvgOn")
					{
						IO_Conn.WriteLine(":SENSE:AVERAGE ON");
					}
					else if(sCode == "AvgOff")
					{
						IO_Conn.WriteLine(":SENSE:AVERAGE OFF");
					}
					else if(sCode == "MaxHold")
					{
						// MaxHold and ClearWrite switch the trace mode between holding maximums
						// and plain writing.
						IO_Conn.WriteLine(":TRAC:MODE MAXH");
					}
					else if(sCode == "ClearWrite")
					{
						IO_Conn.WriteLine(":TRAC:MODE WRIT");
					}
					else if(sCode == "ExtReference")
					{
						// Sets the expected external reference frequency, fixed at 10 MHz, before
						// switching the reference source to external, so the frequency is already
						// in place when the switch takes effect.
						IO_Conn.WriteLine(":SENSe:ROSCillator:EXTernal:FREQuency 10 MHz");
						IO_Conn.WriteLine(":SENSe:ROSCillator:SOURce EXTernal");
					}
					else if(sCode == "IntReference")
					{
						IO_Conn.WriteLine(":SENSe:ROSCillator:SOURce INTernal");
					}
					else if(sCode == "SetNFIGModeNoiseFigure")
					{
						// Selects the noise figure mode; none of the SetNFIG codes that follow
						// selects it themselves.
						IO_Conn.WriteLine(":INST NFIGURE");
					}
					else if(sCode == "SetNFIGFrequencyCenter")
					{
						// NFIG center and span have no unit suffix, unlike Span and CF in this
						// set, so dParam goes out in the instrument's default unit.
						IO_Conn.WriteLine(":NFIG:FREQ:CENT " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SetNFIGSpan")
					{
						IO_Conn.WriteLine(":NFIG:FREQ:SPAN " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SetNFIGDUTDownConvert")
					{
						// This line has no leading colon, unlike its neighbors; the next two codes
						// set sideband and the frequency context for the same down-converting
						// setup.
						IO_Conn.WriteLine("CONF:MODE:DUT DOWNC");
					}
					else if(sCode == "SetNFIGLSB")
					{
						IO_Conn.WriteLine(":CONF:MODE:DOWN:LOSC:OFFS LSB");
					}
					else if(sCode == "SetNFIGCONTextIF")
					{
						IO_Conn.WriteLine(":CONF:MODE:SYST:FREQ:CONT IF");
					}
					else if(sCode == "SetNFIGExtLOFrequency")
					{
						// External LO frequency as a bare number, with no unit.
						IO_Conn.WriteLine(":CONF:MODE:DOWN:LOSC:FREQ " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SetNFIGAverageOFF")
					{
						IO_Conn.WriteLine(":NFIG:AVER OFF");
					}
					else if(sCode == "SetNFIGAverageON")
					{
						IO_Conn.WriteLine(":NFIG:AVER ON");
					}
					else if(sCode == "SetNFIGAverageCount")
					{
						// Average count in the NFIG tree; like NumberAverages, a fractional dParam
						// is sent as written.
						IO_Conn.WriteLine(":NFIG:AVER:COUN " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SetNFIGMarkerNormal")
					{
						IO_Conn.WriteLine(":CALC:NFIG:MARK:MODE POS");
					}
					else if(sCode == "ReadNIFG")
					{
						IO_Conn.WriteLine(":CALC:NFIGure:MARK:Y?");
						// Returns the noise figure marker value as a double; SADriverReadNIFG
						// sends the same query but returns the raw reply text.
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else
					{
                        // Unknown code for PSA/ESA: message box, nothing written, 0.0 returned.
                        System.Windows.Forms.MessageBox.Show("Bad Command format");

					}
				}
				else if((sSAType == "Zorro") || (sSAType == "MXA"))
				{
					// dParam will be passed in as MHz.  There is no reason to do the conversion to Hz here
					//first let's check for span setting
					if(sCode == "Span")
					{
						// Zorro and MXA share this set. Span and CF follow the same MHz convention
						// as PSA.
						IO_Conn.WriteLine(":FREQ:SPAN " + System.Convert.ToString(dParam) + " MHZ");
					}
					else if(sCode == "CF")
					{
						IO_Conn.WriteLine(":FREQ:CENTER " + System.Convert.ToString(dParam) + " MHZ");
					}
					else if(sCode == "Reset")
					{
						// Reset here sends SYST:PRES:PERS, not *RST, then waits with *OPC?.
						IO_Conn.WriteLine("SYST:PRES:PERS");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Clear Errors")
					{
						// *CLS followed by the *OPC? wait, so the status clear is done before the
						// call returns.
						IO_Conn.WriteLine("*CLS");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Align All")
					{
						IO_Conn.WriteLine("CAL:ALL");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Auto Align Partial")
					{
						// Each alignment code writes one command and then waits on *OPC?, so a
						// caller that sends "Auto Align Off" and then measures does not race the
						// setting.
						IO_Conn.WriteLine("CAL:AUTO PART");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Align LO")
					{
							// Each Align LO line carries one extra level of indentation; the
							// commands and the wait are the same pattern as the other alignment
							// codes.
							IO_Conn.WriteLine("SERV:CAL:PIEC 'LO'");
							IO_Conn.WriteLine("*OPC?");
							IO_Conn.Read();
					}
					else if(sCode == "Auto Align Off")
					{
						// The switch-off and switch-on codes both wait on *OPC?.
						IO_Conn.WriteLine("CAL:AUTO OFF");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Auto Align On")
					{
						IO_Conn.WriteLine("CAL:AUTO ON");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "TakeSweep")
					{
						// Triggers a sweep and blocks on *OPC? until it completes.
						IO_Conn.WriteLine(":INIT");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Single")
					{
						// Switches to single sweep and waits; ContSweep below does not wait.
						IO_Conn.WriteLine("INIT:CONT OFF");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "ContSweep")
					{
						IO_Conn.WriteLine("INIT:CONT ON");
					}
					else if(sCode == "BandLock")
					{
						// dParam is formatted as plain text, so 2 sends "SERV:SWE:HBAND:LOCK 2";
						// the *OPC? wait follows.
						IO_Conn.WriteLine("SERV:SWE:HBAND:LOCK " + System.Convert.ToString(dParam));
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "WallabyBandLock")
					{
						// Same pattern as BandLock with a different command.
						IO_Conn.WriteLine("SERV:SWE:LOB:LOCK " + System.Convert.ToString(dParam));
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PNOptAuto")
					{
						// The auto setting and the two fixed choices (1 and 2) below each wait on
						// *OPC?.
						IO_Conn.WriteLine(":FREQ:SYNT:AUTO 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PNOptWide")
					{
						IO_Conn.WriteLine(":FREQ:SYNT 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PNOptNarrow")
					{
						IO_Conn.WriteLine(":FREQ:SYNT 2");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "IFGainHigh")
					{
						// IF gain codes: High and Manual write a fixed setting, Auto hands the
						// choice back; each waits on *OPC?.
						IO_Conn.WriteLine(":IF:GAIN:SWEP 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "IFGainAuto")
					{
						IO_Conn.WriteLine(":IF:GAIN:SWEP:AUTO 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "IFGainManual")
					{
						// Manual is the auto flag set to 0; the gain level itself is left as it
						// was.
						IO_Conn.WriteLine(":IF:GAIN:SWEP:AUTO 0");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PreampOff")
					{
						// Preamp off; the two On codes that follow enable the preamp first and
						// then choose its band before the *OPC? wait.
						IO_Conn.WriteLine(":POW:GAIN 0");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PreampOnLow")
					{
						// Enable, then band, then *OPC?; the band line comes after the enable
						// line.
						IO_Conn.WriteLine(":POW:GAIN 1");
						IO_Conn.WriteLine(":POW:GAIN:BAND LOW");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PreampOnFull")
					{
						IO_Conn.WriteLine(":POW:GAIN 1");
						IO_Conn.WriteLine(":POW:GAIN:BAND FULL");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "RefLev")
					{
						// Bare number as in the PSA set.
						IO_Conn.WriteLine("DISP:WINDow:TRACe:Y:RLEVel " + System.Convert.ToString(dParam));
					}
					else if(sCode == "PeakSearch")
					{
						// Marker state is switched on before the peak search, so the search has a
						// marker to move even after a reset.
						IO_Conn.WriteLine("CALC:MARK:STAT ON");
						IO_Conn.WriteLine("CALC:MARK:MAX");
					}
					else if(sCode == "MarkerRead")
					{
						IO_Conn.WriteLine("CALC:MARK:Y?");
						// Marker reads are parsed as in the other sets; a non-numeric reply throws
						// FormatException.
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "MarkerReadx")
					{
						IO_Conn.WriteLine("CALC:MARK:X?");
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "ReferenceSourceExt")
					{
						// External and internal reference selection; unlike the PSA ExtReference,
						// no external frequency is set here.
						IO_Conn.WriteLine(":SENSE:ROSC:SOUR EXT");
					}
					else if(sCode == "ReferenceSourceInt")
					{
						IO_Conn.WriteLine(":SENSE:ROSC:SOUR INT");
					}
					else if(sCode == "50Cal")
					{
						// Switches the input feed to the alignment reference and then picks which
						// reference, then waits; 4800Cal differs only in the reference named, and
						// RF below switches the feed back.
						IO_Conn.WriteLine(":FEED AREF");
						IO_Conn.WriteLine(":FEED:AREF REF50");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "4800Cal")
					{
						IO_Conn.WriteLine(":FEED AREF");
						IO_Conn.WriteLine(":FEED:AREF REF4800");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "RF")
					{
						// Returns the input feed to RF and waits for it to take effect.
						IO_Conn.WriteLine(":FEED RF");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "BbiqResetAllSignalPathLatches")
					{
						// Each SEL line picks a latch by name and the VAL line right after it
						// writes that latch, so the pairs must stay together and in order. This
						// code writes 0 to 22 latches: 8 IN, 8 OUT, 4 T_25 and the 2 gain
						// controls.
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_P'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_N'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_P'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_N'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_I_P'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_I_N'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_Q_P'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_Q_N'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 0");
						// Blocks the calling thread for 5000 ms after the last latch write; every
						// latch-setting code in this set ends the same way.
						Thread.Sleep(5000);
					}
                    else if (sCode == "BbiqIChannelFiftyOhmsDifferential")
					{	
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
  						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
                    else if (sCode == "BbiqQChannelFiftyOhmsDifferential")
					{	
						// Q-only counterpart of the code above: IN_50_Q_P and IN_50_Q_N plus the
						// same four OUT_50 latches.
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
  						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
                    else if (sCode == "BbiqIChannelOneMegaOhmsDifferential")
					{	
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
  						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
                    else if (sCode == "BbiqQChannelOneMegaOhmsDifferential")
					{	
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
  						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
                    else if (sCode == "BbiqIChannelFiftyOhmsSingleEnded")
					{	
						// Single-ended variants set only the _P input latch, the four OUT_50
						// latches and one T_25 _N latch; the other input latches keep their
						// previous values.
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
                        // This select line uses the SERV:LATCH:SEL spelling rather than
                        // SERV:LATC:SEL; the VAL after it writes 1.
                        IO_Conn.WriteLine("SERV:LATCH:SEL 'BBIQ_IBC T_25_I_N'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
                    else if (sCode == "BbiqQChannelFiftyOhmsSingleEnded")
					{	
						// Q single-ended at 50 ohms: IN_50_Q_P, the four OUT_50 latches, then
						// T_25_Q_N.
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATCH:SEL 'BBIQ_IBC T_25_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
                    else if (sCode == "BbiqIChannelOneMegaOhmsSingleEnded")
					{	
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
                    else if (sCode == "BbiqQChannelOneMegaOhmsSingleEnded")
					{	
						// Q single-ended at 1 megohm: IN_1M_Q_P, OUT_50_I_P, OUT_50_I_N,
						// OUT_1M_Q_P, OUT_50_Q_N, then T_25_Q_N.
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_P'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						IO_Conn.WriteLine("SERV:LATCH:SEL 'BBIQ_IBC T_25_Q_N'");
						IO_Conn.WriteLine("SERV:LATCH:VAL 1");
						Thread.Sleep(5000);	
					}
					else if(sCode == "BbiqIChannelOnly")
					{
						// These three codes choose the feed and IQ type without touching any latch
						// and without the 5000 ms pause.
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
					}
					else if(sCode == "BbiqQChannelOnly")
					{
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
					}
					else if(sCode == "BbiqIQChannel")
					{
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IQ");
					}
					else if(sCode == "ModeBASIC")
					{
						// Selects the BASIC mode; the BASIC codes below write under the SPEC trees
						// and none of them selects the mode itself.
						IO_Conn.WriteLine("INST:SEL BASIC");
					}
					else if(sCode == "MarkerReadBASIC")
					{
						// Reads marker 1 in the SPEC tree, parsed like the other marker reads.
						IO_Conn.WriteLine("CALC:SPEC:MARK1:Y?");
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "PeakSearchBASIC")
					{
						IO_Conn.WriteLine("CALC:SPEC:MARK1:STAT ON");
						IO_Conn.WriteLine("CALC:SPEC:MARK1:MAX");
					}
					else if(sCode == "SpanBASIC")
					{
						// dParam in MHz with " MHz" appended: 10 sends "SENS:SPEC:FREQ:SPAN 10
						// MHz".
						IO_Conn.WriteLine("SENS:SPEC:FREQ:SPAN " + System.Convert.ToString(dParam) + " MHz");
					}
					else if(sCode == "RefLevelBASIC")
					{
						// Reference level, RBW and average state and count all go out as bare
						// numbers with no unit.
						IO_Conn.WriteLine("DISP:SPEC:VIEW1:WIND1:TRAC:Y:RLEV " + System.Convert.ToString(dParam));
					}
					else if(sCode == "RbwBASIC")
					{
						IO_Conn.WriteLine("SENS:SPEC:BWID:RES " + System.Convert.ToString(dParam));
					}
					else if(sCode == "AverageStateBASIC")
					{
						// dParam is written as text, so 1 sends "SENS:SPEC:AVER:STAT 1" and 0
						// sends "... 0".
						IO_Conn.WriteLine("SENS:SPEC:AVER:STAT " + System.Convert.ToString(dParam));
					}
					else if(sCode == "AverageCountBASIC")
					{
						IO_Conn.WriteLine("SENS:SPEC:AVER:COUN " + System.Convert.ToString(dParam));
					}
                    else if (sCode == "BbiqIGain")
                    {
                        // Maps a gain factor to a latch value: 1.0→0, 0.5→1, 0.25→2, 0.125→3, so
                        // each halving adds one. The tests use exact == on doubles; these four
                        // values are exact in binary, so literal arguments match, but a computed
                        // value such as 1.0/3 or 0.2 reaches the error box and nothing is written.
                        if (dParam == 1.0)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        }
                        else if (dParam == 0.5)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 1");
                        }
                        else if (dParam == 0.25)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 2");
                        }
                        else if (dParam == 0.125)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 3");
                        }
                        else
                            MessageBox.Show("ERROR- bad I Gain argument sent to driver");
                    }
                    else if (sCode == "BbiqQGain")
                    {
                        // Same factor-to-value mapping and exact comparison as BbiqIGain, applied
                        // to the Q gain control latch.
                        if (dParam == 1.0)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 0");
                        }
                        else if (dParam == 0.5)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 1");
                        }
                        else if (dParam == 0.25)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 2");
                        }
                        else if (dParam == 0.125)
                        {
                            IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
                            IO_Conn.WriteLine("SERV:LATCH:VAL 3");
                        }
                        else
                            MessageBox.Show("ERROR- bad I Gain argument sent to driver");
                    }
                    else if (sCode == "BbiqInputImpedance")
                    {
                        // Only exactly 1.0E6 selects HIGH; any other value, 50 included, sends
                        // LOW.
                        if (dParam == 1.0E6)
                            IO_Conn.WriteLine("INP:IMP:IQ HIGH");
                        else
                            IO_Conn.WriteLine("INP:IMP:IQ LOW");
                    }
                    else if (sCode == "BbiqIQDifferentialInput")
                    {
                        // String concatenation formats the double with the current culture, so 1
                        // sends "INP:IQ:DIFF 1".
                        IO_Conn.WriteLine("INP:IQ:DIFF " + dParam);
                    }
                    else if (sCode == "BbiqGainRangeVoltsQSameAsI")
                    {
                        IO_Conn.WriteLine("SENS:VOLT:IQ:QSAM");
                    }
                    else if (sCode == "BbiqGainRangeVolts")
                    {
                        // dParam = 0.5 sends "SENS:VOLT:IQ:RANGE 0.5 V"; the string overloads add
                        // no " V".
                        IO_Conn.WriteLine("SENS:VOLT:IQ:RANGE " + dParam + " V");
                    }
                    else if (sCode == "BbiqCalibratorOutput")
                    {
                        // 250000 selects IQ250, 50000 selects IQ1 and 0 turns the output off; any
                        // other value sends nothing and shows no message.
                        if (dParam == 250000)
                            IO_Conn.WriteLine("OUTP:IQ:OUTP IQ250");
                        else if (dParam == 50000)
                            IO_Conn.WriteLine("OUTP:IQ:OUTP IQ1");
                        else if (dParam == 0)
                            IO_Conn.WriteLine("OUTP:IQ:OUTP OFF");
                    }
                    else if (sCode == "BbiqIChannelLed")
                    {
                        // The LED codes write dParam as the latch value, so 1 sends
                        // "SERV:LATCH:VAL 1" after the select line.
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC I_ON'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL " + System.Convert.ToString(dParam));
                    }
                    else if (sCode == "BbiqQChannelLed")
                    {
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC Q_ON'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL " + System.Convert.ToString(dParam));
                    }
                    else if (sCode == "BbiqCalibratorLed")
                    {
                        IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC CAL_ON'");
                        IO_Conn.WriteLine("SERV:LATCH:VAL " + System.Convert.ToString(dParam));
                    }
                    else if(sCode == "MarkerCountOn")
                    {
                        // The marker count, marker-to and delta codes match the PSA set except
                        // that DELTA is spelled out.
                        IO_Conn.WriteLine("CALC:MARK:FCO ON");
                    }
                    else if(sCode == "MarkerCountOff")
                    {
                        IO_Conn.WriteLine("CALC:MARK:FCO OFF");
                    }
                    else if(sCode == "MarkerCountRead")
                    {
                        IO_Conn.WriteLine("CALC:MARK:FCO:X?");
                        dValue = System.Convert.ToDouble(IO_Conn.Read());
                    }
                    else if(sCode == "MarkerToRef")
                    {
                        IO_Conn.WriteLine("CALC:MARK:RLEV");
                    }
                    else if(sCode == "MarkerToCent")
                    {
                        IO_Conn.WriteLine("CALC:MARK:CENT");
                    }
                    else if(sCode == "MarkerDelta")
                    {
                        // Delta mode in full spelling.
                        IO_Conn.WriteLine("CALC:MARK:MODE DELTA");
                    }
                    else if (sCode == "MarkerFuncNoise")
                    {
                        // Switches the marker function to noise; this code exists only in this
                        // set.
                        IO_Conn.WriteLine("CALC:MARK:FUNC NOIS");
                    }
                    else if(sCode == "SetAtten")
					{
                        // These remaining codes send the same lines as their PSA/ESA counterparts.
                        IO_Conn.WriteLine(":SENSE:POWer:RF:ATT " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SampleDetector")
					{
						IO_Conn.WriteLine(":SENSE:DET SAMPLE");
					}
					else if(sCode == "LogAverage")
					{
						IO_Conn.WriteLine(":SENSE:AVERAGE:TYPE LOG");
					}
					else if(sCode == "SetRBW")
					{
                        IO_Conn.WriteLine(":SENSE:BWIDTH:RES " + System.Convert.ToString(dParam));
					}
					else if(sCode == "SetSweepTime")
					{
                        IO_Conn.WriteLine(":SWEEP:TIME " + System.Convert.ToString(dParam));
					}
					else if(sCode == "NumberAverages")
					{
                        IO_Conn.WriteLine(":SENSE:AVERAGE:COUNT " + System.Convert.ToString(dParam));
					}
					else if(sCode == "AvgOn")
					{
						IO_Conn.WriteLine(":SENSE:AVERAGE ON");
					}
					else if(sCode == "AvgOff")
					{
						IO_Conn.WriteLine(":SENSE:AVERAGE OFF");
					}	
					else
					{
						// Unknown code for Zorro/MXA in this overload: message box, nothing
						// written, 0.0 returned.
						System.Windows.Forms.MessageBox.Show("Bad Command format");
					}

				}
				else
				{
                    // Any sSAType other than the five names checked, including a null one, lands
                    // here.
                    System.Windows.Forms.MessageBox.Show("Type of SA not recognized");
				}
				
			

			// Holds a parsed reading only when one of the read codes ran; otherwise 0.0.
			return dValue;

		}


		/// <summary>
		/// Returns the noise figure marker reply as raw text instead of parsing it, so a caller can
		/// inspect a non-numeric reply without a FormatException. Only PSA/ESA with the code
		/// "ReadNIFG" sends anything; dParam is not consulted.
		/// </summary>
		public string SADriverReadNIFG(string sSAType, DirectIO IO_Conn, string sCode, double dParam)
		{

			// Stays null for any other type or code, so callers must handle null.
			string sValue=null;

				// Same timeout handling as the numeric dispatcher.
				IO_Conn.Timeout = 300000;

                if ((sSAType == "PSA") || (sSAType == "ESA"))
				{
					if(sCode == "ReadNIFG")
					{
						IO_Conn.WriteLine(":CALC:NFIGure:MARK:Y?");
						// The reply string is returned exactly as read, with no trimming or
						// parsing.
						sValue = IO_Conn.Read();
					}
					else
					{
                        // An unknown code shows a box and the method returns null.
                        System.Windows.Forms.MessageBox.Show("Bad Command format");
					}
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show("Type of SA not recognized");
				}
				
			

			// Either the raw reply or null.
			return sValue;

		}


		//This SADriver takes its parameter sParam as a string.
		public double SADriver(string sSAType, DirectIO IO_Conn, string sCode, string sParam)
		{

			// Zorro/MXA-only counterpart that takes its parameter as text and inserts it
			// unchanged, so no culture formatting is applied and "100", "100.0" or "1e2" go out as
			// typed. An sCode not listed here sends nothing, shows no message and returns 0.
			double dValue = 0;

				// Timeout set before the type check, as in the other methods.
				IO_Conn.Timeout = 300000;

				// Only Zorro and MXA are handled; PSA, ESA and 6x go to the error box.
				if((sSAType == "Zorro") || (sSAType == "MXA"))
				{
					if (sCode == "Span")
					{
						// sParam "100" sends ":FREQ:SPAN 100 MHZ"; the caller must supply MHz.
						IO_Conn.WriteLine(":FREQ:SPAN " + sParam + " MHZ");
					}
					else if (sCode == "CF")
					{
						IO_Conn.WriteLine(":FREQ:CENTER " + sParam + " MHZ");
					}
					else if(sCode == "Reset")
					{
						// Reset, error clear, alignment, sweep and single-sweep codes send the
						// same lines and *OPC? waits as the numeric overload.
						IO_Conn.WriteLine("SYST:PRES:PERS");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Clear Errors")
					{
						IO_Conn.WriteLine("*CLS");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Align All")
					{
						IO_Conn.WriteLine("CAL:ALL");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Auto Align Partial")
					{
						IO_Conn.WriteLine("CAL:AUTO PART");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Align LO")
					{
						IO_Conn.WriteLine("SERV:CAL:PIEC 'LO'");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Auto Align Off")
					{
						IO_Conn.WriteLine("CAL:AUTO OFF");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Auto Align On")
					{
						IO_Conn.WriteLine("CAL:AUTO ON");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "TakeSweep")
					{
						IO_Conn.WriteLine(":INIT");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "Single")
					{
						IO_Conn.WriteLine("INIT:CONT OFF");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "ContSweep")
					{
						IO_Conn.WriteLine("INIT:CONT ON");
					}
					else if(sCode == "BandLock")
					{
						// sParam is appended verbatim, so "3" sends "SERV:SWE:HBAND:LOCK 3".
						IO_Conn.WriteLine("SERV:SWE:HBAND:LOCK " + sParam);
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "WallabyBandLock")
					{
						IO_Conn.WriteLine("SERV:SWE:LOB:LOCK " + sParam);
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PNOptAuto")
					{
						IO_Conn.WriteLine(":FREQ:SYNT:AUTO 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PNOptWide")
					{
						IO_Conn.WriteLine(":FREQ:SYNT 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PNOptNarrow")
					{
						IO_Conn.WriteLine(":FREQ:SYNT 2");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "IFGainHigh")
					{
						IO_Conn.WriteLine(":IF:GAIN:SWEP 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "IFGainAuto")
					{
						IO_Conn.WriteLine(":IF:GAIN:SWEP:AUTO 1");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PreampOff")
					{
						IO_Conn.WriteLine(":POW:GAIN 0");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PreampOnLow")
					{
						IO_Conn.WriteLine(":POW:GAIN 1");
						IO_Conn.WriteLine(":POW:GAIN:BAND LOW");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "PreampOnFull")
					{
						IO_Conn.WriteLine(":POW:GAIN 1");
						IO_Conn.WriteLine(":POW:GAIN:BAND FULL");
						IO_Conn.WriteLine("*OPC?");
						IO_Conn.Read();
					}
					else if(sCode == "RefLev")
					{
						// Reference level text goes out verbatim; a unit may be included in sParam
						// since none is added.
						IO_Conn.WriteLine("DISP:WINDow:TRACe:Y:RLEVel " + sParam);
					}
					else if(sCode == "PeakSearch")
					{
						IO_Conn.WriteLine("CALC:MARK:STAT ON");
						IO_Conn.WriteLine("CALC:MARK:MAX");
					}
					else if(sCode == "MarkerRead")
					{
						IO_Conn.WriteLine("CALC:MARK:Y?");
						// Marker reads return parsed doubles even though this overload's parameter
						// is text.
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "MarkerReadx")
					{
						IO_Conn.WriteLine("CALC:MARK:X?");
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "ReferenceSourceExt")
					{
						IO_Conn.WriteLine(":SENSE:ROSC:SOUR EXT");
					}
					else if(sCode == "ReferenceSourceInt")
					{
						IO_Conn.WriteLine(":SENSE:ROSC:SOUR INT");
					}
					else if(sCode == "BbiqIChannelOnly")
					{
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
					}
					else if(sCode == "BbiqQChannelOnly")
					{
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
					}
					else if(sCode == "BbiqIQChannel")
					{
						IO_Conn.WriteLine("FEED AIQ");
						IO_Conn.WriteLine("INPUT:IQ:TYPE IQ");
					}
					else if(sCode == "BbiqInputChannel")
					{
						// sParam picks the channel: "I" and "Q" choose I-only or Q-only input,
						// "Ibar" and "Qbar" do the same and also turn IQ balance on, and
						// "SingleEnded"/"Differential" only switch balance off or on. "I" and "Q"
						// leave balance as it was; any other sParam sends nothing.
						if (sParam == "I")
						{
							IO_Conn.WriteLine("FEED AIQ");
							IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
						}
						else if (sParam == "Ibar")
						{
							IO_Conn.WriteLine("FEED AIQ");
							IO_Conn.WriteLine("INPUT:IQ:TYPE IONL");
							// Balance is switched on after the IQ type is set, so this line
							// follows the two feed lines.
							IO_Conn.WriteLine("INPUT:IQ:BAL ON");
						}
						else if (sParam == "Q")
						{
							IO_Conn.WriteLine("FEED AIQ");
							IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
						}
						else if (sParam == "Qbar")
						{
							IO_Conn.WriteLine("FEED AIQ");
							IO_Conn.WriteLine("INPUT:IQ:TYPE QONL");
							IO_Conn.WriteLine("INPUT:IQ:BAL ON");
						}
						else if (sParam == "SingleEnded")
						{
							// Changes only the balance setting; the feed and IQ type stay as
							// earlier calls left them.
							IO_Conn.WriteLine("INPUT:IQ:BAL OFF");
						}
						else if (sParam == "Differential")
						{
							IO_Conn.WriteLine("INPUT:IQ:BAL ON");
						}
					}
					else if(sCode == "ModeBASIC")
					{
						IO_Conn.WriteLine("INST:SEL BASIC");
					}
					else if(sCode == "MarkerReadBASIC")
					{
						IO_Conn.WriteLine("CALC:SPEC:MARK1:Y?");
						dValue = System.Convert.ToDouble(IO_Conn.Read());
					}
					else if(sCode == "PeakSearchBASIC")
					{
						IO_Conn.WriteLine("CALC:SPEC:MARK1:STAT ON");
						IO_Conn.WriteLine("CALC:SPEC:MARK1:MAX");
					}
					else if(sCode == "SpanBASIC")
					{
						// Span text followed by " MHz": sParam "20" sends "SENS:SPEC:FREQ:SPAN 20
						// MHz".
						IO_Conn.WriteLine("SENS:SPEC:FREQ:SPAN " + sParam + " MHz");
					}
					else if(sCode == "RefLevelBASIC")
					{
						IO_Conn.WriteLine("DISP:SPEC:VIEW1:WIND1:TRAC:Y:RLEV " + sParam);
					}
					else if(sCode == "RbwBASIC")
					{
						// No unit is added here, unlike RbwBASIC in WriteSADriver, so sParam
						// carries its own unit or the default applies.
						IO_Conn.WriteLine("SENS:SPEC:BWID:RES " + sParam);
					}
					else if(sCode == "AverageStateBASIC")
					{
						IO_Conn.WriteLine("SENS:SPEC:AVER:STAT " + sParam);
					}
					else if(sCode == "AverageCountBASIC")
					{
						IO_Conn.WriteLine("SENS:SPEC:AVER:COUN " + sParam);
					}
					else if(sCode == "RunBbiqStepCal")
					{
						// Starts the IQ flatness calibration, then polls: each pass reads *OPC?
						// and one error queue entry. The loop ends when *OPC? parses to exactly
						// 1.0, or when the error text contains "Calibration failed", in which case
						// a box is shown and the loop is left. If the first *OPC? returns "1", one
						// pass is made.
						double dResult = 0.0;
						string sResult = null;
						// sParam supplies the trailing part of the calibration command verbatim.
						IO_Conn.WriteLine(":CAL:IQ:FLAT:" + sParam);
						while (dResult != 1.0)
						{
							IO_Conn.WriteLine("*OPC?");
							dResult = System.Convert.ToDouble(IO_Conn.Read());
							// One error entry is read per pass, so errors queued earlier are
							// consumed here as well.
							IO_Conn.WriteLine("SYST:ERR?");
							sResult = IO_Conn.Read();
							// Contains is case-sensitive, so only that exact phrase triggers the
							// message box.
							if (sResult.Contains("Calibration failed"))
							{
								MessageBox.Show("There is a calibration error...DUT calibration cannot continue");
								break;
							}
						}
					}
					else if(sCode == "BbiqInputImpedance")
					{
						// Accepts two names for each impedance choice: "DIFF50" or "B50" sends
						// B50, "SE50" or "U50" sends U50, and likewise for 1M. Any other text is
						// passed straight through, e.g. "HIGH" sends "INP:IMP:IQ HIGH".
						if (sParam == "DIFF50" || sParam == "B50")
						{
							IO_Conn.WriteLine("INP:IMP:IQ B50");
						}
						else if (sParam == "SE50" || sParam == "U50")
						{
							IO_Conn.WriteLine("INP:IMP:IQ U50");
						}
						else if (sParam == "DIFF1M" || sParam == "B1M")
						{
							IO_Conn.WriteLine("INP:IMP:IQ B1M");
						}
						else if (sParam == "SE1M" || sParam == "U1M")
						{
							IO_Conn.WriteLine("INP:IMP:IQ U1M");
						}
						else
							IO_Conn.WriteLine("INP:IMP:IQ " + sParam);
					}
					else if(sCode == "BbiqGainRangeVoltsQSameAsI")
					{
						IO_Conn.WriteLine("SENS:VOLT:IQ:QSAM");
					}
					else if(sCode == "BbiqGainRangeVolts")
					{
						// The range text goes out verbatim; no " V" is added as in the numeric
						// overload.
						IO_Conn.WriteLine("SENS:VOLT:IQ:RANGE " + sParam);
					}
					else if (sCode == "BbiqIChannelLed")
					{
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC I_ON'");
						// LED latches take the text as the value, so "0" or "1" is written as
						// given.
						IO_Conn.WriteLine("SERV:LATCH:VAL " + sParam);
					}
					else if (sCode == "BbiqQChannelLed")
					{
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC Q_ON'");
						IO_Conn.WriteLine("SERV:LATCH:VAL " + sParam);
					}
					else if (sCode == "BbiqCalibratorLed")
					{
						IO_Conn.WriteLine("SERV:LATC:SEL 'BBIQ_IBC CAL_ON'");
						IO_Conn.WriteLine("SERV:LATCH:VAL " + sParam);
					}
					else if (sCode == "BbiqCalibratorOutput")
					{
						// "HIGH", "LOW" and "OFF" map to IQ250, IQ1 and OFF; any other text sends
						// nothing.
						if (sParam == "HIGH")
							IO_Conn.WriteLine("OUTP:IQ:OUTP IQ250");
						else if (sParam == "LOW")
							IO_Conn.WriteLine("OUTP:IQ:OUTP IQ1");
						else if (sParam == "OFF")
							IO_Conn.WriteLine("OUTP:IQ:OUTP OFF");
					}

				}
				else
				{
					// Other analyzer types: message box and a return of 0.
					System.Windows.Forms.MessageBox.Show("Type of SA not recognized");

				}
				
			

			// Non-zero only after MarkerRead, MarkerReadx or MarkerReadBASIC.
			return dValue;

		}

		/// <summary>
		/// Fetches trace 1 as a double array from a PSA or ESA. Other types get a one-element array
		/// holding -1 after a message box, so callers can check for length 1 and value -1.
		/// </summary>
		public double[] GetTraceData(string sSAType, DirectIO IO_Conn)
		{

			// Assigned on both paths below before the return.
			double[] dValue;

			// Same long timeout, which also covers reading a long trace list.
			IO_Conn.Timeout = 300000;

			if(sSAType == "ESA" || sSAType == "PSA")
			{

				// The point count is queried first and its reply is read as an Int16, which takes
				// that reply off the connection so the following trace read receives the trace and
				// not the count; the number itself is not kept.
				IO_Conn.WriteLine(":SWE:POIN?");
				IO_Conn.ReadNumberAsInt16();
				// Requests trace 1; the length of the returned array is whatever the instrument
				// sends.
				IO_Conn.WriteLine(":TRAC? TRACE1");
				// The list reply is parsed straight into doubles by the connection library.
				dValue = IO_Conn.ReadListAsDoubleArray();


			}
			else
				{
					// Unknown type: show the box, then build the {-1} marker array.
					System.Windows.Forms.MessageBox.Show("Type of SA not recognized");
					// A fresh one-element array is made for each call.
					dValue = new double[1];
					dValue[0] = -1;

				}
				
			

			return dValue;


		}
		
	
        /// <summary>
        /// Read-only dispatcher that talks through IO_Conn.DUT_IOX. Only Zorro/MXA and three codes
        /// are handled: MarkerRead, MarkerReadx and MarkerReadBASIC. Any other code returns 0 with
        /// no message.
        /// </summary>
        public double ReadSADriver(string sSAType, IO_Connect IO_Conn, string sCode, string sParam)
		{

			// Stays 0 for codes not handled below.
			double dValue = 0;

			// The timeout is set on DUT_IOX, the member used for all traffic in this method.
			IO_Conn.DUT_IOX.Timeout = 300000;

			if ((sSAType == "Zorro") || (sSAType == "MXA"))
			{
				if(sCode == "MarkerRead")
				{
					IO_Conn.DUT_IOX.WriteLine("CALC:MARK:Y?");
					// Same queries and parsing as the DirectIO overloads; a non-numeric reply
					// throws FormatException.
					dValue = System.Convert.ToDouble(IO_Conn.DUT_IOX.Read());
				}
				else if(sCode == "MarkerReadx")
				{
					IO_Conn.DUT_IOX.WriteLine("CALC:MARK:X?");
					dValue = System.Convert.ToDouble(IO_Conn.DUT_IOX.Read());
				}
				else if(sCode == "MarkerReadBASIC")
				{
					IO_Conn.DUT_IOX.WriteLine("CALC:SPEC:MARK1:Y?");
					dValue = System.Convert.ToDouble(IO_Conn.DUT_IOX.Read());
				}



			}
			else
			{
				// Any type other than Zorro or MXA shows the box and returns 0.
				System.Windows.Forms.MessageBox.Show("Type of SA not recognized");

			}



			// The parsed reading, or 0.
			return dValue;

		}



        /// <summary>
        /// Write-side counterpart of ReadSADriver: Zorro/MXA only, sending through IO_Conn.DUT_IOX
        /// and returning nothing. The only replies it reads are the *OPC? waits and the error queue
        /// inside RunBbiqStepCal. Codes not listed are ignored with no message.
        /// </summary>
        public void WriteSADriver(string sSAType, IO_Connect IO_Conn, string sCode, string sParam)
		{

			// Timeout set on DUT_IOX even when the type check fails.
			IO_Conn.DUT_IOX.Timeout = 300000;

			// Other analyzer types reach the message box at the end.
			if( (sSAType == "Zorro") || (sSAType == "MXA") )
			{
				if(sCode == "Span")
				{
					// sParam in MHz, inserted verbatim: "50" sends ":FREQ:SPAN 50 MHZ".
					IO_Conn.DUT_IOX.WriteLine(":FREQ:SPAN " + sParam + " MHZ");
				}
				else if(sCode == "CF")
				{
					IO_Conn.DUT_IOX.WriteLine(":FREQ:CENTER " + sParam + " MHZ");
				}
				else if(sCode == "Reset")
				{
					// Reset, error clear, alignment and sweep codes block on *OPC? exactly as in
					// the DirectIO overloads.
					IO_Conn.DUT_IOX.WriteLine("SYST:PRES:PERS");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "Clear Errors")
				{
					IO_Conn.DUT_IOX.WriteLine("*CLS");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "Align All")
				{
					IO_Conn.DUT_IOX.WriteLine("CAL:ALL");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "Auto Align Partial")
				{
					IO_Conn.DUT_IOX.WriteLine("CAL:AUTO PART");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "Align LO")
				{
					IO_Conn.DUT_IOX.WriteLine("SERV:CAL:PIEC 'LO'");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "Auto Align Off")
				{
					IO_Conn.DUT_IOX.WriteLine("CAL:AUTO OFF");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "Auto Align On")
				{
					IO_Conn.DUT_IOX.WriteLine("CAL:AUTO ON");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "TakeSweep")
				{
					IO_Conn.DUT_IOX.WriteLine(":INIT");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "Single")
				{
					IO_Conn.DUT_IOX.WriteLine("INIT:CONT OFF");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "ContSweep")
				{
					IO_Conn.DUT_IOX.WriteLine("INIT:CONT ON");
				}
				else if(sCode == "BandLock")
				{
					// Band lock value appended verbatim, then the *OPC? wait.
					IO_Conn.DUT_IOX.WriteLine("SERV:SWE:HBAND:LOCK " + sParam);
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "WallabyBandLock")
				{
					IO_Conn.DUT_IOX.WriteLine("SERV:SWE:LOB:LOCK " + sParam);
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "PNOptAuto")
				{
					IO_Conn.DUT_IOX.WriteLine(":FREQ:SYNT:AUTO 1");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "PNOptWide")
				{
					IO_Conn.DUT_IOX.WriteLine(":FREQ:SYNT 1");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "PNOptNarrow")
				{
					IO_Conn.DUT_IOX.WriteLine(":FREQ:SYNT 2");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "IFGainHigh")
				{
					IO_Conn.DUT_IOX.WriteLine(":IF:GAIN:SWEP 1");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "IFGainAuto")
				{
					IO_Conn.DUT_IOX.WriteLine(":IF:GAIN:SWEP:AUTO 1");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "PreampOff")
				{
					IO_Conn.DUT_IOX.WriteLine(":POW:GAIN 0");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "PreampOnLow")
				{
					IO_Conn.DUT_IOX.WriteLine(":POW:GAIN 1");
					IO_Conn.DUT_IOX.WriteLine(":POW:GAIN:BAND LOW");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "PreampOnFull")
				{
					IO_Conn.DUT_IOX.WriteLine(":POW:GAIN 1");
					IO_Conn.DUT_IOX.WriteLine(":POW:GAIN:BAND FULL");
					IO_Conn.DUT_IOX.WriteLine("*OPC?");
					IO_Conn.DUT_IOX.Read();
				}
				else if(sCode == "RefLev")
				{
					IO_Conn.DUT_IOX.WriteLine("DISP:WINDow:TRACe:Y:RLEVel " + sParam);
				}
				else if(sCode == "PeakSearch")
				{
					IO_Conn.DUT_IOX.WriteLine("CALC:MARK:STAT ON");
					IO_Conn.DUT_IOX.WriteLine("CALC:MARK:MAX");
				}
				else if(sCode == "ReferenceSourceExt")
				{
					IO_Conn.DUT_IOX.WriteLine(":SENSE:ROSC:SOUR EXT");
				}
				else if(sCode == "ReferenceSourceInt")
				{
					IO_Conn.DUT_IOX.WriteLine(":SENSE:ROSC:SOUR INT");
				}
                else if (sCode == "50Cal")
                {
                    // Switches the feed to the alignment reference and picks REF50, then waits;
                    // 4800Cal differs only in the reference, and RF switches back.
                    IO_Conn.DUT_IOX.WriteLine(":FEED AREF");
                    IO_Conn.DUT_IOX.WriteLine(":FEED:AREF REF50");
                    IO_Conn.DUT_IOX.WriteLine("*OPC?");
                    IO_Conn.DUT_IOX.Read();
                }
                else if (sCode == "4800Cal")
                {
                    IO_Conn.DUT_IOX.WriteLine(":FEED AREF");
                    IO_Conn.DUT_IOX.WriteLine(":FEED:AREF REF4800");
                    IO_Conn.DUT_IOX.WriteLine("*OPC?");
                    IO_Conn.DUT_IOX.Read();
                }
                else if (sCode == "RF")
                {
                    // Back to the RF feed with a completion wait.
                    IO_Conn.DUT_IOX.WriteLine(":FEED RF");
                    IO_Conn.DUT_IOX.WriteLine("*OPC?");
                    IO_Conn.DUT_IOX.Read();
                }
				else if(sCode == "BbiqResetAllSignalPathLatches")
				{
					// Writes 0 to the same 22 latches, in the same order, as the DirectIO version;
					// each SEL line must stay directly before its VAL line.
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_P'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_N'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_P'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_N'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_I_P'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_I_N'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_Q_P'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC T_25_Q_N'");
                    IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					// 5000 ms pause on the calling thread after the latch writes, as in the other
					// latch codes.
					Thread.Sleep(5000);
				}
				else if(sCode == "BbiqIChannelFiftyOhmsDifferential")
				{	
					// The path codes below set the same latches as their DirectIO counterparts and
					// also leave unnamed latches untouched.
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE IONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqQChannelFiftyOhmsDifferential")
				{	
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE QONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqIChannelOneMegaOhmsDifferential")
				{	
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE IONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqQChannelOneMegaOhmsDifferential")
				{	
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE QONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqIChannelFiftyOhmsSingleEnded")
				{	
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE IONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					// SERV:LATCH:SEL spelling here, as in the DirectIO version of this code.
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:SEL 'BBIQ_IBC T_25_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqQChannelFiftyOhmsSingleEnded")
				{	
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE QONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:SEL 'BBIQ_IBC T_25_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqIChannelOneMegaOhmsSingleEnded")
				{	
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE IONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqQChannelOneMegaOhmsSingleEnded")
				{	
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:TYPE QONL");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC IN_1M_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_I_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_1M_Q_P'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC OUT_50_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:SEL 'BBIQ_IBC T_25_Q_N'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					Thread.Sleep(5000);	
				}
				else if(sCode == "BbiqIChannelOnly")
				{
					// Channel selection here sends FEED:IQ:TYPE after FEED AIQ, and no latch is
					// written.
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("FEED:IQ:TYPE IONL");
				}
				else if(sCode == "BbiqQChannelOnly")
				{
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("FEED:IQ:TYPE QONL");
				}
				else if(sCode == "BbiqIQChannel")
				{
					IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
					IO_Conn.DUT_IOX.WriteLine("FEED:IQ:TYPE IQ");
				}
				else if(sCode == "BbiqInputChannel")
				{
					if (sParam == "I")
					{
						IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
						IO_Conn.DUT_IOX.WriteLine("FEED:IQ:TYPE IONL");
					}
					else if (sParam == "Ibar")
					{
						IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
						IO_Conn.DUT_IOX.WriteLine("FEED:IQ:TYPE IONL");
					}
					else if (sParam == "Q")
					{
						IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
						IO_Conn.DUT_IOX.WriteLine("FEED:IQ:TYPE QONL");
					}
					else if (sParam == "Qbar")
					{
						IO_Conn.DUT_IOX.WriteLine("FEED AIQ");
						IO_Conn.DUT_IOX.WriteLine("FEED:IQ:TYPE QONL");
					}
					else if (sParam == "SingleEnded")
					{
						// Only the balance changes; feed and IQ type are left as they were.
						IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:BAL OFF");
					}
					else if (sParam == "Differential")
					{
						IO_Conn.DUT_IOX.WriteLine("INPUT:IQ:BAL ON");
					}
				}
				else if(sCode == "ModeBASIC")
				{
					// Mode selection; as in the other overloads, the BASIC codes below do not
					// select the mode themselves.
					IO_Conn.DUT_IOX.WriteLine("INST:SEL BASIC");
				}
				else if(sCode == "PeakSearchBASIC")
				{
					// Marker 1 is switched on before the peak search so the search has an active
					// marker.
					IO_Conn.DUT_IOX.WriteLine("CALC:SPEC:MARK1:STAT ON");
					IO_Conn.DUT_IOX.WriteLine("CALC:SPEC:MARK1:MAX");
				}
				else if(sCode == "SpanBASIC")
				{
					IO_Conn.DUT_IOX.WriteLine("SENS:SPEC:FREQ:SPAN " + sParam + " MHz");
				}
				else if(sCode == "RefLevelBASIC")
				{
					// "dBm" is appended with no space: sParam "-10" sends "...RLEV -10dBm".
					IO_Conn.DUT_IOX.WriteLine("DISP:SPEC:VIEW1:WIND1:TRAC:Y:RLEV " + sParam + "dBm");
				}
				else if(sCode == "RbwBASIC")
				{
					// "MHz" is appended with no space, so sParam is in MHz here: "1" sends
					// "SENS:SPEC:BWID:RES 1MHz".
					IO_Conn.DUT_IOX.WriteLine("SENS:SPEC:BWID:RES " + sParam + "MHz");
				}
				else if(sCode == "AverageStateBASIC")
				{
					// Average state and count go out verbatim with no unit.
					IO_Conn.DUT_IOX.WriteLine("SENS:SPEC:AVER:STAT " + sParam);
				}
				else if(sCode == "AverageCountBASIC")
				{
					IO_Conn.DUT_IOX.WriteLine("SENS:SPEC:AVER:COUN " + sParam);
				}
				else if(sCode == "BbiqLockDither")
				{
					// Writes LOCK 0, selects the dither latch, writes 1, then writes LOCK 1; the
					// select and value lines sit between the two LOCK lines.
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:LOCK 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:SELECT 'BBIQ DITHER_SETUP'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VALUE 1");
					// Ends with LOCK 1, as BbiqUnlockDither does.
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:LOCK 1");
				}
				else if(sCode == "BbiqUnlockDither")
				{
					// Same four-line sequence as BbiqLockDither except that the latch value
					// written is 0.
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:LOCK 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:SELECT 'BBIQ DITHER_SETUP'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VALUE 0");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:LOCK 1");
				}
				else if(sCode == "DitherBASIC")
				{
					// Dither state text goes out verbatim, e.g. "ON" or "1".
					IO_Conn.DUT_IOX.WriteLine("SENS:SPEC:ADC:DITH:STAT " + sParam);
				}
				else if(sCode == "FFTBASIC")
				{
					// sParam sets the automatic FFT length state verbatim.
					IO_Conn.DUT_IOX.WriteLine("SENS:SPEC:FFT:LENGTH:AUTO " + sParam);
				}
				else if(sCode == "RunBbiqStepCal")
				{
					// Same polling loop as the DirectIO version: it ends when *OPC? parses to
					// exactly 1.0, or on a reply containing "Calibration failed" after the message
					// box.
					double dResult = 0.0;
					string sResult = null;
					IO_Conn.DUT_IOX.WriteLine(":CAL:IQ:FLAT:" + sParam);
					while (dResult != 1.0)
					{
						IO_Conn.DUT_IOX.WriteLine("*OPC?");
						dResult = System.Convert.ToDouble(IO_Conn.DUT_IOX.Read());
						IO_Conn.DUT_IOX.WriteLine("SYST:ERR?");
						sResult = IO_Conn.DUT_IOX.Read();
						if (sResult.Contains("Calibration failed"))
						{
							MessageBox.Show("There is a calibration error...DUT calibration cannot continue");
							break;
						}
					}
				}
				else if(sCode == "BbiqIGain")
				{
					// Matched as text, so only "1", "0.5", "0.25" and "0.125" are accepted; "1.0"
					// or "0.50" reach the error box and nothing is written. The mapping to latch
					// values 0–3 is the same as in the numeric overload.
					if (sParam == "1")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					}
					else if (sParam == "0.5")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					}
					else if (sParam == "0.25")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 2");
					}
					else if (sParam == "0.125")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC I_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 3");
					}
					else
						MessageBox.Show("ERROR- bad I Gain argument sent to driver");
				}
				else if(sCode == "BbiqQGain")
				{
					// Same text matching and 0–3 mapping, applied to the Q gain control latch.
					if (sParam == "1")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 0");
					}
					else if (sParam == "0.5")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 1");
					}
					else if (sParam == "0.25")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 2");
					}
					else if (sParam == "0.125")
					{
						IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_AC Q_GAIN_CTRL'");
						IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL 3");
					}
					else
						MessageBox.Show("ERROR- bad I Gain argument sent to driver");
				}
				else if(sCode == "BbiqInputImpedance")
				{
						// Same alias mapping as the DirectIO string overload; unmatched text is
						// passed through as the impedance argument.
						if (sParam == "DIFF50" || sParam == "B50")
						{
							IO_Conn.DUT_IOX.WriteLine("INP:IMP:IQ B50");
						}
						else if (sParam == "SE50" || sParam == "U50")
						{
							IO_Conn.DUT_IOX.WriteLine("INP:IMP:IQ U50");
						}
						else if (sParam == "DIFF1M" || sParam == "B1M")
						{
							IO_Conn.DUT_IOX.WriteLine("INP:IMP:IQ B1M");
						}
						else if (sParam == "SE1M" || sParam == "U1M")
						{
							IO_Conn.DUT_IOX.WriteLine("INP:IMP:IQ U1M");
						}
						else
							IO_Conn.DUT_IOX.WriteLine("INP:IMP:IQ " + sParam);
				}
				else if(sCode == "BbiqGainRangeVoltsQSameAsI")
				{
					IO_Conn.DUT_IOX.WriteLine("SENS:VOLT:IQ:QSAM");
				}
				else if(sCode == "BbiqGainRangeVolts")
				{
					// Voltage range text sent verbatim with no unit added.
					IO_Conn.DUT_IOX.WriteLine("SENS:VOLT:IQ:RANGE " + sParam);
				}
				else if (sCode == "BbiqIChannelLed")
				{
					// LED latch value taken verbatim from sParam.
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC I_ON'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL " + sParam);
				}
				else if (sCode == "BbiqQChannelLed")
				{
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC Q_ON'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL " + sParam);
				}
				else if (sCode == "BbiqCalibratorLed")
				{
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC CAL_ON'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL " + sParam);
				}
				else if (sCode == "BbiqCalibratorOutput")
				{
					// "HIGH", "LOW" and "OFF" map to the calibrator output settings; other text
					// sends nothing.
					if (sParam == "HIGH")
						IO_Conn.DUT_IOX.WriteLine("OUTP:IQ:OUTP IQ250");
					else if (sParam == "LOW")
						IO_Conn.DUT_IOX.WriteLine("OUTP:IQ:OUTP IQ1");
					else if (sParam == "OFF")
						IO_Conn.DUT_IOX.WriteLine("OUTP:IQ:OUTP OFF");
				}
				else if (sCode == "BbiqIChannelProbeOffset")
				{
					// Probe offset latch value inserted verbatim; the Q variant below differs only
					// in the latch name.
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC I_PROBE_OFFSET_DAC'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL " + sParam);
				}
				else if (sCode == "BbiqQChannelProbeOffset")
				{
					IO_Conn.DUT_IOX.WriteLine("SERV:LATC:SEL 'BBIQ_IBC Q_PROBE_OFFSET_DAC'");
					IO_Conn.DUT_IOX.WriteLine("SERV:LATCH:VAL " + sParam);
				}

			}
			else
			{
				// Other analyzer types show the box; nothing is written.
				System.Windows.Forms.MessageBox.Show("Type of SA not recognized");
			}
		}


	}
}
