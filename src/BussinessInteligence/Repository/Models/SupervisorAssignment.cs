/*
 * Links one supervisor to the contractors assigned to them.
 */
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models
{
    public class SupervisorAssignment
    {
        public int Id { get; set; }
        public Supervisor Supervisor { get; set; }
        /// <summary>
        /// Starts empty rather than null, so contractors can be added straight away.
        /// </summary>
        public List<Contractor> Contractors { get; set; } = new List<Contractor>();

    }
}
