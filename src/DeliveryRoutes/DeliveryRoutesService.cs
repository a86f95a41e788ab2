/*
 * Loads delivery-route rows from ZWTrasyDostawy, either for every contractor or for one. It then
 * regroups them into one Company per Fiks value, holding all of that value's routes, and posts the
 * companies to the integration API in batches of 500. Init must run before WyslijDane, since _list
 * is only filled there. Credentials and endpoints are read through ApiConfigurationManager on each
 * send, not at construction.
 */
using SelroTro.MotoDB;
using SelroTro.MotoDB.DeliveryRoutes;
using SelroTro.UslugiZewnetrzne.DeliveryRoutes.Infrastructure;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.DeliveryRoutes
{
    public class DeliveryRoutesService
    {

        private ZWTrasyDostawy _repo;
        /// <summary>
        /// Null means routes for all contractors are loaded.
        /// </summary>
        private int? _contractorId;
        private List<ContractorDeliveryRoute> _list;
        private List<Company> _companiesList;


        public DeliveryRoutesService(int? contractorId = null)
        {
            _contractorId = contractorId;
            _repo = new ZWTrasyDostawy();
        }

        public void Init()
        {
            if (!_contractorId.HasValue)
            {
                _list = _repo.GetDeliveryRoutes();
            }
            else
            {
                _list = _repo.GetDeliveryRoutes(_contractorId.Value);
            }
        }

        public void WyslijDane()
        {
            // Both empty checks return before the configuration file is read, so nothing is sent
            // and no configuration error can arise.
            if (_list.Count == 0)
                return;

            CreateCompaniesList();

            if (_companiesList.Count == 0)
                return;

            // Configuration loading sits outside the try, so a missing or unreadable file reaches
            // the caller as ApiConfigurationManager's own exception.
            ApiConfigurationManager _apicfg = new ApiConfigurationManager();
            var cfg = _apicfg.GetConfiguration();
            var role = new UserRole
            {
                Name = cfg.Identity.Name,
                Password = cfg.Identity.Password,
                Scope = "integration.api"
            };
            var endPointData = new EndpointsData(cfg);
            var endpointIdentity = new EndpointIdentity(cfg);

            try
            {
                ContractorDelivertRoutesAPI api = new ContractorDelivertRoutesAPI(role, endPointData, endpointIdentity);
                var companiesList = SplitCompaniesList(_companiesList, 500);
                // Each batch is a separate request; if one throws, the loop stops and the earlier
                // batches stay sent.
                foreach (List<Company> companies in companiesList)
                {
                    api.SendDelivertRoutes(CreateRequestModel(companies));
                }
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception carrying only the original message, without
                // its type or stack trace.
                throw new Exception(e.Message);
            }
        }


        private void CreateCompaniesList()
        {
            _companiesList = new List<Company>();
            foreach (var data in _list)
            {
                // Rows are deduplicated by Fiks. The first row seen for a Fiks supplies MotoNet,
                // and the routes are collected from every row in _list with that Fiks.
                if (!_companiesList.Any(x => x.fiks == data.Fiks))
                {
                    _companiesList.Add(new Company
                    {
                        fiks = data.Fiks,
                        motonet = data.MotoNet,
                        routes = _list.Where(x => x.Fiks == data.Fiks).Select(s => new Route()
                        {
                            daysOfWeek = s.Dzien,
                            routeName = s.Nazwa,
                            time = s.Godzina
                        }).ToArray()
                    });
                }
            }
        }


        private List<List<Company>> SplitCompaniesList(List<Company> companies, int nSize = 500)
        {
            var list = new List<List<Company>>();

            for (int i = 0; i < companies.Count; i += nSize)
            {
                // With 1,201 companies and nSize 500, i takes 0, 500 and 1000, giving batches of
                // 500, 500 and min(500, 201) = 201.
                list.Add(companies.GetRange(i, Math.Min(nSize, companies.Count - i)));
            }

            return list;
        }


        private DeliveryRoutRequestModel CreateRequestModel(List<Company> companies)
        {
            return new DeliveryRoutRequestModel
            {
                companies = companies.ToArray()
            };
        }

        /// <summary>
        /// Uses the same chunking as SplitCompaniesList, applied to raw route rows.
        /// </summary>
        private List<List<ContractorDeliveryRoute>> SplitList(List<ContractorDeliveryRoute> fulloffer, int nSize = 500)
        {
            var list = new List<List<ContractorDeliveryRoute>>();

            for (int i = 0; i < fulloffer.Count; i += nSize)
            {
                list.Add(fulloffer.GetRange(i, Math.Min(nSize, fulloffer.Count - i)));
            }

            return list;
        }


        private DeliveryRoutRequestModel CreateRequestModel(List<ContractorDeliveryRoute> routes)
        {
            var companies = new List<Company>();

            // Grouping sees only the rows passed in, so a Fiks split across two chunks yields a
            // Company in each.
            foreach (var data in routes)
            {
                if (!companies.Any(x => x.fiks == data.Fiks))
                {
                    companies.Add(new Company
                    {
                        fiks = data.Fiks,
                        motonet = data.MotoNet,
                        routes = routes.Where(x => x.Fiks == data.Fiks).Select(s => new Route()
                        {
                            daysOfWeek = s.Dzien,
                            routeName = s.Nazwa,
                            time = s.Godzina
                        }).ToArray()
                    });
                }
            }

            return new DeliveryRoutRequestModel
            {
                companies = companies.ToArray()
            };
        }
    }
}
