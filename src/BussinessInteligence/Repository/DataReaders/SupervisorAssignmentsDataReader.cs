/*
 * Lists every contractor with its assigned supervisor and groups them into one
 * SupervisorAssignment per supervisor id. GetData ignores the date range and reads all
 * contractors. CreateResultList fills two dictionaries keyed by the same ids, one holding the
 * contractors of each supervisor and one holding the supervisor itself, then pairs them up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using Dapper;


namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders
{
    public class SupervisorAssignmentsDataReader : DataReader
    {
        public override IList<object> GetData(DateTime fromDate, DateTime toDate)
        {
            // The left join keeps contractors with no matching user; those rows carry a null
            // supervisor name.
            string query = @"SELECT kon.kontr_id as contractor_id,
                                    kon.skrot AS contractor_name, 
                                    kon.nr_obslugi as supervisor_id,
                                    us.nazwisko_imie as supervisor_name 
                                FROM kontrahent kon 
                                LEFT JOIN uzytkownik us ON us.uzyt_id = kon.nr_obslugi;";

            return GetBaseObject(query, null);
        }

        protected override IList<object> CreateResultList(ref IList<object> raw)
        {
            Dictionary<int, List<Contractor>> dicContractors = new Dictionary<int, List<Contractor>>();

            Dictionary<int, Supervisor> dicSupervisors = new Dictionary<int, Supervisor>();

            List<SupervisorAssignment> assignments = new List<SupervisorAssignment>();

            raw.Select((dynamic x) => new
            {
                supervisor_id = x.supervisor_id,
                supervisor_name = x.supervisor_name,
                contractor_id = x.contractor_id,
                contractor_name = x.contractor_name
            }).ToList().ForEach(x =>
            {
                var supervisor = new Supervisor
                {
                    ID = x.supervisor_id ?? -1,
                    Name = x.supervisor_name
                };

                // A contractor with a null supervisor id is grouped under -1, which marks a missing
                // supervisor as in the units export.
                if (!dicContractors.ContainsKey(supervisor.ID))
                {
                    dicContractors[supervisor.ID] = new List<Contractor>();
                }

                List<Contractor> contractors = dicContractors[supervisor.ID];

                var contractor = new Contractor
                {
                    ID = x.contractor_id,
                    Name = x.contractor_name
                };

                // Rows are not deduplicated, so a contractor that appears twice in the result is
                // listed twice.
                contractors.Add(contractor);

                // This is written on every row, so for a repeated id the last row's name is kept.
                // It also ensures that every key here exists in dicContractors, so the lookup
                // below always succeeds.
                dicSupervisors[supervisor.ID] = supervisor;

            });

            // For rows (5, A), (5, B) and (null, C), this yields id 5 with contractors A and B,
            // and id -1 with contractor C and a null name.
            foreach (var supervisor in dicSupervisors)
            {
                assignments.Add(new SupervisorAssignment
                {
                    Id = supervisor.Key,
                    Supervisor = supervisor.Value,
                    Contractors = dicContractors[supervisor.Key]
                });
            }

            return assignments.ToList<object>();
        }


    }
}
