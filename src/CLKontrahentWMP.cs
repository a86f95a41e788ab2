/*
 * Holds the counterparty data read by CLDostawcaMP; KontrId -1 marks failed lookups.
 */
namespace SelroTro.UslugiZewnetrzne
{
  public class CLKontrahentWMP
  {
    public int KontrId;
    public string TowarMp;
    public bool MagazynDodatkowy;
  }
}
