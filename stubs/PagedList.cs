// Stand-in for the PagedList package (not served by any registry here): one page of an ordered
// sequence, with the page number (from 1), the page size and the number of items and pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PagedList
{
    public interface IPagedList<out T> : IEnumerable<T>
    {
        int PageNumber { get; }
        int PageSize { get; }
        int TotalItemCount { get; }
        int PageCount { get; }
    }

    public class PagedList<T> : IPagedList<T>
    {
        readonly List<T> items;

        public PagedList(IQueryable<T> source, int pageNumber, int pageSize)
        {
            if (pageNumber < 1)
                throw new ArgumentOutOfRangeException("pageNumber", pageNumber, "PageNumber cannot be below 1.");
            if (pageSize < 1)
                throw new ArgumentOutOfRangeException("pageSize", pageSize, "PageSize cannot be less than 1.");
            PageNumber = pageNumber;
            PageSize = pageSize;
            TotalItemCount = source.Count();
            PageCount = (TotalItemCount + pageSize - 1) / pageSize;
            items = source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }

        public int PageNumber { get; private set; }
        public int PageSize { get; private set; }
        public int TotalItemCount { get; private set; }
        public int PageCount { get; private set; }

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
