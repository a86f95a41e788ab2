#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.WCFProfiKlient {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.example/", ConfigurationName="WCFProfiKlient.IProfiKlient")]
    public interface IProfiKlient {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/ZwrocStanCenyPB", ReplyAction="http://services.example/IProfiKlient/ZwrocStanCenyPBResponse")]
        SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz ZwrocStanCenyPB(string fiks, string nr_kontrahenta_motonet, string[] lista_nr_motonet);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/Test", ReplyAction="http://services.example/IProfiKlient/TestResponse")]
        string Test(string _tekst);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/ZamowTowaryPB", ReplyAction="http://services.example/IProfiKlient/ZamowTowaryPBResponse")]
        SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz ZamowTowaryPB(string fiks, string nr_kontrahenta_motonet, string[] lista_nr_motonet);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/PotwierdzZamowieniePB", ReplyAction="http://services.example/IProfiKlient/PotwierdzZamowieniePBResponse")]
        SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz PotwierdzZamowieniePB(string fiks, string motonet, string guid);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/ZwrocNiepobraneFakturyPB", ReplyAction="http://services.example/IProfiKlient/ZwrocNiepobraneFakturyPBResponse")]
        SelroTro.UslugiZewnetrzne.WCFProfiKlient.NiepobraneFakturyOdpowiedz ZwrocNiepobraneFakturyPB(string fiks, string motonet, string pin);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/ZwrocPozycjeFakturyPB", ReplyAction="http://services.example/IProfiKlient/ZwrocPozycjeFakturyPBResponse")]
        SelroTro.UslugiZewnetrzne.WCFProfiKlient.PozycjeFakturyOdpowiedz ZwrocPozycjeFakturyPB(string fiks, string motonet, string pin, int dokument_id);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/PotwierdzenieOdbioruFakturyPB", ReplyAction="http://services.example/IProfiKlient/PotwierdzenieOdbioruFakturyPBResponse")]
        void PotwierdzenieOdbioruFakturyPB(string fiks, string motonet, string pin, string numer);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://services.example/IProfiKlient/ZwrocDaneArtykuluPB", ReplyAction="http://services.example/IProfiKlient/ZwrocDaneArtykuluPBResponse")]
        SelroTro.UslugiZewnetrzne.WCFProfiKlient.ArtykulDane ZwrocDaneArtykuluPB(string fiks, string motonet, string pin, string numerMotonet);
    }
}

#pragma warning restore 1591
