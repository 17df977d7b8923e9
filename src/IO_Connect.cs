/*
 * Opens one DirectIO session for each test-station instrument when the object is built, and hands
 * the sessions out through properties. The constructor asks GetStationAddress for the bus name and
 * for each instrument's address, which come from a StationAddress object. It joins them as
 * bus::address::INSTR. Callers use or replace the sessions through the properties.
 * CloseConnections later closes all eight, but only when it is told the station is a pretest
 * station.
 */
using Agilent.TMFramework.InstrumentIO;
using System.Windows.Forms;

namespace CXACommonCodeLib
{
    public class IO_Connect
    {
        /// <summary>
        /// The field initializer creates this before the constructor body runs, so
        /// GetStationAddress can read it during construction.
        /// </summary>
        StationAddress address = new StationAddress();
        /// <summary>
        /// The bus prefix is shared by every resource string, so it is fetched before any session
        /// is opened.
        /// </summary>
        string sGPIBBus;
        private DirectIO o_DUT_IO;
        private DirectIO o_3499A_IO;
        private DirectIO o_3499A_2_IO;
        private DirectIO o_DVM_IO;
        private DirectIO o_E443XX_IO;
        private DirectIO o_FUNCGEN_IO;
        private DirectIO o_Scope_IO;
        private DirectIO o_8648D_IO;

        public IO_Connect()
        {
            sGPIBBus = GetStationAddress("GPIB_Bus");
            // With a bus of GPIB0 and a DutCom address of 5, the string is GPIB0::5::INSTR. A null
            // address joins as an empty string, which gives GPIB0::::INSTR.
            o_DUT_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("DutCom") + "::INSTR", false, 2000);
            o_3499A_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("Switch1") + "::INSTR", false, 2000);
            o_3499A_2_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("Switch2") + "::INSTR", false, 2000);
            o_DVM_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("DVM") + "::INSTR", false, 2000);
            o_E443XX_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("SrcE443X") + "::INSTR", false, 2000);
            o_FUNCGEN_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("FuncGen") + "::INSTR", false, 2000);
            o_Scope_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("Scope") + "::INSTR", false, 2000);
            o_8648D_IO = new DirectIO(sGPIBBus + "::" + GetStationAddress("Src86X") + "::INSTR", false, 2000);
        }

        /// <summary>
        /// Returns DUT DirectIO
        /// </summary>
        public DirectIO DUT_IOX
        {
            get { return o_DUT_IO; }
            // The setter does not close the previous session. CloseConnections closes through
            // these properties, so it closes whatever object was assigned last.
            set { o_DUT_IO = value; }
        }

        /// <summary>
        /// Returns 3499A DirectIO
        /// </summary>
        public DirectIO _3499A_IOX
        {
            get { return o_3499A_IO; }
            set { o_3499A_IO = value; }
        }

        /// <summary>
        /// Returns second 3499A DirectIO
        /// </summary>
        public DirectIO _3499A_2_IOX
        {
            get { return o_3499A_2_IO; }
            set { o_3499A_2_IO = value; }
        }
        /// <summary>
        /// Returns DVM DirectIO
        /// </summary>
        public DirectIO DVM_IOX
        {
            get { return o_DVM_IO; }
            set { o_DVM_IO = value; }
        }

        /// <summary>
        /// Returns E443XX DirectIO
        /// </summary>
        public DirectIO E443XX_IOX
        {
            get { return o_E443XX_IO; }
            set { o_E443XX_IO = value; }
        }
        /// <summary>
        /// Returns FUNCGEN DirectIO
        /// </summary>
        public DirectIO FUNCGEN_IOX
        {
            get { return o_FUNCGEN_IO; }
            set { o_FUNCGEN_IO = value; }
        }

        /// <summary>
        /// Returns Scope DirectIO
        /// </summary>
        public DirectIO Scope_IOX
        {
            get { return o_Scope_IO; }
            set { o_Scope_IO = value; }
        }
        /// <summary>
        /// Returns E_8648D DirectIO
        /// </summary>
        public DirectIO _8648D_IOX
        {
            get { return o_8648D_IO; }
            set { o_8648D_IO = value; }
        }
        /// <summary>
        /// Close DirectIO Instruments connection.
        /// </summary>
        public void CloseConnections(bool bPretestStation)
        {
            // When the flag is false, nothing is closed and all sessions stay open. Each Close
            // call goes through a property, so a session set to null would throw
            // NullReferenceException here.
            if (bPretestStation)
            {
                DUT_IOX.Close();
                DVM_IOX.Close();
                _3499A_IOX.Close();
                _3499A_2_IOX.Close();
                FUNCGEN_IOX.Close();
                E443XX_IOX.Close();
                Scope_IOX.Close();
                _8648D_IOX.Close();
            }
        }
        
        /// <summary>
        /// Get the GPIB station address
        /// </summary>
        /// <param name="sParameter">Name of the instrument</param>
        /// <returns></returns>
        private string GetStationAddress(string sParameter)
        {
            // This stays null for any name the switch does not match, so an unknown name returns
            // null.
            string address_result = null;
            switch (sParameter)
            {
                case "DutCom":
                    address_result = this.address.DUTCOM;
                    break;
                case "Switch1":
                    address_result = this.address.SW3499_1;
                    break;
                case "Switch2":
                    address_result = this.address.SW3499_2;
                    break;
                case "DVM":
                    address_result = this.address.DVM;
                    break;
                case "SrcE443X":
                    address_result = this.address.E443XX;
                    break;
                case "FuncGen":
                    address_result = this.address.FUNCGEN;
                    break;
                case "Scope":
                    address_result = this.address.SCOPE54X;
                    break;
                case "Src86X":
                    address_result = this.address.Src8648D;
                    break;
                // The bus name is looked up through the same switch as the instruments, which is
                // why the constructor can fetch it with this method.
                case "GPIB_Bus":
                    address_result = this.address.GPIB_BUS;
                    break;
                default:
                    // The message box blocks until it is dismissed but does not stop the caller.
                    // The constructor goes on and builds its resource string with the null result.
                    MessageBox.Show("Un-recognized address");
                    break;
            }
            return address_result;
        }

    }
}
