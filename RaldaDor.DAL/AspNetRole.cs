/*
 * Holds a role record identified by a string Id.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class AspNetRole
    {
        public string Id { get; set; }
    }
}
