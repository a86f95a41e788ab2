/*
 * Implements IReturnsAndComplaintsService; its one method, PobierzFKZ, returns null instead of an
 * array, so callers must handle null.
 */
using SelroTro.UslugiZewnetrzne.ZwrotyPH.Models;
using System.Data.SqlClient;
using AutoMapper;
using Newtonsoft.Json;
using Microsoft.SqlServer.Server;
using Dapper;

namespace SelroTro.UslugiZewnetrzne.ZwrotyPH
{
    public class ReturnsAndComplaintsService : IReturnsAndComplaintsService
    {
        public FakturaZbiorczaSelroTroResponse[] PobierzFKZ()
        {
            return null;
        }
    }

}
