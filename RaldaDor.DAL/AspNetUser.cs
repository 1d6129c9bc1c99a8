/*
 * Holds a user record: string Id, email, user name and password hash.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class AspNetUser
    {
        public string Id { get; set; }
        public string Email { get; set; }
        public string PasswordHash { get; set; }
        public string UserName { get; set; }
    }
}
