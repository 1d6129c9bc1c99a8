/*
 * Holds a user claim record keyed by an integer Id.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class AspNetUserClaim
    {
        public int Id { get; set; }
    }
}
