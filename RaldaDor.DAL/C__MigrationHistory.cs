/*
 * Holds a migration history entry: its migration id and context key.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class C__MigrationHistory
    {
        public string MigrationId { get; set; }
        public string ContextKey { get; set; }
    }
}
