namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Models
{
    /// <summary>
    /// Only the number is sent; it must be non-empty or confirmation is refused.
    /// </summary>
    public class ConfirmDocument
    {
        /// <summary>
        /// Numer dokumentu dostawy w inboundManagment
        /// </summary>
        public string DocumentNumber { get; set; }
    }
}
