// Generated types that Service.cs uses and that were missing: only the members the example, the stand-in's answers and the tests use.
namespace Exact {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SendAndCommitCompletedEventHandler(object sender, SendAndCommitCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void TransactionInfoCompletedEventHandler(object sender, TransactionInfoCompletedEventArgs e);
}
