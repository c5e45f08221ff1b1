/*
 * Holds filter, paging and sort settings and caps the page size. PageRequestValidator.Validate
 * replaces a null request with a default one and then calls the instance Validate. Callers
 * therefore get back a non-null request whose Take is at most 1024.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public static class PageRequestValidator
    {
        public static PageRequest Validate(PageRequest pageRequest)
        {
            if (pageRequest == null)
            {
                pageRequest = new PageRequest();
            }
            // When the argument was not null, the same instance is returned, so the caller's own
            // request object is capped in place.
            pageRequest.Validate();
            return pageRequest;
        }
    }

    public class PageRequest
    {
        /// <summary>
        /// MaxPageSize is both the default Take and its cap. Because the check is strict, Take =
        /// 5000 becomes 1024, while 1024 itself is kept.
        /// </summary>
        private const int MaxPageSize = 1024;
        public PageRequest()
        {
            Filter = "All";
            Take = MaxPageSize;
            Skip = 0;
            Sort = "Default";
            SortDirection = "Default";
        }

        public string Filter { get; set; }

        public int Take { get; set; }

        public int Skip { get; set; }

        public string Sort { get; set; }

        public string SortDirection { get; set; }

        /// <summary>
        /// Only Take is bounded, and only from above; Filter, Skip, Sort and SortDirection pass
        /// through unchanged.
        /// </summary>
        public void Validate()
        {
            if (Take > MaxPageSize)
            {
                Take = MaxPageSize;
            }
        }

        public override string ToString()
        {
            // A default request renders as
            // filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            return string.Format("filter={0}&take={1}&skip={2}&sort={3}&sortDirection={4}", Filter, Take, Skip, Sort, SortDirection);
        }
    }
}
