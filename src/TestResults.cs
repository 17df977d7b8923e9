/*
 * Stores test results and DUT files either by upload through a SOAP web service proxy or in a
 * local folder tree, depending on the site string. Text and PutFileInDutData route the sites AMC
 * and SOCO to the upload methods and every other value to the local ones, which build the path
 * site\model\serial under the current directory. Each path first puts fixed fields and caller
 * fields into a Hashtable and flattens it into alternating key and value entries. Result methods
 * return a three-element array of status ("0" or "-1"), message and saved text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Drawing;

namespace CXACommonCodeLib
{
	public class TestResults
	{
		/// <summary>
		/// This is a class that implements the Text and Graphic Data Interface API.
		/// </summary>
		public TestResults()
		{
		}
		/// <summary>
		/// Returns whatever the chosen method returns; the site comparison is exact, so "amc" takes
		/// the local path.
		/// </summary>
		public string[] Text(string[] sData, int icount, string sManufSite, string sModel, 
					 string sSerialNum, string sProcess, string sTemperature,
					 string sMode, string sTestName, string sStationType, 
					 string sStationName, string sSequence, int iAnswer, string sLogRanger, bool bShow, bool bDebug)
		{
			string[] ret;
			if (sManufSite == "AMC" || sManufSite == "SOCO")
				ret = TexttoUnix(sData, icount, sManufSite, sModel, 
					sSerialNum, sProcess, sTemperature,
					sMode, sTestName, sStationType, 
					sStationName, sSequence, iAnswer, sLogRanger, bShow, bDebug);
			else
				ret = TexttoWin(sData, icount, sManufSite, sModel, 
					sSerialNum, sProcess, sTemperature,
					sMode, sTestName, sStationType, 
					sStationName, sSequence, iAnswer, sLogRanger, bShow, bDebug);
			return ret;
		}
		public string[] TexttoWin(string[] sData, int icount, string sManufSite, string sModel, 
							   string sSerialNum, string sProcess, string sTemperature,
							   string sMode, string sTestName, string sStationType, 
							   string sStationName, string sSequence, int iAnswer, string sLogRanger, bool bShow, bool bDebug)
		{
			string s = "";
			Hashtable hash = new Hashtable();
			string[] compStrA;
			string[] retstrA = new string[3];
			int i;

			// The site name becomes a relative root folder, resolved against the process's current
			// directory.
			string strPath = sManufSite;
			// build the string to upload
			for(i=0;i < icount;i++)
			{
				// Joins the first icount entries with CRLF after each, so {"a","b"} gives
				// a\r\nb\r\n; this runs before any try, so an icount larger than sData throws to
				// the caller.
				s += (sData[i] + "\r\n");  // windows end of line marks 
			}
			try
			{
				try
				{
					/// Mandatory fields
					hash.Add("CONTEXT","PACIFIC_LOGFILE");
					hash.Add("PROD_LINE","SAPC");
					hash.Add("MODEL",sModel);
					hash.Add("SERIAL_NUMBER",sSerialNum);
					hash.Add("PROCESS",sProcess);
					hash.Add("TEMPERATURE",sTemperature);
					hash.Add("OFFICIAL",sMode);
					hash.Add("TEST_NAME",sTestName);
					hash.Add("STATION_TYPE",sStationType);
					hash.Add("STATION_NAME",sStationName);
					hash.Add("SEQUENCE",sSequence);
					if (bDebug) hash.Add("DEBUG","1");
					string sResult;
					// Only -1 means fail; 0 or any other value records pass.
					if (iAnswer == -1)
						sResult = "fail";
					else
						sResult = "pass";
					hash.Add("RESULT",sResult);
					// Always FALSE on the local path, whatever sLogRanger says.
					hash.Add("LOG_ASSEMBLY_RANGER","FALSE");

					// Custom Text Data Interface
					hash.Add("RETURN_SAVED_TEXT", "TRUE");

					// build the compacted array
					compStrA = StringArrayFromHashTable(hash);

					// Create Directory Structure if it does not exist
					if(!Directory.Exists(strPath))
						Directory.CreateDirectory(strPath);
					// For site Lab, model M1, serial 42 and test T, the file becomes
					// Lab\M1\42\T.txt, with each folder created if absent.
					strPath +=   "\\";
					strPath += sModel;
					if(!Directory.Exists(strPath))
						Directory.CreateDirectory(strPath);
					strPath +=   "\\";
					strPath +=   sSerialNum;
					if(!Directory.Exists(strPath))
						Directory.CreateDirectory(strPath);
					strPath =   strPath + "\\" + sTestName + ".txt"; 

					try
					{
						// Opens in append mode, so running the same test again adds another block
						// to the same file.
						using(StreamWriter w = new StreamWriter(strPath,true))
						{
							for (i=0;i < compStrA.Length;i++)
							{
								w.Write(compStrA[i]);
								// Keys sit at even indexes and values at odd ones, so each pair is
								// written as KEY:  value followed by a line break, in Hashtable
								// enumeration order, which need not match the order of the Add
								// calls.
								if (i%2 == 1)
									w.Write("\r\n");
								else
									w.Write(":  ");
							}
							w.Write(s);
							w.Close();
						}
						retstrA[0] = "0";
						retstrA[1] = "no error found!";
						// Only the data text is returned, without the header lines.
						retstrA[2] = s;
					}

					catch(Exception e2)
					{
						// On a write failure the third element stays null.
						retstrA[0] = "-1";
						retstrA[1] = e2.ToString();
					}

					if(retstrA[0] == "-1")
						MessageBox.Show(retstrA[1], "Error Storing Test Data");
					else 
					{
						// The data is shown only after a successful write and only when bShow is
						// true.
						if(bShow == true)
							TestResult(retstrA[2]);
					}
							
				}

				catch(Exception e1)
				{
					// Directory creation errors arrive here; they are written to the console only,
					// with no message box.
					System.Console.WriteLine(e1.Message);
					retstrA[0] = "-1";
					retstrA[1] = e1.Message;
				}
			}

			catch(Exception e0)
			{
				System.Console.WriteLine(e0.Message);
				retstrA[0] = "-1";
				retstrA[1] = e0.Message;
			}

			return retstrA;
		}
		public string[] TexttoUnix(string[] sData, int icount, string sManufSite, string sModel, 
										 string sSerialNum, string sProcess, string sTemperature,
										 string sMode, string sTestName, string sStationType, 
										 string sStationName, string sSequence, int iAnswer, string sLogRanger, bool bShow, bool bDebug)
		{
			string s = "";
			byte[] fileBuff;
			Hashtable hash = new Hashtable();
			string[] compStrA;
			string[] retstrA = new string[3];
			string sLogToRanger = "";
			int i = 0;

			// build the string to upload
			for(i=0;i < icount;i++)
			{
				// LF only, so {"a","b"} gives a\nb\n.
				s += (sData[i] + "\n");  // unix end of line marks 
			}

			try
			{
				// ASCII encoding turns any character outside 7-bit ASCII into a question mark.
				fileBuff = new System.Text.ASCIIEncoding().GetBytes(s);
				try
				{
					SFC.SfcWebServicesSoapProxy upload = new SFC.SfcWebServicesSoapProxy();

					// Any other site throws here and is caught below, giving status -1 with that
					// message.
					if (sManufSite == "AMC")
						upload.Url = "http://sfc1.example/cgi-bin/org/of_apps/sfcWebServices/sfcWebServices.cgi";
					else if (sManufSite == "SOCO")
						upload.Url = "http://sfc2.example/cgi-bin/org/of_apps/sfcWebServices/sfcWebServices.cgi";
					else
						throw new Exception("Manufacturing Site not understood. 'AMC' and 'SOCO' are the only supported.  You sent " + sManufSite);

					/// Mandatory fields
					hash.Add("CONTEXT","PACIFIC_LOGFILE");
					hash.Add("PROD_LINE","SAPC");
					hash.Add("MODEL",sModel);
					hash.Add("SERIAL_NUMBER",sSerialNum);
					hash.Add("PROCESS",sProcess);
					hash.Add("TEMPERATURE",sTemperature);
					hash.Add("OFFICIAL",sMode);
					hash.Add("TEST_NAME",sTestName);
					hash.Add("STATION_TYPE",sStationType);
					hash.Add("STATION_NAME",sStationName);
					hash.Add("SEQUENCE",sSequence);
					if (bDebug) hash.Add("DEBUG","1");
					string sResult;
					if (iAnswer == -1)
						sResult = "fail";
					else
						sResult = "pass";
					hash.Add("RESULT",sResult);

					// "choice" asks the operator on a fail and "true" logs a fail without asking;
					// any other value, and every pass, sends FALSE.
					if(sLogRanger == "choice" && sResult == "fail")
					{
						DialogResult dyn = MessageBox.Show("Test Failed! Do you want to log the fail to Assembly Ranger?","Fail, Log to Ranger?",MessageBoxButtons.YesNo);
						if(dyn == DialogResult.Yes)
							sLogToRanger = "TRUE";
						else
							sLogToRanger = "FALSE";
					}
					else if(sLogRanger == "true" && sResult == "fail")
						sLogToRanger = "TRUE";
					else
						sLogToRanger = "FALSE";
					hash.Add("LOG_ASSEMBLY_RANGER",sLogToRanger);

					// Custom Text Data Interface
					hash.Add("RETURN_SAVED_TEXT", "TRUE");  // return the text file

					// build the compacted array
					compStrA = StringArrayFromHashTable(hash);

					// The service reply replaces retstrA; the code reads its first three elements
					// as status, message and saved text.
					retstrA = upload.sendFile(compStrA, fileBuff);

					if(retstrA[0] == "-1")
						MessageBox.Show(retstrA[1], "Error Storing Test Data");
					// A fail always opens the saved text, even with bShow false, and then asks
					// whether to continue; answering No sets status -1 even if the upload
					// succeeded.
					if(iAnswer == -1)
					{
						TestResult(retstrA[2]);
						System.Threading.Thread.Sleep(300);
						DialogResult dyn = MessageBox.Show("Test Failed! Do you want to continue?","Test Failure",MessageBoxButtons.YesNo);
						if(dyn ==  DialogResult.No)
							retstrA[0] = "-1";
					}
					else 
					{
						if(bShow == true)
							TestResult(retstrA[2]);
					}
							
				}

				catch(Exception e1)
				{
					System.Console.WriteLine(e1.Message);
					// If sendFile or anything before it throws, retstrA is still the initial
					// array, so its third element stays null.
					retstrA[0] = "-1";
					retstrA[1] = e1.Message;
				}
			}

			catch(Exception e0)
			{
				System.Console.WriteLine(e0.Message);
				retstrA[0] = "-1";
				retstrA[1] = e0.Message;
			}

			return retstrA;
		}
		/// <summary>
		/// Fills a 2×Count array as key, value, key, value; the casts throw InvalidCastException if
		/// any key or value is not a string.
		/// </summary>
		private static string[] StringArrayFromHashTable(Hashtable hash) 
		{
			// Convert a hashtable (Dictionary of key->value) into a flat StringArray
			string[] strings;
			int i = 0;
			IDictionaryEnumerator e = hash.GetEnumerator();
			strings = new string[hash.Count * 2];

			while (e.MoveNext()) 
			{
				strings[i++] = (string)e.Key;
				strings[i++] = (string)e.Value;
			}

			return strings;
		}
        /// <summary>
        /// Writes the text as plain text to temp.txt in the current directory, replacing any
        /// earlier copy, then starts it as a document so the system's program for .txt files opens
        /// it.
        /// </summary>
        private void TestResult(string sData)
        {
            RichTextBox StoreData = new RichTextBox();

			try
			{
				// Dump to file to bring up in notepad.
				StoreData.Text = sData;
				// Make the entire text of the RichTextBox the Courier New Font
				StoreData.SelectAll();
				StoreData.SelectionFont = new Font("Courier New", 10);
				StoreData.WordWrap = false;

				// Save the contents of the RichTextBox into the file.
				StoreData.SaveFile("temp.txt", RichTextBoxStreamType.PlainText);

				Process proc = new Process();
				proc.StartInfo.FileName = "temp.txt";
				proc.Start();
			}
			catch (Exception e)
			{
				MessageBox.Show("Could Not bring up data.  You must have Microsoft Word!  " + e.ToString());
			}
        }
	    /// <summary>
	    /// Keeps keys and values as objects, so a string array value such as FILE_NAMES passes
	    /// through unchanged.
	    /// </summary>
	    private static object[] ArrayFromHashTable(Hashtable hash) 
	    {
		    // Convert a hashtable (Dictionary of key->value) into an array
		    // Elements are stored in key/value key/value ordering
		    ArrayList arrayList = new ArrayList();

		    IDictionaryEnumerator e = hash.GetEnumerator();
		    while (e.MoveNext()) 
		    {
			    arrayList.Add(e.Key);
			    arrayList.Add(e.Value);
		    }

		    return arrayList.ToArray();
	    }
		public void PutFileInDutData(string sFileName, string sModel, string sSerialNum,
									  string sDirectory,string sFinalFileName, string sManufSite)
		{
			// Uses the same exact-match site routing as Text; nothing is returned, and errors are
			// reported only by message boxes.
			if (sManufSite == "AMC" || sManufSite == "SOCO") 
				PutFileInDutDatatoUnix(sFileName, sModel, sSerialNum,
									  sDirectory,sFinalFileName, sManufSite);
			else
                PutFileInDutDatatoWin(sFileName, sModel, sSerialNum,
									  sDirectory,sFinalFileName, sManufSite);
		}
		public void PutFileInDutDatatoWin(string sFileName, string sModel, string sSerialNum,
									  string sDirectory,string sFinalFileName, string sManufSite)
		{
			// An empty name or a missing source file only shows File not found.
			if (sFileName.Length > 0 && File.Exists(sFileName))
			{
			    byte[] fileBuff;
			    Hashtable hash = new Hashtable();
				string strPath = sManufSite;
				FileStream fs;

			    try
			    {
					// Loads the whole source file into memory with one Read call before writing
					// the copy.
					fs = new FileStream(sFileName, FileMode.Open);
					fileBuff = new byte[fs.Length];
					fs.Read(fileBuff, 0, (int)fs.Length);
					fs.Close();

				    try
				    {
					    /// Mandatory fields
					    hash.Add("CONTEXT","SAVE_DUT_FILE");
					    hash.Add("PROD_LINE","SAPC");
					    hash.Add("MODEL",sModel);
					    hash.Add("SERIAL_NUMBER",sSerialNum);
						hash.Add("FILE_NAME",sFinalFileName);

						// Create Directory Structure if it does not exist
						if(!Directory.Exists(strPath))
							Directory.CreateDirectory(strPath);
						strPath +=   "\\";
						strPath += sModel;
						if(!Directory.Exists(strPath))
							Directory.CreateDirectory(strPath);
						strPath +=   "\\";
						strPath +=   sSerialNum;
						if(!Directory.Exists(strPath))
							Directory.CreateDirectory(strPath);
						// The copy goes to site\model\serial\sFinalFileName, and FileMode.Create
						// replaces any file already there.
						strPath =   strPath + "\\" + sFinalFileName; 

					    fs = new FileStream(strPath, FileMode.Create);
					    fs.Write(fileBuff, 0, fileBuff.Length);
					    fs.Close();

				    }

				    catch(Exception e1)
				    {
					    MessageBox.Show(e1.Message);
				    }
			    }

			    catch(Exception e0)
			    {
				    MessageBox.Show(e0.Message);
			    }
			}
			else
			{
				MessageBox.Show("File not found");
			}
		}
		public void PutFileInDutDatatoUnix(string sFileName, string sModel, string sSerialNum,
										      string sDirectory,string sFinalFileName, string sManufSite)
		{
			if (sFileName.Length > 0 && File.Exists(sFileName))
			{
				byte[] fileBuff;
				Hashtable hash = new Hashtable();
				object[] arrayA = null;
				FileStream fs;

				try
				{
					fs = new FileStream(sFileName, FileMode.Open);
					fileBuff = new byte[fs.Length];
					fs.Read(fileBuff, 0, (int)fs.Length);
					fs.Close();

					try
					{
						SFC.SfcWebServicesSoapProxy upload = new SFC.SfcWebServicesSoapProxy();

						// Only AMC and SOCO set a URL here; PutFileInDutData sends no other site
						// to this method.
						if (sManufSite == "AMC")
							upload.Url = "http://sfc1.example/cgi-bin/org/of_apps/sfcWebServices/sfcWebServices.cgi";
						else if (sManufSite == "SOCO")
							upload.Url = "http://sfc2.example/cgi-bin/org/of_apps/sfcWebServices/sfcWebServices.cgi";

						/// Mandatory fields
						hash.Add("CONTEXT","SAVE_DUT_FILE");
						hash.Add("PROD_LINE","SAPC");
						hash.Add("MODEL",sModel);
						hash.Add("SERIAL_NUMBER",sSerialNum);
						hash.Add("FILE_NAME",sFinalFileName);

						arrayA = upload.sendFile(StringArrayFromHashTable(hash), fileBuff);
						if((string)arrayA[0] == "-1")
							MessageBox.Show((string)arrayA[1], "Error Storing Test Data");
					}
					catch(Exception e1)
					{
						MessageBox.Show(e1.Message);
					}
				}
				catch(Exception e0)
				{
					MessageBox.Show(e0.Message);
				}
			}
			else
			{
				MessageBox.Show("File not found");
			}
		}
		/// <summary>
		/// Returns the status at index 0 and, on success, one byte array per requested name at
		/// index i+1. Only AMC fetches through the web service; SOCO and all other sites read local
		/// files, unlike the routing in Text.
		/// </summary>
		public object[] GetFileFromDutData(string[] sFileNames, string[] sDestinationPath,string sModel, string sSerialNum, string sManufSite)
		{
			byte[] fileReadBuff;
			Hashtable hash = new Hashtable();
			object[] arrayA = new object[2];
			string strPath = sManufSite;

			try
			{
				if (sManufSite == "AMC")
				{
					//
					// THIS IS FOR SITES WHERE THE EXECUTABLE IS RUNNING ON A DIFFERENT MACHINE THAN
					// THE TEST RESULT FILES
					//
					SFC.SfcWebServicesSoapProxy upload = new SFC.SfcWebServicesSoapProxy();
					upload.Url = "http://sfc1.example/cgi-bin/org/of_apps/sfcWebServices/sfcWebServices.cgi";

					hash.Add("CONTEXT","GET_DUT_FILES");
					hash.Add("PROD_LINE","SAPC");
					hash.Add("MODEL",sModel);
					hash.Add("SERIAL_NUMBER",sSerialNum);
					// The value is a string array, which is why this call uses ArrayFromHashTable
					// rather than the string-only flattener.
					hash.Add("FILE_NAMES",sFileNames);
					arrayA = upload.getFiles(ArrayFromHashTable(hash));
				}
				else 
				{
					try
					{
						strPath +=   "\\";
						strPath +=   sModel;
						strPath +=   "\\";
						strPath +=   sSerialNum;
						arrayA = new object[sFileNames.Length + 1];
						arrayA[0] = "0";
						for (int i=0; i<sFileNames.Length; i++)
						{
							arrayA[i+1] = File.ReadAllBytes(strPath + "\\" + sFileNames[i]);
						}
					}
					catch(FileNotFoundException eFNF)
					{
						// don't throw the exception. Set the errorstring returned in the arrayA[0]
						arrayA[0] = "-1";
						arrayA[1] = (eFNF.ToString());
					}
				}

				// Writes each entry that is a byte array to sDestinationPath[i] plus
				// sFileNames[i], joined with no separator, so a destination like out\ must end in
				// a backslash.
				for (int i=0; i<sFileNames.Length; i++)
				{
					// We got successful result, the byte[]. Store it.
					if(arrayA[i+1] is byte[])
					{
						fileReadBuff = (byte[])arrayA[i+1];
						FileStream fs = new FileStream(sDestinationPath[i] + sFileNames[i], FileMode.Create, FileAccess.Write);
						fs.Write(fileReadBuff, 0, fileReadBuff.Length);
						fs.Close();
					}
				}

			}

			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				// Any other failure returns just two elements: status -1 and the message.
				arrayA = new object[] { "-1", e.Message };
			}

		return arrayA;
		}
	}
}
