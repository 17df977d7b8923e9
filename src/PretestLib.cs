/*
 * Helpers for preparing an instrument test: two methods scan a text file for the first
 * "name=value" row whose trimmed name matches the request and return its trimmed value, or null
 * when no row matches. Two methods talk to an instrument over a DirectIO connection, writing
 * SCPI-style commands and then reading the reply. The ResizeArray overloads swap the caller's
 * array for a new one cut or padded from a start index. The class keeps no state between calls.
 */
using System;
using System.IO;
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib
{
    public class PretestLib
    {
        public PretestLib() { }
        public string ReadEnvFileInfo(string fileName, string desiredParameter)
        {
            //function that allows the user to read a particular vairable from an env file
            string paramvalue = null;
            FileStream fs = null;
            bool found = false;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);

                while ((sr.Peek() != -1) && (!found))
                {
                    string sRow = sr.ReadLine();
                    // Splitting at the first '=' only keeps later '=' signs in the value, so
                    // "A=B=C" yields name "A" and value "B=C".
                    string[] splitrow = sRow.Split(new Char[] { '=' }, 2);
                    if (splitrow[0].Trim() == desiredParameter.Trim()) 
                    {
                        paramvalue = splitrow[1].Trim();
                        found = true;
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // Only a missing file is rewrapped; other I/O errors pass through unchanged, and
                // the finally block closes the stream on every path.
                throw new Exception(string.Format("{0}: File Not Found", fileName));
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return paramvalue;
        }
        public string ReadHeaderFileInfo(string fileName, string desiredParameter)
        {
            //function that allows the user to read a particular vairable from a header file
            string paramvalue = null;
            FileStream fs = null;
            bool found = false;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);

                while ((sr.Peek() != -1) && (!found))
                {
                    string sRow = sr.ReadLine();
                    // Same scan as ReadEnvFileInfo; the loop ends at the first matching row, so a
                    // name repeated later in the file is ignored.
                    string[] splitrow = sRow.Split(new Char[] { '=' }, 2);
                    if (splitrow[0].Trim() == desiredParameter.Trim())
                    {
                        paramvalue = splitrow[1].Trim();
                        found = true;
                    }
                }
            }
            catch (FileNotFoundException)
            {
                throw new Exception(string.Format("{0}: File Not Found", fileName));
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return paramvalue;
        }
        //Reads an FPGA revision from a latch
       public string ReadFPGARevision(DirectIO IOConn, string sLatchName)
        {
            IOConn.WriteLine("SERV:LATCH:SEL '" + sLatchName + "'");
            IOConn.WriteLine("SERV:LATCH:VAL?");
            // The latch value packs four 4-bit fields, from highest to lowest: HWMajor, FWMajor,
            // HWMinor, FWMinor.
            double RevNumber = Convert.ToDouble(IOConn.Read());

            int HWMajor = Convert.ToInt32(Math.Floor(RevNumber / 4096));
            int FWMajor = Convert.ToInt32(Math.Floor((RevNumber - (HWMajor * 4096)) / 256));
            int HWMinor = Convert.ToInt32(Math.Floor((RevNumber - (HWMajor * 4096) - (FWMajor * 256)) / 16));
            int FWMinor = Convert.ToInt32(Math.Floor(RevNumber - (HWMajor * 4096) - (FWMajor * 256) - (HWMinor * 16)));

            string sFPGARevision = HWMajor.ToString() + "." + FWMajor.ToString() + "." + HWMinor.ToString() + "." + FWMinor.ToString();
            return sFPGARevision;

        }
        public string[] CheckForErrors(DirectIO IOConn, string smode)
        {
             
            // The three codes are listed only in "LO" mode; in any other mode j stays 0, so the
            // loop just empties the error queue and stats[0] stays "1".
            string[] aExclusion = new string[15];
            string[] astrings;
            string[] stats = new string[1000];
            string strg;
            int j=0;
            int i;
            int offset=2;//used to offset into stats

            // stats[0] becomes "-1" once any listed code is read. stats[1] holds the next free
            // index, so the number of stored replies is stats[1] minus 2.
            stats[0] = "1";

            if (smode =="LO")
            {
            aExclusion[0] = "+510";
            aExclusion[1] = "+509";
            aExclusion[2] = "+46";
            j=3;
            }


            do
            {
                IOConn.WriteLine("SYST:ERR?");
                strg = IOConn.Read();

                astrings = strg.Split(',');
                for (i =0; i < j; i++)
                {
                    if (astrings[0] == aExclusion[i])
                    {
                     stats[0] = "-1";
                     stats[offset] = strg;

                     ++offset;
                    }

                
                }
            } while (strg.Substring(4,8) != "No error");
            stats[1] = offset.ToString();



            return stats;
        }
        /// <summary>
        /// Replaces the caller's array with a new one of the given length, filled from index start
        /// onward. If fewer elements remain than length, the extra slots keep their default value.
        /// Example: 5 elements, start 1, length 10 copies 4 elements and leaves slots 4 to 9 empty.
        /// </summary>
        public void ResizeArray(ref string[] arr, int length, int start)
        {
            string[] tempArr = new string[length];
            if (length > arr.Length - start)
            {
                Array.Copy(arr, start, tempArr, 0, arr.Length - start);
                arr = tempArr;
            }
            else
            {
                Array.Copy(arr, start, tempArr, 0, length);
                arr = tempArr;
            }
        }
        /// <summary>
        /// Same as the string overload; padded slots hold 0.
        /// </summary>
        public void ResizeArray(ref int[] arr, int length, int start)
        {
            int[] tempArr = new int[length];
            if (length > arr.Length - start)
            {
                Array.Copy(arr, start, tempArr, 0, arr.Length - start);
                arr = tempArr;
            }
            else
            {
                Array.Copy(arr, start, tempArr, 0, length);
                arr = tempArr;
            }
        }
        /// <summary>
        /// Same as the string overload; padded slots hold 0.0.
        /// </summary>
        public void ResizeArray(ref double[] arr, int length, int start)
        {
            double[] tempArr = new double[length];
            if (length > arr.Length - start)
            {
                Array.Copy(arr, start, tempArr, 0, arr.Length - start);
                arr = tempArr;
            }
            else
            {
                Array.Copy(arr, start, tempArr, 0, length);
                arr = tempArr;
            }
        }

    }

}
