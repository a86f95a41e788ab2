#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.PobierzFakture {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PobierzPdfClient : System.ServiceModel.ClientBase<SelroTro.UslugiZewnetrzne.PobierzFakture.IPobierzPdf>, SelroTro.UslugiZewnetrzne.PobierzFakture.IPobierzPdf {
        
        public PobierzPdfClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public byte[] DajFaktura(int dokId, string rodzajDokumentu) {
            return base.Channel.DajFaktura(dokId, rodzajDokumentu);
        }
        
        public bool Drukuj(int drukId) {
            return base.Channel.Drukuj(drukId);
        }
    }
}

#pragma warning restore 1591
