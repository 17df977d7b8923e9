namespace CXACommonCodeLib.padb {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void loadCompletedEventHandler(object sender, loadCompletedEventArgs e);
}
