#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.WSMCOnlineCennikRef {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSMCOlineCennikSoap", Namespace="http://services.example/")]
    public partial class WSMCOlineCennik : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WSMCOlineCennik() {
        }

        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/AktualizujCennikPaczkiNowa", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AktualizujCennikPaczkiNowa(string motonet, string fiks, string[] cennikOferta, bool czyCennik, int poczKoniec, string naglowek, out int ileWierszyDodano) {
            object[] results = this.Invoke("AktualizujCennikPaczkiNowa", new object[] {
                        motonet,
                        fiks,
                        cennikOferta,
                        czyCennik,
                        poczKoniec,
                        naglowek});
            ileWierszyDodano = ((int)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/OdczytajLogwaluta", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int OdczytajLogwaluta(string motonet, string fiks, bool czyCennik, out int nrWaluty) {
            object[] results = this.Invoke("OdczytajLogwaluta", new object[] {
                        motonet,
                        fiks,
                        czyCennik});
            nrWaluty = ((int)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ZapiszLog", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ZapiszLog(string motonet, string fiks, bool czyCennik) {
            this.Invoke("ZapiszLog", new object[] {
                        motonet,
                        fiks,
                        czyCennik});
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class AktualizujCennikPaczkiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal AktualizujCennikPaczkiCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class AktualizujCennikPaczkiNowaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal AktualizujCennikPaczkiNowaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class OdczytajLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal OdczytajLogCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class OdczytajLogwalutaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal OdczytajLogwalutaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class PobierzNowaWersjeAktualizujCennikCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PobierzNowaWersjeAktualizujCennikCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class SprawdzNowaWersjeAktualizujCennikCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SprawdzNowaWersjeAktualizujCennikCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class SprawdzWersjeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SprawdzWersjeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class ZwrocFormatPlikuCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ZwrocFormatPlikuCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public partial class ZwrocRodzajKontrahentaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ZwrocRodzajKontrahentaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void AktualizujCennikPaczkiCompletedEventHandler(object sender, AktualizujCennikPaczkiCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void AktualizujCennikPaczkiNowaCompletedEventHandler(object sender, AktualizujCennikPaczkiNowaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void OdczytajLogCompletedEventHandler(object sender, OdczytajLogCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void OdczytajLogwalutaCompletedEventHandler(object sender, OdczytajLogwalutaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void PobierzNowaWersjeAktualizujCennikCompletedEventHandler(object sender, PobierzNowaWersjeAktualizujCennikCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void SprawdzNowaWersjeAktualizujCennikCompletedEventHandler(object sender, SprawdzNowaWersjeAktualizujCennikCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void SprawdzWersjeCompletedEventHandler(object sender, SprawdzWersjeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void ZapiszLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void ZwrocFormatPlikuCompletedEventHandler(object sender, ZwrocFormatPlikuCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1085.0")]
    public delegate void ZwrocRodzajKontrahentaCompletedEventHandler(object sender, ZwrocRodzajKontrahentaCompletedEventArgs e);
}

#pragma warning restore 1591
