using System;
using System.Collections.Generic;
using System.Collections;

using System.Windows.Forms;





using System.Net.Mail;

namespace CXACommonCodeLib
{
    public class PADB
    {
        public PADB()
        { }
        /// <summary>
        /// Given specified site, pass the two hash tables of data to the PADB loader
        /// </summary>
        /// <param name="sManufSite">SOCO or AMC</param>
        /// <param name="hPADBKeys">Keys to use when writing hash tables to PADB </param>
        /// <param name="hResultSet1">First hash table of results</param>
        /// <param name="hResultSet2">Second hash table of results</param>
        public void padbdata(string sManufSite, Hashtable hPADBKeys, Hashtable hResultSet1, Hashtable hResultSet2)
        {
            ArrayList ary = new ArrayList();

            try
            {
                Object[] results;

                padb.PadbLoaderSoapProxy padbProxy = new padb.PadbLoaderSoapProxy();

                if (sManufSite == "AMC")
                {
                    padbProxy.Url = "http://loader-one.example/cgi-bin/org/of_apps/padbLoader/padbLoader.cgi";
                }
                else if (sManufSite == "SOCO")
                {
                    padbProxy.Url = "http://loader-two.example/cgi-bin/org/of_apps/padbLoader/padbLoader.cgi";
                }
                else
                {
                    throw new Exception("Manufacturing Site not understood. 'AMC' and 'SOCO' are the only supported.  You sent " + sManufSite);
                }

                ary.Add(ArrayFromHashTable(hResultSet1));
                ary.Add(ArrayFromHashTable(hResultSet2));

                results = padbProxy.load(ArrayFromHashTable(hPADBKeys), ary.ToArray());

                if (results[0].ToString() != "0")
                {
                    MessageBox.Show(results[1].ToString());
                }
            }

            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Helper method to flatten a hash table into alternating keys and values.
        /// </summary>
        /// <param name="hash">List of results to send to PADB</param>
        /// <returns>Array of keys and values as padb needs it</returns>
        private static object[] ArrayFromHashTable(Hashtable hash)
        {
            ArrayList arrList = new ArrayList();

            IDictionaryEnumerator e = hash.GetEnumerator();

            while (e.MoveNext())
            {
                arrList.Add(e.Key);
                arrList.Add(e.Value);
            }



            return arrList.ToArray();
        }
    }


}
