#pragma warning disable 1591

namespace SelroTro.UslugiZewnetrzne.WSMCOnlineCennikRef {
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
