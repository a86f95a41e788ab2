/*
 * Carries one user account's ID, login, password, full name and role.
 */
namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models
{
    public class UserDTO
    {
        public int UserId;
        public string Login;
        public string Password;
        public string FullName;
        public string Role;

        /// <summary>
        /// Takes the password before the login, unlike the field order, so callers must pass them
        /// in this order.
        /// </summary>
        public UserDTO(int userId, string password, 
            string login, string fullName, string role) {

            this.UserId = userId;
            this.Password = password;
            this.Login = login;
            this.FullName = fullName;
            this.Role = role;
        }
    }
}
