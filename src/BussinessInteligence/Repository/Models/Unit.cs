/*
 * Holds one unit record and the small value types it is built from. Each Unit ties a date to a
 * company, contractor, supervisor, branch, article and attribute, with its money figures in
 * CashFlow. Contractor and CashFlow are also used by Invoice, WZ, Corrections and
 * SupervisorAssignment. Contractor and Supervisor carry an ID and a name, while Branch, Company
 * and Attribute carry only a name.
 */
using System;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models
{
    public class Unit
    {
        public int Id { get; set; }
        public Company Company { get; set; }
        public Contractor Contractor { get; set; }
        public Supervisor Supervisor { get; set; }
        public Article Article { get; set; }
        public CashFlow CashFlow { get; set; }
        public Branch Branch { get; set; }
        /// <summary>
        /// This is the Models Attribute class below, not System.Attribute.
        /// </summary>
        public Attribute Attribute { get; set; }
        public DateTime Date { get; set; }
    }
    public class Contractor
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class Supervisor
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class Branch
    {
        public string Name { get; set; }
    }

    public class Article
    {
        /// <summary>
        /// An article has two separate identifier strings, UID and UID_2, besides its name.
        /// </summary>
        public string UID { get; set; }
        public string UID_2 { get; set; }
        public string Name { get; set; }
    }

    public class Attribute
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Stores amounts as float and the quantity as a whole number.
    /// </summary>
    public class CashFlow
    {
        public float Net { get; set; }
        public float Gross { get; set; }
        public float Cost { get; set; }
        public float Margin { get; set; }
        public int Quantity { get; set; }
    }

    public class Company
    {
        public string Name { get; set; }
    }
}
