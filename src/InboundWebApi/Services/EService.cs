/*
 * Sends inbound-delivery and internal-return calls to an external API through a shared REST
 * client. Each public method builds a POST request for one resource from IEndpointInboundData and
 * executes it. Confirmation and supply updates are checked by Validation first and throw the
 * matching E-service exception when the check fails. A failed supply update is caught, logged and
 * returned as an error message, while every other call lets client exceptions propagate.
 * Overloaded CreateRequest methods pick the body shape by the argument's static type.
 */
using SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Infrastructure;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Models;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Services.Contracts;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Services.ECommerceRestClient;
using SelroTro.UslugiZewnetrzne.ZwrotyPH.Models;
using System;
using System.Collections.Generic;
using SelroTro.MotoDB.InboundManagement.Models;
using RestSharp;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Services
{
    /// <summary>
    /// Obsługuje wywolania metod API
    /// </summary>
    public class EService : IEService, IApiReturnsEService
    {
        /// <summary>
        /// Injected and shared by all calls; the service holds no other state.
        /// </summary>
        private readonly IRestManagementClient _client;
        private readonly IEndpointInboundData _endpoint;
        public EService(IRestManagementClient client, IEndpointInboundData endpoint)
        {
            _client = client;
            _endpoint = endpoint;
        }


        /// <summary>
        /// Sent unvalidated through the generic object overload of CreateRequest.
        /// </summary>
        public CreatedReturnPHPositionResponse ReportItemForReturn(ReturnPHPosition returnPHPosition)
        {
            var request = CreateRequest(returnPHPosition, _endpoint.ReportItemToBeReturnedResource);
            return _client.Execute<CreatedReturnPHPositionResponse>(request);
        }

        public ConfirmResopnse ConfirmDeliveryInExternalService(ConfirmDocument document)
        {
            // A null or empty DocumentNumber throws before any network call.
            if (Validation.IsConfirmDocumentValid(document))
            {
                var request = CreateRequest(document, _endpoint.ConfirmInboundRessource);
                // Unlike the supply update, errors from Execute are not caught here.
                return _client.Execute<ConfirmResopnse>(request);
            }
            else
                throw new EServiceConfirmDeliveryException("Potwierdzenie dostawy", document);
        }

        public DeliveryConfirmDraftResponse UpdateDeliveryInExternalService(InboundSupply supply)
        {
            DeliveryConfirmDraftResponse response;
            // An empty base address is treated like invalid data and also throws
            // EServiceUpdateDeliveryException.
            if (Validation.IsInboundSupplyValid(supply) && !string.IsNullOrEmpty(_endpoint.BasicURLAddress))
            {
                var request = CreateRequest(supply, _endpoint.UpdateInboundRessource);
                {
                    try
                    {
                        // The reply body is ignored; success gives a DeliveryConfirmDraftResponse
                        // with a null ErrorMessage.
                        _client.Execute<InboundSupplyResponse>(request);
                        response = new DeliveryConfirmDraftResponse();
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and turned into ErrorMessage, so callers must
                        // check that field rather than catch.
                        ILogService logService = new LogService();
                        logService.SaveLogWithoutExMessage("UpdateDeliveryInExternalService", $"Potwierdzanie przyjecia u kontrahenta, info {ex.Message}");
                        response = new DeliveryConfirmDraftResponse() { ErrorMessage = $"Nie powiodło się potwierdzenie dostawy, błąd: {ex.Message}" };
                    }
                }
            }
            else
                throw new EServiceUpdateDeliveryException("Aktualizacja dostawy", supply);

            return response;
        }



        #region Create request

        /// <summary>
        /// Fallback overload for any body whose static type matches neither overload below, such as
        /// the return-handling requests.
        /// </summary>
        private RestRequest CreateRequest(object requestObject, string endpoint)
        {
            RestRequest request = new RestRequest(endpoint, Method.POST);
            request.AddJsonBody(requestObject);
            return request;
        }
        /// <summary>
        /// Chosen by overload resolution for ConfirmDocument; it serializes the document as is.
        /// </summary>
        private RestRequest CreateRequest(ConfirmDocument requestObject, string endpoint)
        {
            RestRequest request = new RestRequest(endpoint, Method.POST);
            request.AddJsonBody(requestObject);
            return request;
        }
        /// <summary>
        /// Maps the supply to the camel-case wire DTO rather than serializing InboundSupply
        /// directly.
        /// </summary>
        private RestRequest CreateRequest(InboundSupply delivery, string endpoint)
        {
            RestRequest request = new RestRequest(endpoint, Method.POST);
            InboundSupplyRequest requestBody = new InboundSupplyRequest();
            requestBody.documentNumber = delivery.DocumentNumber;
            List<DraftItemsToSave> bodyDraftItems = new List<DraftItemsToSave>();
            foreach (var confirmItem in delivery.ItemsToSaves)
            {
                bodyDraftItems.Add(new DraftItemsToSave()
                {
                    prefix = confirmItem.Prefix,
                    index = confirmItem.Index,
                    confirmedQuantity = confirmItem.ConfirmedQuantity,
                    comment = confirmItem.Comments,
                    diffAction = confirmItem.DiffAction.ToString() // nie zmieniac na nullable
                });
            }
            // Items keep their order from ItemsToSaves.
            requestBody.draftItemsToSave = bodyDraftItems.ToArray();
            request.AddJsonBody(requestBody);
            return request;
        }

        #endregion

        #region Obsługa zwrotów wewnętrzych

        /// <summary>
        /// Wraps the position ids in a VerifyReturnItems body; the ids are passed on unchecked, and
        /// an empty array is still sent.
        /// </summary>
        public VerifiedReturnPHPositionsResponse VerifyReturnPHPositionStatus(int[] arrayIdPozycji)
        {
            VerifyReturnItems verify = new VerifyReturnItems()
            {
                ReturnItems = arrayIdPozycji
            };

            var request = CreateRequest(verify, _endpoint.VerifyReturnedItemsResource);
            return _client.Execute<VerifiedReturnPHPositionsResponse>(request);
        }
        /// <summary>
        /// Wraps the position ids in a DeleteReturnItems body and posts them without validation.
        /// </summary>
        public DeleteReturnItemsResponse DeleteReturnPositions(int[] arrayIdPozycji)
        {
            DeleteReturnItems deleteReturnItems = new DeleteReturnItems()
            {
                DeleteItemsToBeReturned = arrayIdPozycji
            };

            var request = CreateRequest(deleteReturnItems, _endpoint.DeleteReturnedItemsResource);
            return _client.Execute<DeleteReturnItemsResponse>(request);
        }

        /// <summary>
        /// The protocol request is posted as is through the object overload.
        /// </summary>
        public CreatedProtocolResponse CreateProtocol(CreateProtocolRequest protokol)
        {
            var request = CreateRequest(protokol, _endpoint.CreateProtocolResource);
            return _client.Execute<CreatedProtocolResponse>(request);
        }

        #endregion
    }

    #region Inbound supply

    /// <summary>
    /// Wire format for a supply update; the lower-case names become the JSON field names.
    /// </summary>
    internal class InboundSupplyRequest
    {
        public string documentNumber { get; set; }
        public DraftItemsToSave[] draftItemsToSave { get; set; }
    }
    internal class DraftItemsToSave
    {
        public string prefix { get; set; }
        public string index { get; set; }
        public double confirmedQuantity { get; set; }
        public string comment { get; set; }
        public string diffAction { get; set; }
    }

    /// <summary>
    /// Reply shape for a supply update; UpdateDeliveryInExternalService does not inspect it.
    /// </summary>
    public class InboundSupplyResponse
    {
        public string documentNumber { get; set; }
        public string errorCode { get; set; }
        public DraftItems[] items { get; set; }

    }
    public class DraftItems
    {
        public string prefix { get; set; }
        public string index { get; set; }
        public double quantityToConfirm { get; set; }
        public double confirmedQuantity { get; set; }
        public string comment { get; set; }
        public string diffAction { get; set; }
        public string errorCode { get; set; }
    }

    /// <summary>
    /// Walidacja Data
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Checks only that the document number is present.
        /// </summary>
        public static bool IsConfirmDocumentValid(ConfirmDocument doc)
        {
            if (string.IsNullOrEmpty(doc.DocumentNumber))
                return false;

            return true;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: the document number, a non-empty item
        /// list, then every item.
        /// </summary>
        public static bool IsInboundSupplyValid(InboundSupply supply)
        {
            if (string.IsNullOrEmpty(supply.DocumentNumber))
                return false;
            if (supply.ItemsToSaves.Count == 0)
                return false;
            if (!CheckInboundSupplyArray(supply.ItemsToSaves))
                return false;
            return true;
        }

        /// <summary>
        /// Each item needs a non-empty Index and Prefix; quantities and actions are not checked.
        /// </summary>
        private static bool CheckInboundSupplyArray(List<InboundSupply.DraftItemsToSave> items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (string.IsNullOrEmpty(items[i].Index))
                    return false;
                if (string.IsNullOrEmpty(items[i].Prefix))
                    return false;
            }
            return true;
        }
    }

    #endregion
}
