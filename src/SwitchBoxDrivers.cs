/*
 * Routes an analyzer's I, Ibar, Q and Qbar baseband inputs through two relay boxes to a DVM,
 * function generator, signal source or scope, and checks each path by measuring a known signal or
 * resistance. Routing adds up: ConnectDutTo and ConnectCETInputToStationInst only close relays,
 * which is why ConnectDutToTestStation and CheckConncetionToSource call ResetSwitchBoxes first.
 * When CET is present, a CET "Path Input to" command selects the channel and
 * ConnectCETInputToStationInst closes the station side. Recognised failures are reported with a
 * MessageBox and a false result.
 */
using System;
using System.Windows.Forms;
using Agilent.TMFramework.InstrumentIO;
using System.IO;

namespace CXACommonCodeLib
{
	public class SwitchBoxDrivers
	{

        StationDrivers ST = new StationDrivers();
        FuncGenDrivers FUNCGEN = new FuncGenDrivers();
        SourceDrivers SOURCE = new SourceDrivers();
        ScopeDrivers SCOPE = new ScopeDrivers();
        /// <summary>
        /// Every relay, instrument and analyzer command in this class goes through the sessions
        /// held by this one IO_Conn object.
        /// </summary>
        IO_Connect IO_Conn = new IO_Connect();
        CETDrivers CET = new CETDrivers();
        DVMDrivers DVM = new DVMDrivers();

		public SwitchBoxDrivers()
		{}

		/// <summary>
		/// Asks whether to re-connect and returns true only for Retry; Cancel or closing the box
		/// gives false.
		/// </summary>
		public bool ValidateUserEntry()
		{
			bool bValidEntry = false;


			string strCaption = "Cation text"; 
			string strMessage = "Do you want to re-connect?"; 
			MessageBoxButtons buttonsMsgBox = MessageBoxButtons.RetryCancel; 
			DialogResult result; 
			 
			// Displays the MessageBox.
			result = MessageBox.Show(strMessage, strCaption, buttonsMsgBox); 
			 
			if (result == DialogResult.Retry)
			{
				bValidEntry = true;
			}
			else
			{
				bValidEntry = false;
			}
			return bValidEntry;
		}

		
		/// <summary>
		/// Clears all relays, then builds one path chosen by sStationInst. With bCetPresent, a CET
		/// path command selects the channel and the CET input is routed to the instrument;
		/// otherwise the channel relay is chosen directly. An unknown instrument returns false with
		/// a message; in every other case, the result comes from the routing method used.
		/// </summary>
		public bool ConnectDutToTestStation(string sStationInst, string sDutInputChannel, bool bCetPresent)
		{
			bool bConnected = false;

			ResetSwitchBoxes();

			switch (sStationInst) 
			{
					
				case "DVM":
				{
					if (bCetPresent == true)
					{
						// DVM prompts when the route reading is 1, while DVM-FRONT prompts on any
						// other value, so the two cases expect opposite readings. The message only
						// waits to be dismissed; the route is not read again.
						if (DVM.ReadDVM("Terminal Route") == 1) MessageBox.Show("Switch the DVM route to REAR");

						CET.WriteCET("MXA", IO_Conn, "Path Input to " + sDutInputChannel, "");

						bConnected = ConnectCETInputToStationInst(sStationInst);
					}
					else bConnected = ConnectDutTo(sStationInst, sDutInputChannel);

					
				break;
				}
			
				case "DVM-FRONT":
				{
					if (bCetPresent == true)
					{
						if (DVM.ReadDVM("Terminal Route") != 1) MessageBox.Show("Switch the DVM route to FRONT");

						CET.WriteCET("MXA", IO_Conn, "Path Input to " + sDutInputChannel, "");

						// DVM-FRONT differs from DVM only in its route prompt; both then close the
						// same DVM relays.
						bConnected = ConnectCETInputToStationInst("DVM");
					}
					else bConnected = ConnectDutTo("DVM", sDutInputChannel);
					

					break;
				}
			
				case "FuncGen":
				{
					if (bCetPresent == true)
					{
						CET.WriteCET("MXA", IO_Conn, "Path Input to " + sDutInputChannel, "");

						bConnected = ConnectCETInputToStationInst(sStationInst);
					}
					else bConnected = ConnectDutTo(sStationInst, sDutInputChannel);

					break;
				}

				case "Scope":
				{
					if (bCetPresent == true)
					{
						CET.WriteCET("MXA", IO_Conn, "Path Input to " + sDutInputChannel, "");

						bConnected = ConnectCETInputToStationInst(sStationInst);
					}
					else bConnected = ConnectDutTo(sStationInst, sDutInputChannel);

					break;
				}

				case "Source":
				{
					if (bCetPresent == true)
					{
						CET.WriteCET("MXA", IO_Conn, "Path Input to " + sDutInputChannel, "");

						bConnected = ConnectCETInputToStationInst(sStationInst);
					}
					else bConnected = ConnectDutTo(sStationInst, sDutInputChannel);

					break;
				}

				default:
				{
					MessageBox.Show("Unrecognized Switch Box Type");
					bConnected = false;
					break;
				}
			}
			return bConnected;
		}

