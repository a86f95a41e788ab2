#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.DokumentySvc {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ObrazyDokumentowClient : System.ServiceModel.ClientBase<SelroTro.UslugiZewnetrzne.DokumentySvc.IObrazyDokumentow>, SelroTro.UslugiZewnetrzne.DokumentySvc.IObrazyDokumentow {
        
        public ObrazyDokumentowClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ObrazDokumentuResponse ZwrocObrazDokumentu(DokumentRequest dokument) {
            return base.Channel.ZwrocObrazDokumentu(dokument);
        }
        
        public void ZapiszObrazDokumentu(ZapiszDokumentRequest dokument) {
            base.Channel.ZapiszObrazDokumentu(dokument);
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DokumentRequest", Namespace="http://schemas.datacontract.org/2004/07/DokumentySvc")]
    public partial class DokumentRequest : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Login { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pass { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumerDokumentu { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ZapiszDokumentRequest", Namespace="http://schemas.datacontract.org/2004/07/DokumentySvc")]
    public partial class ZapiszDokumentRequest : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Login { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumerDokumentu { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NazwaPliku { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Plik { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObrazDokumentuResponse", Namespace="http://schemas.datacontract.org/2004/07/DokumentySvc")]
    public partial class ObrazDokumentuResponse : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NazwaPliku { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Plik { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogonFault", Namespace="http://schemas.datacontract.org/2004/07/DokumentySvc")]
    public partial class LogonFault : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationFault", Namespace="http://schemas.datacontract.org/2004/07/DokumentySvc")]
    public partial class OperationFault : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationFault", Namespace="http://schemas.datacontract.org/2004/07/DokumentySvc")]
    public partial class ValidationFault : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InternalServiceFault", Namespace="http://schemas.datacontract.org/2004/07/DokumentySvc")]
    public partial class InternalServiceFault : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
}

#pragma warning restore 1591
