/*
 * Invoice row: its contractor, payment deadline and value, and whether it has been paid.
 */
using System;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models
{
    public class Invoice
    {
        public int Id { get; set; }
        public Contractor Contractor { get; set; }
        public DateTime PaymentDeadline { get; set; }
        public float PaymentValue { get; set; }
        public bool IsPaid { get; set; }
    }
}
