namespace Model
{
    /// <summary>
    /// Paging request and answer: PageCount rows a page, zero-based PageIndex; RowCount is set to
    /// the filtered total.
    /// </summary>
    public class PageDescriptor
    {
        public int PageCount { get; set; }

        public int PageIndex { get; set; }

        public int RowCount { get; set; }
    }
}
