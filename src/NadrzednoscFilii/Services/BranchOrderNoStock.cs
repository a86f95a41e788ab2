/*
 * Routes an order to one of two handling paths, depending on whether the current time falls inside
 * the branch's configured ordering window. CheckTime moves every entry of the raw article-quantity
 * dictionary into either InTimeSlot or OutsideTimeSlot. SendOrder then trims the command in
 * boDto.PPO to the chosen dictionary's quantities. It passes the result to HandleSpecialBranchToMP
 * for the outside set or to Handle for the inside set, and concatenates the results. CheckTime
 * fills the dictionaries with Add, so each instance takes one SendOrder call; a second call
 * re-adds existing keys and throws.
 */
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Abstract;
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services.Source;
using System.Collections.Generic;
using System.Linq;
using System;
using PBR.Integrations.BaseLinker.Enties;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Models;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Utilities;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services
{
    public class BranchOrderNoStock : IBranchOrder
    {
        private readonly IBranchRepository _repo;
        private readonly SortedDictionary<string, decimal> _rawData;
        public SortedDictionary<string, decimal> InTimeSlot;
        public SortedDictionary<string, decimal> OutsideTimeSlot;
        private readonly int _currentBranchId;

        public BranchOrderNoStock(SortedDictionary<string, decimal> rawData, int branchId)
        {
            _repo = new BranchRepository();
            _rawData = rawData;
            _currentBranchId = branchId;
            InTimeSlot = new SortedDictionary<string, decimal>();
            OutsideTimeSlot = new SortedDictionary<string, decimal>();
        }

        public List<string> SendOrder(BranchOrderDTO boDto, int currentBranchId, OutsideOrderData ood, int login_id)
        {
            var returnResult = new List<string>();
            CheckTime(boDto.SelectedTimes, currentBranchId);

            // external - anothere branch, or store
            if (OutsideTimeSlot.Any())
            {
                // AdjustArticleListBasedOnQty decrements OutsideTimeSlot in place and records the
                // processed positions on boDto.PPO.
                var tmp_PPO = CollectionModification.AdjustArticleListBasedOnQty(boDto.PPO, OutsideTimeSlot);
                returnResult.AddRange(boDto.PP.HandleSpecialBranchToMP(tmp_PPO, ood, login_id));
            }

            // internal - selrotro or store with timeslot
            if (InTimeSlot.Any())
            {
                var tmp_PPO = CollectionModification.AdjustArticleListBasedOnQty(boDto.PPO, InTimeSlot);
                returnResult.AddRange(boDto.PP.Handle(tmp_PPO, ood, login_id));
            }

            return returnResult;
        }

        public void CheckTime(List<BranchOrderTimes> SelectedTimes, int currentBranchId)
        {
            // With hourly ordering disabled, the window is ignored and all quantities take the
            // in-slot path.
            if (!_repo.IsHourlyOrderingEnable(currentBranchId)) // 2024-10-23, hourly order option
            {
                CollectionModification.AddAllToDictionary(ref InTimeSlot, _rawData);
                return;
            }

            var currentTime = DateTime.Now.TimeOfDay;
            TimeSpan startTime;
            TimeSpan stopTime;
            // Saturday and Sunday both use the Saturday and SaturdayEnd times; all other days use
            // Start and Stop.
            if (DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
            {
                startTime = SelectedTimes.Where(p => p.RestrictionName == TimeRestrictions.Saturday).FirstOrDefault().Time;
                stopTime = SelectedTimes.Where(t => t.RestrictionName == TimeRestrictions.SaturdayEnd).FirstOrDefault().Time;
            }
            else
            {
                startTime = SelectedTimes.Where(p => p.RestrictionName == TimeRestrictions.Start).FirstOrDefault().Time;
                stopTime = SelectedTimes.Where(t => t.RestrictionName == TimeRestrictions.Stop).FirstOrDefault().Time;
            }

            bool inTimeSlotFlag = false;
            // Normal window, e.g. 08:00-16:00: 12:00 is inside and 17:00 is not. Equal start and
            // stop times match neither branch, so the order goes to the outside path.
            if (stopTime > startTime && currentTime >= startTime && currentTime <= stopTime)
            {
                inTimeSlotFlag = true;
            }
            else if (startTime > stopTime)
            {
                if ((currentTime <= startTime && currentTime <= stopTime) || (currentTime >= startTime && currentTime >= stopTime))
                {
                    inTimeSlotFlag = true;
                }
            }

            // The whole raw set goes to one dictionary; this method never splits quantities across
            // the two paths.
            if (inTimeSlotFlag)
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
