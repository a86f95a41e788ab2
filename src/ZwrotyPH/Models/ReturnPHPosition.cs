/*
 * Holds the request and response models for return positions: creating return items, verifying
 * them, deleting them and gathering them into a protocol. Three response types receive their
 * status as a string and keep a static table of PHStatus entries. Their check methods convert that
 * string to an integer, find the matching code and return the entry's CanBeAccepted flag; a code
 * missing from the table counts as not accepted. The tables carry JsonIgnore to keep them out of
 * serialized output. ReturnPHPosition validates itself in its constructor and rejects a position
 * without an invoice number.
 */
namespace SelroTro.UslugiZewnetrzne.ZwrotyPH.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ReturnPHPosition
    {
        /// <summary>
        /// Assigns every field first and validates last, so ValidateModel sees the final values.
        /// Only the invoice number is checked; the prefix, index, quantity, guid and comment are
        /// accepted as given.
        /// </summary>
        public ReturnPHPosition(string prefix, string index, int quantity, string invoiceNumber, string guid, string comment)
        {
            Prefix = prefix;
            Index = index;
            Quantity = quantity;
            InvoiceNumber = invoiceNumber;
            Guid = guid;
            Comment = comment;

            ValidateModel();
        }

        public string Prefix { get; set; }
        public string Index { get; set;}
        public int Quantity { get; set; }
        public string InvoiceNumber { get; set; }
        public string Guid { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Throws a plain Exception with a Polish message when InvoiceNumber is null or empty,
        /// while a whitespace-only number passes. The property setters do not validate, so this
        /// method must be called again after InvoiceNumber is changed.
        /// </summary>
        public void ValidateModel()
        {
            if (string.IsNullOrEmpty(InvoiceNumber))
            {
                throw new Exception("Pozycja musi posiadać fakturę");
            }
        }
    }

    public class CommentOnReturnPHPosition
    {
        public string Comment { get; set; }
        public string Respondent { get; set; }
    }

    public class ReturnPHPositionData
    {
        /// <summary>
        /// Lookup table for Status: codes 0 and 1 mean the position was created, and code 1 still
        /// awaits a sales representative's acceptance. Codes 2 through 12 are rejections, each with
        /// a Polish message for the end user.
        /// </summary>
        [JsonIgnore]
        public static PHStatus[] StatusesWithMeanings = new PHStatus[] {
            new PHStatus("SuccessItemAcepted", 0, "Udało się założyć pozycję do zwrotu i jest ona zaakceptowana", true),
            new PHStatus("SuccesSalesRepAcceptenceRequiered",1 , "Udało się założyć pozycję do zwrotu, ale wymaga ona jeszcze akceptacji handlowca przed dodaniem do protokołu", true),
            new PHStatus("ItemNotPresentOnDocument", 2, "Na podanym dokumencie żądany artykuł nie istnieje", false),
            new PHStatus("NotEnoughQuantityOnDocument", 3, "Nie ma wystarczającej ilości na podanym dokumencie", false),
            new PHStatus("ItemAlredyReportedForReturn", 4, "Towar z podanego dokumentu jest już w trakcie zwrotu, zawiera również odrzucone zwroty", false),
            new PHStatus("ItemAlredyUnderComplaint", 5, "Towar z podanego dokumentu jest już w trakcie reklamacji", false),
            new PHStatus("ItemCannotBeReturned", 6, "Towar jest niezwrotny", false),
            new PHStatus("ItemHasUnresolvedDeliveryDiscrepency", 7, "Towar nie jest w pełni potwierdzony, ma rozbieżności w dostawie", false),
            new PHStatus("QuantityAlreadyCorrected", 8, "Towar został już skorygowany", false),
            new PHStatus("ItemDeliveryIsNotConfirmed", 9, "Dostawa towaru nie została jeszcze potwierdzona", false),
            new PHStatus("DocumentDoesNotExist", 10, "Żądany dokument nie istnieje, lub jest poza maksymalnym zakresem czasu dla zwrotu", false),
            new PHStatus("WrongReturnQuantity", 11, "Niewłaściwa ilość sprzedażna", false),
            new PHStatus("DepositForItemAlreadyReturned", 12, "Zwrócono juz regenerację dla pozycji", false)

        };

        /// <summary>
        /// Parses Status as an integer and returns CanBeAccepted from the first table entry with
        /// that code. For example, "1" finds SuccesSalesRepAcceptenceRequiered and returns true,
        /// "6" finds ItemCannotBeReturned and returns false, and "13" finds nothing and returns
        /// false. A non-numeric Status makes Convert.ToInt32 throw FormatException. The conversion
        /// sits inside the lambda, so it runs again for each entry compared.
        /// </summary>
        public bool WasPositionAccepted()
        {
            var status = StatusesWithMeanings.FirstOrDefault(p => p.StatusCode == Convert.ToInt32(Status));
            if (status == null)
            {
                return false;
            }


            return status.CanBeAccepted;
        }

        public int ReturnItemId { get; set; }
        public int Quantity { get; set; }
        public string Status { get; set; }
    }

    public class PHStatus
    {
        /// <summary>
        /// canBeAccepted defaults to false, so only entries that pass true explicitly count as
        /// accepted by the check methods.
        /// </summary>
        public PHStatus(string status, int statusCode, string messageForEndUser, bool canBeAccepted = false)
        {
            Status = status;
            StatusCode = statusCode;
            MessageForEndUser = messageForEndUser;
            CanBeAccepted = canBeAccepted;
        }

        public string Status { get; set; }
        public int StatusCode { get; set; }
        public string MessageForEndUser { get; set; }
        public bool CanBeAccepted { get; set; }
    }

    /// <summary>
    /// Each ReturnPHPositionData in the list carries its own status, so one response can mix
    /// accepted and rejected entries.
    /// </summary>
    public class CreatedReturnPHPositionResponse
    {
        public string Guid { get; set; }
        public List<ReturnPHPositionData> ItemsToBeReturnedData { get; set; }
    }

    public class VerifyReturnItems
    {
        public int[] ReturnItems {get; set; }
    }

    public class VerifiedReturnPHPositionResponse
    {
        public int Quantity { get; set; }
        public int ReturnItemId { get; set; }
        public List<CommentOnReturnPHPosition> Comments { get; set; }
        public string ItemStatusCode { get; set; }
        public int? ProtocolID { get; set; }
        public string ProtocolNumber { get; set; }
        public List<ReturnPHPositionData> RelatedReturnItems { get; set; }
    }

    public class  DeleteReturnItems
    {
        public int[] DeleteItemsToBeReturned { get;set;  } 
    }

    public class DeleteReturnItemsResponse
    {
        public List<DeleteReturnItemDetailedResponse> DeletedRetuns { get; set; }
    }

    public class DeleteReturnItemDetailedResponse
    {
        /// <summary>
        /// Lookup table for DeleteStatus: only code 0 means the position was deleted.
        /// </summary>
        [JsonIgnore]
        public static PHStatus[] StatusesWithMeanings = new PHStatus[] {
            new PHStatus("Success", 0, "Udało się skasować pozycję zwrotu", true),
            new PHStatus("ItemDoesNotExist", 1, "Pozycja nie istnieje", false),
            new PHStatus("ItemAlreadyIsOnReturnProtocol",2, "Pozycja znajduje się na protokole zwrotów", false)
        };

        public int ReturnItemId { get; set; }
        public string DeleteStatus { get; set; }

        /// <summary>
        /// Uses the same lookup as ReturnPHPositionData.WasPositionAccepted, but over DeleteStatus.
        /// For example, "2" maps to ItemAlreadyIsOnReturnProtocol and yields false, while "0"
        /// yields true.
        /// </summary>
        public bool WasPositionDeleted()
        {
            var status = StatusesWithMeanings.FirstOrDefault(p => p.StatusCode == Convert.ToInt32(DeleteStatus));
            if (status == null)
            {
                return false;
            }


            return status.CanBeAccepted;
        }
    }

    public class VerifiedReturnPHPositionsResponse
    {
        public List<VerifiedReturnPHPositionResponse> ReturnItemsStatus { get; set; }
    }

    /// <summary>
    /// Pairs a package count with the ids of the return items to place on a new protocol.
    /// </summary>
    public class CreateProtocolRequest
    {
        public int AmountOfPackages { get; set; }
        public int[] ReturnItemsToBeAddedToProtocol { get; set; }
    }

    public class CreatedProtocolResponse
    {
        public int ProtocolId { get; set; }
        public string ProtocolBarcode { get; set; }
        public DateTime ProtocolCreationDate { get; set; }
        /// <summary>
        /// Declared dynamic, so its shape is resolved only at run time and the compiler checks no
        /// member access on it.
        /// </summary>
        public dynamic ProtocolPdf { get; set; }
        public List<CreateProtocolDetailedResponse> CreateProtocolFromItemsResponse { get; set; } 

    }

    public class CreateProtocolDetailedResponse
    {
        /// <summary>
        /// Lookup table for AddItemStatus: only code 0 means the item was added. Code 3 marks an
        /// item that still needs a sales representative's acceptance.
        /// </summary>
        [JsonIgnore]
        public static PHStatus[] StatusesWithMeanings = new PHStatus[] {
            new PHStatus("Success", 0, "Udało się dodać artykuł do protokołu", true),
            new PHStatus("ItemAlreadyOnProtocol",1, "Artykuł posiada już protokół" , false),
            new PHStatus("ItemDoesNotExist", 2, "Nie znaleziono pozycji" , false),
            new PHStatus("ItemNeedSalesRepAcceptence", 3, "Artykuł wymaga akceptacji handlowca", false)
        };

        public int ReturnItemId { get; set; }
        public string AddItemStatus { get; set; }
        /// <summary>
        /// Returns true only when AddItemStatus parses to 0. For example, "1"
        /// (ItemAlreadyOnProtocol) gives false, and an unlisted code such as "9" also gives false.
        /// </summary>
        public bool WasPositionAccepted()
        {
            var status = StatusesWithMeanings.FirstOrDefault(p => p.StatusCode == Convert.ToInt32(AddItemStatus));
            if (status == null)
            {
                return false;
            }


            return status.CanBeAccepted;
        }
    }

    public class FakturaZbiorczaSelroTroResponse
    {
        public int ID { get; set; }
        public int[] ListaIdPozycji { get; set; }
        public int KontrahentId { get; set; }
    }
}
