/*
 * Possible outcomes of confirming a delivery document, from success to a general error.
 */
namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Models
{
    public enum ConfirmResopnse
    {
        Success,
        NotValidDocumentNumber,
        DocumentAlreadyConfirmed,
        Error,
    }
}
