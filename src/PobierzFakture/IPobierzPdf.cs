#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.PobierzFakture {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.example/", ConfigurationName="PobierzFakture.IPobierzPdf")]
    public interface IPobierzPdf {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IPobierzPdf/DajFaktura", ReplyAction="http://services.example/IPobierzPdf/DajFakturaResponse")]
        byte[] DajFaktura(int dokId, string rodzajDokumentu);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IPobierzPdf/Drukuj", ReplyAction="http://services.example/IPobierzPdf/DrukujResponse")]
        bool Drukuj(int drukId);
    }
}

#pragma warning restore 1591
