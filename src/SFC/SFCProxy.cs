namespace CXACommonCodeLib.SFC {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getFilesCompletedEventHandler(object sender, getFilesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void sendFileCompletedEventHandler(object sender, sendFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class sendFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal sendFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SfcWebServicesBinding", Namespace="SfcWebServices")]
    public class SfcWebServicesSoapProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SfcWebServicesSoapProxy() {
            this.Url = "http://sfc1.example/cgi-bin/org/of_apps/sfcWebServices/sfcWebServices.cgi";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("SfcWebServices#sendFile", RequestNamespace="SfcWebServices", ResponseNamespace="SfcWebServices")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string[] sendFile(string[] keys, byte[] file) {
            object[] results = this.Invoke("sendFile", new object[] {
                        keys,
                        file});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("SfcWebServices#getFiles", RequestNamespace="SfcWebServices", ResponseNamespace="SfcWebServices")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public object[] getFiles(object[] keys) {
            object[] results = this.Invoke("getFiles", new object[] {
                        keys});
            return ((object[])(results[0]));
        }
    }
}
