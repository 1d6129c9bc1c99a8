// Stand-in for the PagedList package (not served by any registry here): one page of an ordered
// sequence. Only what the site calls is here: ToPagedList and enumerating the page.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PagedList
{
    public interface IPagedList<out T> : IEnumerable<T>
    {
    }

    public class PagedList<T> : IPagedList<T>
    {
        readonly List<T> items;

        /// <summary>The items of page pageNumber (counted from 1) of pageSize items each.</summary>
        public PagedList(IQueryable<T> source, int pageNumber, int pageSize)
        {
            items = source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public static class PagedListExtensions
    {
        public static IPagedList<T> ToPagedList<T>(this IQueryable<T> source, int pageNumber, int pageSize)
        {
            return new PagedList<T>(source, pageNumber, pageSize);
        }
    }
}
