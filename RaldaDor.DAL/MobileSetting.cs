/*
 * Holds a mobile settings record keyed by an integer Id.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class MobileSetting
    {
        public int Id { get; set; }
    }
}
