/*
 * Holds an event category with English and Arabic titles and a colour.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class EventCategory
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string Color { get; set; }
    }
}
