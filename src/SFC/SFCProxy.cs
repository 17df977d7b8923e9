namespace CXACommonCodeLib.SFC {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getFilesCompletedEventHandler(object sender, getFilesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void sendFileCompletedEventHandler(object sender, sendFileCompletedEventArgs e);
}
