#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.DokumentySvc {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.example", ConfigurationName="DokumentySvc.IObrazyDokumentow")]
    public interface IObrazyDokumentow {

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IObrazyDokumentow/ZwrocObrazDokumentu", ReplyAction="http://services.example/IObrazyDokumentow/ZwrocObrazDokumentuResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.LogonFault), Action="http://services.example/IObrazyDokumentow/ZwrocObrazDokumentuLogonFaultFault", Name="LogonFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.OperationFault), Action="http://services.example/IObrazyDokumentow/ZwrocObrazDokumentuOperationFaultFault", Name="OperationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.ValidationFault), Action="http://services.example/IObrazyDokumentow/ZwrocObrazDokumentuValidationFaultFault", Name="ValidationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.InternalServiceFault), Action="http://services.example/IObrazyDokumentow/ZwrocObrazDokumentuInternalServiceFaultFault", Name="InternalServiceFault")]
        ObrazDokumentuResponse ZwrocObrazDokumentu(DokumentRequest dokument);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IObrazyDokumentow/ZapiszObrazDokumentu", ReplyAction="http://services.example/IObrazyDokumentow/ZapiszObrazDokumentuResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.LogonFault), Action="http://services.example/IObrazyDokumentow/ZapiszObrazDokumentuLogonFaultFault", Name="LogonFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.OperationFault), Action="http://services.example/IObrazyDokumentow/ZapiszObrazDokumentuOperationFaultFault", Name="OperationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.ValidationFault), Action="http://services.example/IObrazyDokumentow/ZapiszObrazDokumentuValidationFaultFault", Name="ValidationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(SelroTro.UslugiZewnetrzne.DokumentySvc.InternalServiceFault), Action="http://services.example/IObrazyDokumentow/ZapiszObrazDokumentuInternalServiceFaultFault", Name="InternalServiceFault")]
        void ZapiszObrazDokumentu(ZapiszDokumentRequest dokument);
    }
}

#pragma warning restore 1591
