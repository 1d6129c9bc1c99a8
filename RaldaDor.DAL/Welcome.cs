/*
 * Holds a welcome text: an integer Id, a title and content.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Welcome
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
