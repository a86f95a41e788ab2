/*
 * Helpers that split and rejoin order lines of the form article|quantity|field. SetReqOrder tags
 * each line with its position, and CheckStockAvailability sorts per-article totals into on-stock
 * and no-stock dictionaries. AdjustArticleListBasedOnQty then rebuilds a command from what earlier
 * parts left of the original lines. It takes only what the given dictionary still holds, recording
 * taken lines and shortfalls on the command. FixResultPosition folds result lines that share an
 * original index back into one line per position.
 */
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using SelroTro.Ogolne.PurchaseProductOnline;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Utilities
{
    public static class CollectionModification
    {

        #region Compound required order strings

        /// <summary>
        /// Copies every entry into result; SortedDictionary.Add throws on a key that is already
        /// present, so result must not already hold any source key.
        /// </summary>
        internal static void AddAllToDictionary(ref SortedDictionary<string, decimal> result, SortedDictionary<string, decimal> source)
        {
            foreach (var val in source)
            {
                result.Add(val.Key, val.Value);
            }
        }

        /// <summary>
        /// Trims the order to quantities still available in availableQuantities, then returns a fresh
        /// command that keeps the tracking lists of the source.
        /// </summary>
        public static PurchaseProductOnlineCommandExtension AdjustArticleListBasedOnQty(PurchaseProductOnlineCommandExtension ppo, IDictionary<string, decimal> availableQuantities)
        {
            // Both ppo and availableQuantities change in place: the dictionary loses what this
            // part takes, and ppo's processed and shortfall lists grow, which the next call relies
            // on.
            UpdateOrderQuantity(ref ppo, availableQuantities);

            var adjustedPpo = new PurchaseProductOnlineCommandExtension(ppo.Fiks, ppo.NrKontrahentaMotonet, ppo.ListaNrMotonetIlosc, ppo.OdpowiedzMp, ppo.Zrodlo, ppo.UwagiMco, ppo.OdbiorOsobisty, ppo.UserHost, ppo.ListaNrMotonetIloscExt, ppo.GetGuid());
            adjustedPpo.CopyImportantLists(ppo);

            return adjustedPpo;
        }

        private static void UpdateOrderQuantity(ref PurchaseProductOnlineCommandExtension ppo, IDictionary<string, decimal> availableQuantities)
        {
            List<string> tmp_lista_nr_motonet_ilosc = new List<string>();
            // Starts from what earlier parts left unfilled rather than from the full original
            // lines, so a quantity already processed is not taken again.
            List<ReqOrder> newOrderList = RemoveDecreaseProcessedPosition(ppo.ListaNrMotonetIloscExt, ppo.ProcessedPositionsWithIndex);
            ppo.ClearLinkedList();
            foreach (var item in newOrderList)
            {
                var matched = TryToGetValueFromDictionary(ref availableQuantities, item.OrderLine);
                // A missing article returns a default pair whose value is 0, so it is skipped, as
                // is an article whose stock is already used up; such lines are left out of this
                // part.
                if (matched.Value > 0)
                {
                    var qty = availableQuantities[matched.Key];
                    var orderQty = decimal.Parse(item.OrderLine.Split('|')[1]);
                    // Enough stock: the line is taken whole, e.g. 5 available and "A|2|x" ordered
                    // leaves 3.
                    if (qty >= orderQty)
                    {
                        tmp_lista_nr_motonet_ilosc.Add(item.OrderLine);
                        availableQuantities[matched.Key] -= orderQty;
                        ppo.ProcessedPositionsWithIndex.Add(new System.Tuple<int, string>(item.Index, item.OrderLine));
                    }
                    else if (qty > 0 && orderQty > 0)
                    {
                        string[] split = item.OrderLine.Split('|');
                        string before = $"{split[0]}|{qty}|{split[2]}";
                        tmp_lista_nr_motonet_ilosc.Add(before);
                        availableQuantities[matched.Key] = 0;

                        string after = $"{split[0]}|{(orderQty - qty)}|{split[2]}";
                        ppo.MixedStockLackPositions.Add(new ReqOrder { OrderLine = after, Index = item.Index });
                        ppo.ProcessedPositionsWithIndex.Add(new System.Tuple<int, string>(item.Index, before));
                    }
                }
            }

            ppo.SetNewOrderList(tmp_lista_nr_motonet_ilosc);
        }

        // we need to remove original list if it was modified in previous parts of the order
        public static List<ReqOrder> RemoveDecreaseProcessedPosition(List<ReqOrder> listaNrMotonetIloscExt, List<System.Tuple<int, string>> linkedPositions)
        {
            var afterRemoval = new List<ReqOrder>();
            foreach (var el in listaNrMotonetIloscExt)
            {
                string[] data = el.OrderLine.Split('|');
                // Compares each original line with the first processed record that has the same
                // Index. With no record, the line is kept as is; with identical text, it was fully
                // handled and is dropped. With different text, it is kept with the original minus
                // the processed quantity, e.g. "A|5|x" with "A|3|x" processed gives "A|2|x".
                var matched = linkedPositions.FirstOrDefault(f => f.Item1 == el.Index);
                if (matched != null && el.OrderLine != matched.Item2)
                {
                    var qtyDiffrence = decimal.Parse(data[1]) - decimal.Parse(matched.Item2.Split('|')[1]);
                    afterRemoval.Add(new ReqOrder { Index = el.Index, OrderLine = $"{data[0]}|{qtyDiffrence}|{data[2]}" });
                }
                else if (matched == null)
                {
                    afterRemoval.Add(el);
                }
            }

            return afterRemoval;
        }

        /// <summary>
        /// Linear scan that matches on the article part only. It returns the first match in the
        /// dictionary's sorted key order, or a default pair with a null key and value 0 when
        /// nothing matches.
        /// </summary>
        private static KeyValuePair<string, decimal> TryToGetValueFromDictionary(ref IDictionary<string, decimal> availableQuantities, string req)
        {
            for (int i = 0; i < availableQuantities.Count; i++)
            {
                var key = availableQuantities.ElementAt(i).Key;
                var keyArticle = key.Split('|')[0];
                if (req.Split('|')[0] == keyArticle)
                {
                    return availableQuantities.ElementAt(i);
                }
            }
            return new KeyValuePair<string, decimal>();
        }
        #endregion

        /// <summary>
        /// Sums order quantities per article into onStock when the branch has an availability
        /// position for the article, and into noStock otherwise. The loop stops before the last
        /// line, which the caller is expected to be the GUID entry.
        /// </summary>
        public static void CheckStockAvailability(ref PurchaseProductOnlineCommandExtension ppo, List<ArticleAvailability> dbResult, int? mainBranchId, int currentBranchId, ref SortedDictionary<string, decimal> noStock, ref SortedDictionary<string, decimal> onStock)
        {
            var lookingArticles = new List<string[]>();
            ppo.ListaNrMotonetIloscExt.ForEach(f => lookingArticles.Add(f.OrderLine.Split('|')));
            var availability = GetArtAvailability(lookingArticles, dbResult, mainBranchId, currentBranchId);
            for (int i = 0; i < lookingArticles.Count - 1; i++)
            {
                // A quantity that fails to parse becomes 0. The key is rebuilt with the parsed
                // value. Availability entries can be null where no database row matched, hence the
                // ?. in the check below. AddOrUpdate merges repeated lines of one article into a
                // single key.
                decimal.TryParse(lookingArticles[i][1], out var result);
                var changedKey = $"{lookingArticles[i][0]}|{result}|{lookingArticles[i][2]}";
                (availability.Exists(a => a?.PrefixIndex == lookingArticles[i][0]) ? onStock : noStock).AddOrUpdate(changedKey, result);

            }
        }

        // when position has been splitted then we need to combine data. such operation shuold occure based on provided data.
        // first, the articles need to be uniqued and check for availability
        // while looking articles some may exists in db tables where other dont.
        // in such a situation we need to COMBINE qty by adding specific quantity to one in list
        // after the process user gets the correct response that can be grouped for better format 
        private static List<ArticleAvailability> GetArtAvailability(List<string[]> lookingArticles, List<ArticleAvailability> dbResult, int? mainBranchId, int currentBranchId)
        {
            // One entry per distinct non-GUID article; the entry is null when GetExistingPosition
            // finds no row for this branch.
            var dbResultWithBranch = new List<ArticleAvailability>();
            var lookingArtsUnq = lookingArticles.Select(s => s[0]).Distinct();
            foreach (var art in lookingArtsUnq)
            {
                if (!art.StartsWith("GUID"))
                {
                    dbResultWithBranch.Add(GetExistingPosition(art, dbResult, mainBranchId, currentBranchId));
                }
            }
            return dbResultWithBranch;
        }

        private static ArticleAvailability GetExistingPosition(string lookingArticle, List<ArticleAvailability> dbResult, int? mainBranchId, int currentBranchId)
        {
            ArticleAvailability dbResultWithBranch;
            // expact main index, may be null for most cases.
            if (mainBranchId.HasValue)
            {
                // With a main branch given, the row must also carry that main branch id; otherwise
                // the article and the current branch are enough. FirstOrDefault yields null when
                // nothing matches.
                dbResultWithBranch = dbResult.FirstOrDefault(f => f.PrefixIndex == lookingArticle &&
                                                                            f.MainBranchId.HasValue &&
                                                                            f.MainBranchId == mainBranchId.Value &&
                                                                            f.BranchId == currentBranchId);
            }
            else
            {
                dbResultWithBranch = dbResult.FirstOrDefault(f => f.PrefixIndex == lookingArticle && f.BranchId == currentBranchId);
            }
            return dbResultWithBranch;
        }

        /// <summary>
        /// Result lines are expected as index followed by seven fields. Lines starting "Z" or "D"
        /// stay at their own position in response. Others drop the index and land in merged[index],
        /// so indexes must be below qty. A second line for the same index sums the fourth and fifth
        /// fields (one place earlier in the stored line), e.g. "0|A|n|x|2|1|p|q" then
        /// "0|A|n|x|3|0|p|q" give "A|n|x|5|1|p|q". Slots never filled stay null.
        /// </summary>
        public static List<string> FixResultPosition(List<string> response, int qty)
        {
            var merged = new string[qty];
            for (int i = 0; i < response.Count; ++i)
            {
                string[] data = response[i].Split('|');
                if (data[0] == "Z" || data[0] == "D")
                {
                    merged[i] = response[i];
                    continue;
                }
                var index = int.Parse(data[0]);
                if (merged[index] == null)
                {
                    merged[index] = data[1] + "|" + data[2] + "|" + data[3] + "|" + data[4] + "|" + data[5] + "|" + data[6] + "|" + data[7];
                }
                else
                {
                    string[] fetchedData = merged[index].Split('|');
                    var companyQty = int.Parse(data[4]) + int.Parse(fetchedData[3]);
                    var branchQty = int.Parse(data[5]) + int.Parse(fetchedData[4]);
                    merged[index] = $"{data[1]}|{data[2]}|{data[3]}|{companyQty}|{branchQty}|{data[6]}|{data[7]}";
                }
            }

            return merged.ToList();
        }

        /// <summary>
        /// Index is the position in the raw list, GUID entry included; it is the key that ties
        /// processed records and shortfalls back to the ordered position.
        /// </summary>
        public static List<ReqOrder> SetReqOrder(List<string> lista_nr_motonet_ilosc)
        {
            List<ReqOrder> reqOrders = new List<ReqOrder>();

            for (int i = 0; i < lista_nr_motonet_ilosc.Count; i++)
            {
                reqOrders.Add(new ReqOrder { Index = i, OrderLine = lista_nr_motonet_ilosc[i] });
            }

            return reqOrders;
        }
    }

    public static class CollectionModificationExtensions
    {
        // only need to check main position, update qty by previos additions.
        public static void AddOrUpdate(this SortedDictionary<string, decimal> dictionary, string key, decimal quantity)
        {
            // An existing key for the same article is replaced by one that carries the summed
            // quantity and keeps its own third field, e.g. "A|2|x"=2 plus 3 becomes "A|5|x"=5.
            // Returning right after the Remove stops the enumeration from continuing over a
            // changed dictionary. With no match, the key is added as given.
            string keyArticle = key.Split('|')[0];
            foreach (var dict in dictionary)
            {
                var art = dict.Key.Split('|');
                if (art[0] == keyArticle)
                {
                    var newQty = dictionary[dict.Key] + quantity;
                    dictionary.Remove(dict.Key);
                    dictionary.Add($"{art[0]}|{newQty}|{art[2]}", newQty);
                    return;
                }
            }
            dictionary.Add(key, quantity);
        }
    }
}
