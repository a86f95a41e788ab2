/*
 * Holds a granted token string; it declares no other members.
 */
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Models
{
    public class TokenResult
    {
        public string TokenGranted { get; set; }

    }
}
