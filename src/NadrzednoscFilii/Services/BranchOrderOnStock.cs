/*
 * Routes a set of article quantities to one of two purchase paths, depending on the branch's
 * ordering hours and where the order came from. The constructor stores the article-to-quantity
 * map. SendOrder first calls CheckTime, which copies that whole map into either InTimeSlot or
 * OutsideTimeSlot. The OutsideTimeSlot articles are then sent through HandleSpecialBranchToMP and
 * the InTimeSlot articles through Handle, each on the command adjusted to those articles. The
 * messages from both sends are concatenated, with the outside-slot ones first.
 */
using SelroTro.MotoDB;
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Abstract;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Models;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services.Source;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Utilities;
using PBR.Integrations.BaseLinker.Enties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services
{
    public class BranchOrderOnStock : IBranchOrder
    {
        private readonly IBranchRepository _repo;
        private readonly SortedDictionary<string, decimal> _rawData;
        private readonly int _currentBranchId;
        /// <summary>
        /// Articles to be placed through the normal Handle path.
        /// </summary>
        public SortedDictionary<string, decimal> InTimeSlot;
        /// <summary>
        /// Articles to be placed through HandleSpecialBranchToMP.
        /// </summary>
        public SortedDictionary<string, decimal> OutsideTimeSlot;
        public BranchOrderOnStock(SortedDictionary<string, decimal> rawData, int branchId)
        {
            _repo = new BranchRepository();
            _rawData = rawData;
            _currentBranchId = branchId;
            InTimeSlot = new SortedDictionary<string, decimal>();
            OutsideTimeSlot = new SortedDictionary<string, decimal>();
        }
        public List<string> SendOrder(BranchOrderDTO boDto, int currentBranchId, OutsideOrderData ood, int login_id)
        {
            List<string> result = new List<string>();

            // Must run first, because it is what fills the two slot dictionaries checked below.
            CheckTime(boDto.SelectedTimes, currentBranchId, ood);

            if (OutsideTimeSlot.Any())
            {
                var ppoSpec = CollectionModification.AdjustArticleListBasedOnQty(boDto.PPO, OutsideTimeSlot);
                result.AddRange(boDto.PP.HandleSpecialBranchToMP(ppoSpec, ood, login_id));
            }

            if (InTimeSlot.Any())
            {
                var ppoNorm = CollectionModification.AdjustArticleListBasedOnQty(boDto.PPO, InTimeSlot);
                result.AddRange(boDto.PP.Handle(ppoNorm, ood, login_id));
            }

            return result;
        }
        /// <summary>
        /// With hourly ordering on, compares the current local time against the weekday or weekend
        /// window from SelectedTimes. With it off, Baselinker orders go outside the slot and all
        /// others inside it.
        /// </summary>
        private void CheckTime(List<BranchOrderTimes> SelectedTimes, int currentBranchId, OutsideOrderData ood)
        {
            bool hourlyOrderingEnabled = _repo.IsHourlyOrderingEnable(currentBranchId);

            if (hourlyOrderingEnabled)
            {
                TimeSpan currentTime = DateTime.Now.TimeOfDay;

                TimeSpan restrictionStartTime;
                TimeSpan restrictionEndTime;

                // Monday to Friday use the StartWeek/EndWeek pair, and Saturday and Sunday use the
                // weekend pair.
                if (DateTime.Now.DayOfWeek != DayOfWeek.Saturday && DateTime.Now.DayOfWeek != DayOfWeek.Sunday)
                {
                    restrictionStartTime = SelectedTimes.Where(p => p.RestrictionName == TimeRestrictions.StartWeek).FirstOrDefault().Time;
                    restrictionEndTime = SelectedTimes.Where(p => p.RestrictionName == TimeRestrictions.EndWeek).FirstOrDefault().Time;
                }
                else
                {
                    restrictionStartTime = SelectedTimes.Where(p => p.RestrictionName == TimeRestrictions.StartWeekEnd).FirstOrDefault().Time;
                    restrictionEndTime = SelectedTimes.Where(p => p.RestrictionName == TimeRestrictions.EndWeekEnd).FirstOrDefault().Time;

                }

                // Stays false when start equals end, so such a window sends everything outside the
                // slot.
                bool isInRange = false;
                // Both bounds are inclusive: with 08:00 to 16:00, 16:00 is in range and 16:01 is
                // not.
                if (restrictionEndTime > restrictionStartTime)
                {
                    // Standard time range
                    if (currentTime >= restrictionStartTime && currentTime <= restrictionEndTime)
                    {
                        isInRange = true;
                    }
                }
                else if (restrictionStartTime > restrictionEndTime)
                {
                    // Start later than end means the window wraps past midnight. With 22:00 to
                    // 06:00, 23:00 and 05:00 are in range and 12:00 is not.
                    if ((currentTime <= restrictionStartTime && currentTime <= restrictionEndTime) ||
                        (currentTime >= restrictionStartTime && currentTime >= restrictionEndTime))
                    {
                        isInRange = true;
                    }
                }
                // A Baselinker order for a branch flagged as superior ignores the time check and
                // always goes outside the slot.
                if (ood.CzyBaselinker && ood.CzyFiliaJestNadrzedna)
                {
                    CollectionModification.AddAllToDictionary(ref OutsideTimeSlot, _rawData);
                    return;
                }

                if (isInRange)
                {
                    CollectionModification.AddAllToDictionary(ref InTimeSlot, _rawData);
                }
                else
                {
                    CollectionModification.AddAllToDictionary(ref OutsideTimeSlot, _rawData);
                }
            }
            else
            {
                // With hourly ordering off, only the order's origin decides the path.
                if (!ood.CzyBaselinker)
                {
                    CollectionModification.AddAllToDictionary(ref InTimeSlot, _rawData);
                }
                else
                {
                    CollectionModification.AddAllToDictionary(ref OutsideTimeSlot, _rawData);
                }
            }
        }
    }
}
