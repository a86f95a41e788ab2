#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.WSMotoKlientRef {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSMotoKlientSoap", Namespace="http://services.example/")]
    public partial class WSMotoKlient : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WSMotoKlient() {
        }

        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/Test", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Test(string _tekst) {
            object[] results = this.Invoke("Test", new object[] {
                        _tekst});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocInformacjeKontrahenta", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ZwrocInformacjeKontrahenta(string fiks, string motonet) {
            object[] results = this.Invoke("ZwrocInformacjeKontrahenta", new object[] {
                        fiks,
                        motonet});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocStany", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ZwrocStany(string fiks, string motonet, string pin) {
            object[] results = this.Invoke("ZwrocStany", new object[] {
                        fiks,
                        motonet,
                        pin});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocDaneArtykulu", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ZwrocDaneArtykulu(string motonet, string fiks, string[] lista_nr_motonet) {
            object[] results = this.Invoke("ZwrocDaneArtykulu", new object[] {
                        motonet,
                        fiks,
                        lista_nr_motonet});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocDaneFakturyKsefDlaPBR", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZwrocDaneFakturyKsefDlaPBR(string numer, string motonet, string fiks, string pin) {
            object[] results = this.Invoke("ZwrocDaneFakturyKsefDlaPBR", new object[] {
                        numer,
                        motonet,
                        fiks,
                        pin});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZamowTowaryPB", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ZamowTowaryPB(string fiks, string motonet, string[] lista, string nr_przekierowanego, out bool brakAutoryzacji) {
            object[] results = this.Invoke("ZamowTowaryPB", new object[] {
                        fiks,
                        motonet,
                        lista,
                        nr_przekierowanego});
            brakAutoryzacji = ((bool)(results[1]));
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocSzczegolyZamowieniaModel", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZamowienieSzczegolyModel ZwrocSzczegolyZamowieniaModel(string fiks, string motonet, string guid) {
            object[] results = this.Invoke("ZwrocSzczegolyZamowieniaModel", new object[] {
                        fiks,
                        motonet,
                        guid});
            return ((ZamowienieSzczegolyModel)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PotwierdzZamowienie", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] PotwierdzZamowienie(string fiks, string motonet, string guid) {
            object[] results = this.Invoke("PotwierdzZamowienie", new object[] {
                        fiks,
                        motonet,
                        guid});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocStanCeny", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ZwrocStanCeny(string fiks, string motonet, string[] lista) {
            object[] results = this.Invoke("ZwrocStanCeny", new object[] {
                        fiks,
                        motonet,
                        lista});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocStanCenyDostepnoscWiecej", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ZwrocStanCenyDostepnoscWiecej(string fiks, string motonet, string[] lista) {
            object[] results = this.Invoke("ZwrocStanCenyDostepnoscWiecej", new object[] {
                        fiks,
                        motonet,
                        lista});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocNoweFaktury", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZwrocNoweFaktury(string motonet, string fiks, string pin) {
            object[] results = this.Invoke("ZwrocNoweFaktury", new object[] {
                        motonet,
                        fiks,
                        pin});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PotwierdzenieOdbioruDokumentu", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PotwierdzenieOdbioruDokumentu(string numer, string motonet, string fiks, string pin) {
            this.Invoke("PotwierdzenieOdbioruDokumentu", new object[] {
                        numer,
                        motonet,
                        fiks,
                        pin});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocPozycjeFakturyDostawcy", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZwrocPozycjeFakturyDostawcy(int doksp_id, string motonet, string fiks, string pin) {
            object[] results = this.Invoke("ZwrocPozycjeFakturyDostawcy", new object[] {
                        doksp_id,
                        motonet,
                        fiks,
                        pin});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PobierzWZKomisoweDoSkanowania", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable PobierzWZKomisoweDoSkanowania(string fiks, string motonet, string pin) {
            object[] results = this.Invoke("PobierzWZKomisoweDoSkanowania", new object[] {
                        fiks,
                        motonet,
                        pin});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PobierzPozycjeWZKomis", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable PobierzPozycjeWZKomis(string fiks, string motonet, string pin, int dokmag_id) {
            object[] results = this.Invoke("PobierzPozycjeWZKomis", new object[] {
                        fiks,
                        motonet,
                        pin,
                        dokmag_id});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PotwierdzPobranieWZKomis", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PotwierdzPobranieWZKomis(string fiks, string motonet, string pin, int dokmag_id) {
            this.Invoke("PotwierdzPobranieWZKomis", new object[] {
                        fiks,
                        motonet,
                        pin,
                        dokmag_id});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZwrocFaKomisDoPobrania", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ZwrocFaKomisDoPobrania(string fiks, string motonet, string pin) {
            object[] results = this.Invoke("ZwrocFaKomisDoPobrania", new object[] {
                        fiks,
                        motonet,
                        pin});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/WystawFakture", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WystawFakture(string fiks, string motonet, string pin) {
            object[] results = this.Invoke("WystawFakture", new object[] {
                        fiks,
                        motonet,
                        pin});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZafakturujSprzedazKomisowa", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ZafakturujSprzedazKomisowa(string fiks, string motonet, string pin, string[] do_wyslania, bool domawianie) {
            this.Invoke("ZafakturujSprzedazKomisowa", new object[] {
                        fiks,
                        motonet,
                        pin,
                        do_wyslania,
                        domawianie});
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public partial class ZamowienieSzczegolyModel {
        
        /// <remarks/>
        public ArtykulOdpowiedz[] listaArtykulow { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public partial class ArtykulOdpowiedz {
        
        /// <remarks/>
        public StatusArtykulu StatusArtykulu { get; set; }
        
        /// <remarks/>
        public string PrefiksIndeks { get; set; }
        
        /// <remarks/>
        public string PrefiksIndeksZastepnik { get; set; }
        
        /// <remarks/>
        public int Ilosc { get; set; }
        
        /// <remarks/>
        public decimal CenaDetaliczna { get; set; }
        
        /// <remarks/>
        public decimal CenaKlienta { get; set; }
        
        /// <remarks/>
        public decimal StawkaVat { get; set; }
        
        /// <remarks/>
        public Dostepnosc[] Dostepnosc { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public partial class StatusArtykulu {
        
        /// <remarks/>
        public bool Aktywny { get; set; }
        
        /// <remarks/>
        public bool Istnieje { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public partial class Dostepnosc {
        
        /// <remarks/>
        public int Ilosc { get; set; }
        
        /// <remarks/>
        public string MagazynZrodlowyNazwa { get; set; }
        
        /// <remarks/>
        public bool Centrala { get; set; }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class AutoryzacjaKlientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal AutoryzacjaKlientCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class AutoryzacjaKlientFiliaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal AutoryzacjaKlientFiliaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class DajSlownikGenerykowCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal DajSlownikGenerykowCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class DajSlownikMarekCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal DajSlownikMarekCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class GetDocumentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetDocumentsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class InformacjaOKontrahencieCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InformacjaOKontrahencieCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class PobierzDaneLZCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PobierzDaneLZCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class PobierzDaneLZHubCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PobierzDaneLZHubCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class PobierzPozycjeWZKomisCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PobierzPozycjeWZKomisCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class PobierzWZKomisoweDoSkanowaniaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PobierzWZKomisoweDoSkanowaniaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class PobierzWzKomisowaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PobierzWzKomisowaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class PotwierdzZamowienieCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PotwierdzZamowienieCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class SprawdzPobranieFakturyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SprawdzPobranieFakturyCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class SprawdzWersjeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SprawdzWersjeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class TestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal TestCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class WystawFaktureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal WystawFaktureCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class ZafakturujGuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ZafakturujGuidCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class ZamowTowaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ZamowTowaryCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public partial class ZamowTowaryGPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ZamowTowaryGPCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void AnulujPobranieWZKomisowejCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void AutoryzacjaKlientCompletedEventHandler(object sender, AutoryzacjaKlientCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void AutoryzacjaKlientFiliaCompletedEventHandler(object sender, AutoryzacjaKlientFiliaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void DajSlownikGenerykowCompletedEventHandler(object sender, DajSlownikGenerykowCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void DajSlownikMarekCompletedEventHandler(object sender, DajSlownikMarekCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetDocumentsCompletedEventHandler(object sender, GetDocumentsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InformacjaOKontrahencieCompletedEventHandler(object sender, InformacjaOKontrahencieCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PobierzDaneLZCompletedEventHandler(object sender, PobierzDaneLZCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PobierzDaneLZHubCompletedEventHandler(object sender, PobierzDaneLZHubCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PobierzPozycjeWZKomisCompletedEventHandler(object sender, PobierzPozycjeWZKomisCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PobierzWZKomisoweDoSkanowaniaCompletedEventHandler(object sender, PobierzWZKomisoweDoSkanowaniaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PobierzWzKomisowaCompletedEventHandler(object sender, PobierzWzKomisowaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PotwierdzPobranieWZKomisCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PotwierdzZamowienieCompletedEventHandler(object sender, PotwierdzZamowienieCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void PotwierdzenieOdbioruDokumentuCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SprawdzPobranieFakturyCompletedEventHandler(object sender, SprawdzPobranieFakturyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SprawdzWersjeCompletedEventHandler(object sender, SprawdzWersjeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TestCompletedEventHandler(object sender, TestCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void WystawFaktureCompletedEventHandler(object sender, WystawFaktureCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ZafakturujGuidCompletedEventHandler(object sender, ZafakturujGuidCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ZafakturujSprzedazKomisowaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ZamowTowaryCompletedEventHandler(object sender, ZamowTowaryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ZamowTowaryGPCompletedEventHandler(object sender, ZamowTowaryGPCompletedEventArgs e);
}

#pragma warning restore 1591
