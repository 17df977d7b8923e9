using System;
using System.Web.Services;
using System.ComponentModel;
using System.Diagnostics;

using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Agilent.TMFramework.InstrumentIO;

namespace CXACommonCodeLib.padb
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public class loadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal loadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public object[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "loadBinding", Namespace = "PadbLoader")]
    public class PadbLoaderSoapProxy : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        private System.Threading.SendOrPostCallback loadOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;


        public PadbLoaderSoapProxy()
        {
            this.Url = "http://webapps.example/cgi-bin/org/of_apps/padbLoader/padbLoader.cgi";
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true)
                    && (this.useDefaultCredentialsSetExplicitly == false))
                    && (this.IsLocalFileSystemWebService(value) == false)))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get { return base.UseDefaultCredentials; }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event loadCompletedEventHandler loadCompleted;

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("PadbLoader#load", RequestNamespace = "PadbLoader", ResponseNamespace = "PadbLoader")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public object[] load(object[] padbKeys, object[] resultSets)
        {
            object[] results = this.Invoke("load", new object[] {
                        padbKeys,
                        resultSets});
            return ((object[])(results[0]));
        }

        public System.IAsyncResult Beginload(object[] padbKeys, object[] resultSets, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("load", new object[] {
                        padbKeys,
                        resultSets}, callback, asyncState);
        }

        public object[] Endload(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }

        public void loadAsync(object[] padbKeys, object[] resultSets)
        {
            this.loadAsync(padbKeys, resultSets, null);
        }

        public void loadAsync(object[] padbKeys, object[] resultSets, object userState)
        {
            if ((this.loadOperationCompleted == null))
            {
                this.loadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnloadOperationCompleted);
            }
            this.InvokeAsync("load", new object[] {
                        padbKeys,
                        resultSets}, this.loadOperationCompleted, userState);
        }

        private void OnloadOperationCompleted(object arg)
        {
            if ((this.loadCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.loadCompleted(this, new loadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (((url == null)
                        || (url == string.Empty)))
            {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024)
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
            {
                return true;
            }
            return false;
        }
    }
}
