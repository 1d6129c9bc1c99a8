/*
 * Holds one day's opening-hours record: its name, a nullable working flag, nullable open and close
 * times, and the last update.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class DaySetting
    {
        public int Id { get; set; }
        public string DayName { get; set; }
        public Nullable<bool> working { get; set; }
        public Nullable<System.TimeSpan> OpenAt { get; set; }
        public Nullable<System.TimeSpan> CloseAt { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
