#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.WCFProfiKlient {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ProfiKlientClient : System.ServiceModel.ClientBase<SelroTro.UslugiZewnetrzne.WCFProfiKlient.IProfiKlient>, SelroTro.UslugiZewnetrzne.WCFProfiKlient.IProfiKlient {
        
        public ProfiKlientClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz ZwrocStanCenyPB(string fiks, string nr_kontrahenta_motonet, string[] lista_nr_motonet) {
            return base.Channel.ZwrocStanCenyPB(fiks, nr_kontrahenta_motonet, lista_nr_motonet);
        }
        
        public string Test(string _tekst) {
            return base.Channel.Test(_tekst);
        }
        
        public SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz ZamowTowaryPB(string fiks, string nr_kontrahenta_motonet, string[] lista_nr_motonet) {
            return base.Channel.ZamowTowaryPB(fiks, nr_kontrahenta_motonet, lista_nr_motonet);
        }
        
        public SelroTro.UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz PotwierdzZamowieniePB(string fiks, string motonet, string guid) {
            return base.Channel.PotwierdzZamowieniePB(fiks, motonet, guid);
        }
        
        public SelroTro.UslugiZewnetrzne.WCFProfiKlient.NiepobraneFakturyOdpowiedz ZwrocNiepobraneFakturyPB(string fiks, string motonet, string pin) {
            return base.Channel.ZwrocNiepobraneFakturyPB(fiks, motonet, pin);
        }
        
        public SelroTro.UslugiZewnetrzne.WCFProfiKlient.PozycjeFakturyOdpowiedz ZwrocPozycjeFakturyPB(string fiks, string motonet, string pin, int dokument_id) {
            return base.Channel.ZwrocPozycjeFakturyPB(fiks, motonet, pin, dokument_id);
        }
        
        public void PotwierdzenieOdbioruFakturyPB(string fiks, string motonet, string pin, string numer) {
            base.Channel.PotwierdzenieOdbioruFakturyPB(fiks, motonet, pin, numer);
        }
        
        public SelroTro.UslugiZewnetrzne.WCFProfiKlient.ArtykulDane ZwrocDaneArtykuluPB(string fiks, string motonet, string pin, string numerMotonet) {
            return base.Channel.ZwrocDaneArtykuluPB(fiks, motonet, pin, numerMotonet);
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StanCenaZamowienieOdpowiedz", Namespace="http://schemas.datacontract.org/2004/07/ProfiKlient")]
    public partial class StanCenaZamowienieOdpowiedz : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StanCenaZamowienie[] ListaStanCenaZam { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Blad { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Autoryzacja { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Blokada { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StanCenaZamowienie", Namespace="http://schemas.datacontract.org/2004/07/ProfiKlient")]
    public partial class StanCenaZamowienie : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Stan { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal StanDodatkowy { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CenaDetaliczna { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CenaKontrahent { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal StawkaVat { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal IloscZamowiona { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal IloscZamowionaMP { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal IloscSprzedazna { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NrMotonetZast { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrefiksZast { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IndeksZast { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NazwaZast { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NrMotonet { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NiepobraneFakturyOdpowiedz", Namespace="http://schemas.datacontract.org/2004/07/ProfiKlient")]
    public partial class NiepobraneFakturyOdpowiedz : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Blad { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Autoryzacja { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NiepobranaFaktura[] Dokumenty { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NiepobranaFaktura", Namespace="http://schemas.datacontract.org/2004/07/ProfiKlient")]
    public partial class NiepobranaFaktura : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DokumentID { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Numer { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataWystawienia { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TerminPlatnosci { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal WartoscNetto { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusPobrania { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPP { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumerKsef { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PozycjeFakturyOdpowiedz", Namespace="http://schemas.datacontract.org/2004/07/ProfiKlient")]
    public partial class PozycjeFakturyOdpowiedz : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PozycjaFaktury[] Pozycje { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Blad { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Autoryzacja { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PozycjaFaktury", Namespace="http://schemas.datacontract.org/2004/07/ProfiKlient")]
    public partial class PozycjaFaktury : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prefiks { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Indeks { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nazwa { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Cena { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Ilosc { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ProcentVat { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OznaczenieVat { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PozId { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RegId { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SPozzrId { get; set; }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArtykulDane", Namespace="http://schemas.datacontract.org/2004/07/ProfiKlient")]
    public partial class ArtykulDane : object {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool BrakArtykulu { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CenaDetaliczna { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumerStawkiVatMP { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumerJednostkiMiaryMP { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArtId { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Blad { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Autoryzacja { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prefiks { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Indeks { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nazwa { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumerOryginalu { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumerDostawcy { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rodzaj { get; set; }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RegeneracjaId { get; set; }
    }
}

#pragma warning restore 1591
