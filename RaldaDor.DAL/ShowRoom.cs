/*
 * Holds a show room record keyed by an integer Id.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class ShowRoom
    {
        public int Id { get; set; }
    }
}
