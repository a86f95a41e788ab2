/*
 * WZ row: a contractor plus its cash-flow figures.
 */
namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models
{
    public class WZ
    {
        public int Id { get; set; }
        public Contractor Contractor { get; set; }
        public CashFlow CashFlow { get; set; }
    }
}
