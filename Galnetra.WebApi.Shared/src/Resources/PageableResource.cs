/*
 * Base for the page types. The protected constructor runs for every subclass and creates an empty
 * Links list, while PageRequest and Data stay null until they are set. Count and TotalCount are
 * independent settable ints.
 */
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public abstract class PageableResource<T>
    {
        protected PageableResource()
        {
            Links = new List<Link>();
        }
        public PageRequest     PageRequest { get; set; }
        public int             Count       { get; set; }
        public int             TotalCount  { get; set; }
        public IEnumerable<T>  Data        { get; set; }
        public List<Link>      Links       { get; set; }
    }
}
