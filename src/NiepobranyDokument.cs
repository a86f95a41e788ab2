/*
 * Describes one document not yet fetched. Dates default to DateTime.MinValue and text fields to
 * empty, except MPP and NumerKsef, which stay null until set.
 */
using System;

namespace SelroTro.UslugiZewnetrzne
{
    public class NiepobranyDokument
    {
        public int DokumentID { get; set; }
        public string Numer { get; set; } = "";
        public DateTime DataWystawienia { get; set; } = DateTime.MinValue;
        public DateTime TerminPlatnosci { get; set; } = DateTime.MinValue;
        public decimal WartoscNetto { get; set; }
        public string StatusPobrania { get; set; } = "";
        public string MPP { get; set; }
        public string NumerKsef { get; set; }
    }
}
