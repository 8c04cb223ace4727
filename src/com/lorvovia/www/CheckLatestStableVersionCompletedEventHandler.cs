namespace dotTraf.com.lorvovia.www {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void CheckLatestStableVersionCompletedEventHandler(object sender, CheckLatestStableVersionCompletedEventArgs e);
}