		public void ResetSwitchBoxes()
		{
			// Sends CRESET for 1 to 4 to the first box and for 4 and 5, the slots its relays use, to
			// the second. Every routing method here only closes relays, so this is the only method
			// that undoes an earlier path.
			IO_Conn._3499A_IOX.WriteLine("CRESET 1");
			IO_Conn._3499A_IOX.WriteLine("CRESET 2");
			IO_Conn._3499A_IOX.WriteLine("CRESET 3");
			IO_Conn._3499A_IOX.WriteLine("CRESET 4");
			IO_Conn._3499A_2_IOX.WriteLine("CRESET 4");
			IO_Conn._3499A_2_IOX.WriteLine("CRESET 5");
		}

        /// <summary>
        /// For I/Ibar or Q/Qbar, selects the analyzer's matching single-channel mode, sets the
        /// differential input and takes a sweep. Any other channel name skips that part but still
        /// sets CF to 8 and SpanBASIC to 1.
        /// </summary>
        public void DutSetupChannel(string sDutInputChannel)
        {
            if (sDutInputChannel == "I" | sDutInputChannel == "Ibar")
			{
				ST.SADriver("MXA", IO_Conn.DUT_IOX, "BbiqIChannelOnly", "");
				ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "Differential");
				ST.SADriver("MXA", IO_Conn.DUT_IOX, "TakeSweep", 0);
			}
			else if (sDutInputChannel == "Q"  | sDutInputChannel == "Qbar")
			{
				ST.SADriver("MXA", IO_Conn.DUT_IOX, "BbiqQChannelOnly", "");
				ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "Differential");
				ST.SADriver("MXA", IO_Conn.DUT_IOX, "TakeSweep", 0);
			}
			ST.SADriver("MXA", IO_Conn.DUT_IOX, "CF", 8);
			ST.SADriver("MXA", IO_Conn.DUT_IOX, "SpanBASIC", 1);

        }

		/// <summary>
		/// Closes relays only and never resets first. Each instrument has a fixed relay set, and
		/// then I, Ibar, Q or Qbar adds 510, 511, 512 or 513 on the second box. For example,
		/// FuncGen with Q closes 303 and 311 on the first box and 401, 412, 500 and 512 on the
		/// second. An invalid channel is rejected only after the fixed relays are closed, so they
		/// stay closed while false is returned.
		/// </summary>
		private bool ConnectDutTo(string sStationInst, string sDutInputChannel)
		{
			bool bConnected = false;
			switch (sStationInst)
			{
				case "DVM":
				{
					IO_Conn._3499A_IOX.WriteLine("CLOSE 101");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 400");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 412");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 500");

					switch (sDutInputChannel)
					{
						case "I":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 510");
							bConnected = true;
							break;
						}

						case "Ibar":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 511");
							bConnected = true;
							break;
						}

						case "Q":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 512");
							bConnected = true;
							break;
						}
				
						case "Qbar":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 513");
							bConnected = true;
							break;
						}

						default:
						{
							MessageBox.Show("Not a valid Dut input Channel");
							bConnected = false;
							break;
						}
					}
							
					break;
				}
				
				case "FuncGen":
				{
					IO_Conn._3499A_IOX.WriteLine("CLOSE 303");
					IO_Conn._3499A_IOX.WriteLine("CLOSE 311");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 401");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 412");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 500");

					switch (sDutInputChannel)
					{
						case "I":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 510");
							bConnected = true;
							break;
						}

						case "Ibar":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 511");
							bConnected = true;
							break;
						}

						case "Q":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 512");
							bConnected = true;
							break;
						}
				
						case "Qbar":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 513");
							bConnected = true;
							break;
						}

						default:
						{
							MessageBox.Show("Not a valid Dut input Channel");
							bConnected = false;
							break;
						}
					}
					
					break;
					
					
				}

				case "Source":
				{
		
					IO_Conn._3499A_IOX.WriteLine("CLOSE 302");
					IO_Conn._3499A_IOX.WriteLine("CLOSE 311");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 401");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 412");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 500");


					switch (sDutInputChannel)
					{
						case "I":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 510");
							bConnected = true;
							break;
						}

						case "Ibar":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 511");
							bConnected = true;
							break;
						}

						case "Q":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 512");
							bConnected = true;
							break;
						}
				
						case "Qbar":
						{
							IO_Conn._3499A_2_IOX.WriteLine("CLOSE 513");
							bConnected = true;
							break;
						}

						default:
						{
							MessageBox.Show("Not a valid Dut input Channel");
							bConnected = false;
							break;
						}
					}

					break;

					
				}

				// The Scope path ignores sDutInputChannel and always returns true.
				case "Scope":
				{
					IO_Conn._3499A_IOX.WriteLine("CLOSE 100");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 400");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 413");

					bConnected = true;
					break;
				}

				default:
				{
					MessageBox.Show("Unrecognized station instrument");
					bConnected = false;
					break;
				}

			}
			return bConnected;
		}








		/// <summary>
		/// Routes one path with ConnectDutTo and then checks it with a known measurement. Relays
		/// are not reset here, so any path closed earlier stays in place. A failed routing shows
		/// "Bad Connection" and returns false without measuring.
		/// </summary>
		public bool ConnectionCheck(string sStationInst, string sDutInputChannel)
		{
			double dReturnMeasured = 0;
			double dMeasured = 0;
			bool bConnectCorrect = false;

			
			
			switch (sStationInst)
			{
				case "DVM":
				{
					if (ConnectDutTo(sStationInst, sDutInputChannel) == true)
					{
						ST.SADriver("MXA", IO_Conn.DUT_IOX, "BbiqInputImpedance", "SE50");

						IO_Conn.DVM_IOX.WriteLine("*RST");
						IO_Conn.DVM_IOX.WriteLine("*CLS");
						// The *OPC? query and its Read wait until the reset and clear are done
						// before the route query is sent.
						IO_Conn.DVM_IOX.WriteLine("*OPC?");
						IO_Conn.DVM_IOX.Read();
						IO_Conn.DVM_IOX.WriteLine("ROUTE:TERM?");
						// A route other than REAR only shows a message; the resistance measurement
						// still runs.
						if (IO_Conn.DVM_IOX.Read() != "REAR")
						{
							MessageBox.Show("Make sure DVM is set to Rear input");
						}
						IO_Conn.DVM_IOX.WriteLine("MEAS:RES?");
						dMeasured = System.Convert.ToDouble(IO_Conn.DVM_IOX.Read());
						if (dMeasured < 100 & dMeasured > 40 )
							bConnectCorrect = true;
						else
							bConnectCorrect = false;

					}
					else 
					{
						MessageBox.Show("Bad Connection");
						bConnectCorrect = false;
					}
					break;

					
				}

				case "FuncGen":
				{
					if (ConnectDutTo(sStationInst, sDutInputChannel) == true)
					{
						// The generator type is fixed to 33120A here. The sequence presets it and
						// sets a 300 Hz sine of 1.4 Vpp before the analyzer sweep and peak marker
						// read.
						FUNCGEN.FuncGenDriver("33120A", IO_Conn.FUNCGEN_IOX, "Preset", 0);
						FUNCGEN.FuncGenDriver("33120A", IO_Conn.FUNCGEN_IOX, "Sine", 0);
						FUNCGEN.FuncGenDriver("33120A", IO_Conn.FUNCGEN_IOX, "Frequency", 300);
						FUNCGEN.FuncGenDriver("33120A", IO_Conn.FUNCGEN_IOX, "Amplitude", 1.4);

						ST.SADriver("MXA", IO_Conn.DUT_IOX, "TakeSweep", 0);
						ST.SADriver("MXA", IO_Conn.DUT_IOX, "PeakSearchBASIC", 0);
						dReturnMeasured = ST.SADriver("MXA", IO_Conn.DUT_IOX, "MarkerReadBASIC", 0);
						
						// The peak marker passes only strictly between -12 and -8, so -10 passes
						// and -8 fails.
						if (dReturnMeasured < -8 & dReturnMeasured > -12)
							bConnectCorrect = true;
						else
							bConnectCorrect = false;
					}
						else 
						{
							MessageBox.Show("Bad Connection");
							bConnectCorrect = false;
						}
					break;
				}
							
				case "Source":
				{
					if (ConnectDutTo(sStationInst, sDutInputChannel) == true)
					{
						// The source type is fixed to E4438C, at frequency 8 and power -10. The
						// pass window matches the FuncGen case, and a failure also shows the
						// measured marker value.
						SOURCE.WriteSourceDriver("E4438C", IO_Conn, "FREQUENCY", 8);
						SOURCE.WriteSourceDriver("E4438C", IO_Conn, "POWER", -10);

						ST.SADriver("MXA", IO_Conn.DUT_IOX, "TakeSweep", 0);

						ST.SADriver("MXA", IO_Conn.DUT_IOX, "PeakSearchBASIC", 0);
						dReturnMeasured = ST.SADriver("MXA", IO_Conn.DUT_IOX, "MarkerReadBASIC", 0);

						if (dReturnMeasured < -8 & dReturnMeasured > -12)
							bConnectCorrect = true;
						else
						{
							bConnectCorrect = false;
							MessageBox.Show("The -10dBm is measured" + dReturnMeasured); 
						}
					}
					else 
					{
						MessageBox.Show("Bad Connection");
						bConnectCorrect = false;
					}
					break;

					
				}

				case "Scope":
				{
					double dScopeFreq = 50000;

					// Only the Calibrator channel is checked for Scope; the Scope relays closed by
					// ConnectDutTo do not depend on the channel name.
					if (sDutInputChannel == "Calibrator")
					{
						if (ConnectDutTo(sStationInst, sDutInputChannel) == true)
						{
							CET.WriteCET("MXA", IO_Conn, "Path Calibrator Out to Test Station", "");

							// The analyzer calibrator output is set to dScopeFreq, and the scope
							// measures channel 2 after AutoScale.
							ST.SADriver("MXA", IO_Conn.DUT_IOX, "BbiqCalibratorOutput", dScopeFreq);
							SCOPE.ScopeDriver("54542C", IO_Conn.Scope_IOX, "ChannelDisplayOff", 1);
							SCOPE.ScopeDriver("54542C", IO_Conn.Scope_IOX, "ChannelDisplayOn", 2);
							SCOPE.ScopeDriver("54542C", IO_Conn.Scope_IOX, "InputImpedance50ohm", 2);
							SCOPE.ScopeDriver("54542C", IO_Conn.Scope_IOX, "MeasureChannel", 2);
							SCOPE.ScopeDriver("54542C", IO_Conn.Scope_IOX, "AutoScale", 0);
							dMeasured = SCOPE.ScopeDriver("54542C", IO_Conn.Scope_IOX, "MeasureFrequency", 0);
							dReturnMeasured = SCOPE.ScopeDriver("54542C", IO_Conn.Scope_IOX, "MeasureVpp", 0);

							// Only the frequency decides the result: it must be strictly within
							// 1000 of 50000, so 50400 passes and 51000 fails.
							if (dMeasured > dScopeFreq - 1000 && dMeasured < dScopeFreq + 1000)
								bConnectCorrect = true;
							else
								bConnectCorrect = false;
						}
						else 
						{
							MessageBox.Show("Bad Connection");
							bConnectCorrect = false;
						}
					}
					else
					{
						MessageBox.Show("Unrecognized measurement instrument");
						bConnectCorrect = false;
					}
					break;

				}

				default:
				{
					MessageBox.Show("Unrecognized measurement instrument");
					bConnectCorrect = false;
					break;
				}
			}
			return bConnectCorrect;
		}

        /// <summary>
        /// Resets the relays, sets up the analyzer channel and routes the source to it, then sets
        /// the source to frequency 8 and power -10 and reads the peak marker. The input is switched
        /// SingleEnded then Differential before the first sweep, and again before every retry.
        /// </summary>
        public bool CheckConncetionToSource(string sDutInputChannel)
        {
            double dMeasured = 0;
            int iCount = 0;

            ResetSwitchBoxes();

            DutSetupChannel(sDutInputChannel);

            ConnectDutTo("Source", sDutInputChannel);
      
            ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "SingleEnded");
            ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "Differential");
            SOURCE.WriteSourceDriver("E4438C", IO_Conn, "FREQUENCY", 8);
            SOURCE.WriteSourceDriver("E4438C", IO_Conn, "POWER", -10);

            ST.WriteSADriver("MXA", IO_Conn, "TakeSweep", "");

            ST.WriteSADriver("MXA", IO_Conn, "PeakSearchBASIC", "");
            dMeasured = ST.ReadSADriver("MXA", IO_Conn, "MarkerReadBASIC", "");

            // Retries while the marker is below -20. At iCount 0, 1 and 2, each pass switches the
            // input twice and measures again. If the reading is still below -20 at iCount 3, a
            // message is shown and false is returned. A reading of -20 or above leaves the loop at
            // once.
            while (dMeasured < -20 & iCount < 4)
            {
                if (dMeasured < -20 & iCount == 3) //Third try then break out.
                {
                    MessageBox.Show( sDutInputChannel + " channel should measures between -10 to -19 dBm instead of " + dMeasured + "dBm" +
                                                    "; Hot swap is not supported.  Please close SA application and re-open");
                    return false;
                }
                else
                {
                    ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "SingleEnded");
                    ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "Differential");
                    ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "SingleEnded");
                    ST.WriteSADriver("MXA", IO_Conn, "BbiqInputChannel", "Differential");
                    ST.WriteSADriver("MXA", IO_Conn, "TakeSweep", "");

                    ST.WriteSADriver("MXA", IO_Conn, "PeakSearchBASIC", "");
                    dMeasured = ST.ReadSADriver("MXA", IO_Conn, "MarkerReadBASIC", "");
                }
                iCount = iCount + 1;
            }
            
            // The final window is strictly between -19 and -10, narrower than the retry limit. So
            // -19.5 leaves the loop but fails here with no message, while -15 passes.
            if (dMeasured < -10 & dMeasured > -19)
            {  
                return true;
            }
            else
            {               
                return false;
            }
        }

		/// <summary>
		/// Closes 412, 500 and 510 on the second box for every instrument, then adds that
		/// instrument's relays. Nothing is reset here; ConnectDutToTestStation resets before
		/// calling it. An unknown instrument returns false with the common relays already closed.
		/// </summary>
		public bool ConnectCETInputToStationInst(string sStationInst)
		{
			bool bConnected = false;

			IO_Conn._3499A_2_IOX.WriteLine("CLOSE 412");
			IO_Conn._3499A_2_IOX.WriteLine("CLOSE 500");
			IO_Conn._3499A_2_IOX.WriteLine("CLOSE 510");

			switch (sStationInst)
			{
				case "DVM":
				{
					IO_Conn._3499A_IOX.WriteLine("CLOSE 101");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 400");
					
					bConnected = true;
					break;
				}

				case "FuncGen":
				{
					IO_Conn._3499A_IOX.WriteLine("CLOSE 303");
					IO_Conn._3499A_IOX.WriteLine("CLOSE 311");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 401");
					
					bConnected = true;
					break;
				}

				case "Source":
				{
					IO_Conn._3499A_IOX.WriteLine("CLOSE 302");
					IO_Conn._3499A_IOX.WriteLine("CLOSE 311");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 401");
					
					bConnected = true;
					break;
				}

				case "Scope":
				{
					// Scope also closes 501 besides the common 500, and sends CLOSE 510 a second
					// time.
					IO_Conn._3499A_IOX.WriteLine("CLOSE 100");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 400");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 413");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 501");
					IO_Conn._3499A_2_IOX.WriteLine("CLOSE 510");

					bConnected = true;
					break;
				}

				default:
				{
					MessageBox.Show("Not a valid Station Instrument");
					bConnected = false;
					break;
				}

			}
			return bConnected;
		}

		
		/// <summary>
		/// Prompts when the DVM route reading is 1, as the DVM case of ConnectDutToTestStation
		/// does, then closes only relay 101 on the first box, with no reset.
		/// </summary>
		public void CETP10toDVM()
		{

			if (DVM.ReadDVM("Terminal Route") == 1) MessageBox.Show("Switch the DVM button to REAR position");
				
			IO_Conn._3499A_IOX.WriteLine("CLOSE 101");
		}

		public void CheckConnectionCET(string sParam, ref double dPosdata, ref double dNegdata)
		{
            switch (sParam)
            {
                case "OpenI":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power I", "LOWV");

					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "IVPOS");
                    // Each reading belongs to the mode written just before it, so every write must
                    // stay ahead of its read.
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "IVNEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}

				case "OpenQ":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power Q", "LOWV");

					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "QVPOS");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "QVNEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}

				case "ShortI":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power I", "HIGHV");

					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "IVPOS");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "IVNEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}

				case "ShortQ":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power Q", "HIGHV");

					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "QVPOS");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "QVNEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}

				case "Res21.5KI":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power I", "MIDV");

					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "IVPOS");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "IVNEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}

				case "Res21.5KQ":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power Q", "MIDV");

					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "QVPOS");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "QVNEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");
		    
                    break;
				}

				case "Auto Probe Power I 12V":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "I12POS");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "I12NEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}

				case "Auto Probe Power Q 12V":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "Q12POS");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "Q12NEG");
                    dNegdata = DVM.ReadDVM("Measure DC Voltage");
		               

                    break;
				}

				case "Auto Probe Power I Offset":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "IOFFSET");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}

				case "Auto Probe Power Q Offset":
                {
					CET.WriteCET("MXA", IO_Conn, "Set Auto Probe Power", "QOFFSET");
                    dPosdata = DVM.ReadDVM("Measure DC Voltage");

                    break;
				}
			}
            
		}

		/// <summary>
		/// Sends the CET "Kill CET Driver" command through this instance's IO_Conn.
		/// </summary>
		public void CloseCETDriver()
		{

			CET.WriteCET("MXA", IO_Conn, "Kill CET Driver", "");

		}

	}
}
