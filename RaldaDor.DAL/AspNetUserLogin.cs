/*
 * Holds an external login: provider name, provider key and owning UserId.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class AspNetUserLogin
    {
        public string LoginProvider { get; set; }
        public string ProviderKey { get; set; }
        public string UserId { get; set; }
    }
}
