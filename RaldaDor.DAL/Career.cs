/*
 * Holds one career application: the applicant's name, gender, email and comment, the position and
 * department, a stored CV path and an optional JobId.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Career
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Position { get; set; }
        public string Gender { get; set; }
        public string Department { get; set; }
        public string Email { get; set; }
        public string Comment { get; set; }
        public string cvpath { get; set; }
        public Nullable<int> JobId { get; set; }
    }
}
