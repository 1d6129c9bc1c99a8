/*
 * Holds nullable Add, Edit and Delete flags for one user, keyed by the string UserId, with a
 * navigation to the AspNetUser.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class UserRolesTB
    {
        public int Id { get; set; }
        public string UserId { get; set; }
        public Nullable<bool> Add { get; set; }
        public Nullable<bool> Edit { get; set; }
        public Nullable<bool> Delete { get; set; }
    
        public virtual AspNetUser AspNetUser { get; set; }
    }
}
