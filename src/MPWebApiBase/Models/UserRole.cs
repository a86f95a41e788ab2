/*
 * Holds the credentials and scope for the token request, and the grant type is fixed as password.
 */
namespace SelroTro.UslugiZewnetrzne.MPWebApiBase.Models
{
    public class UserRole
    {
        public string Name {get; set;}
        public string Password { get; set; }
        public string GrantType {
            get{ return "password"; }
        }
        public string Scope { get; set; }

    }
}
