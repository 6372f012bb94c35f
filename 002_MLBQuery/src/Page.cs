/*
 * Generic page envelope that QueryCodeForm deserialises from the server's JSON. Rows holds the
 * items of one page, and total is read as the overall row count.
 */
namespace MLBQuery
{
    public class Page<T>
    {
        private T _rows;
        public T rows
        {
            get
            {
                return _rows;
            }
            set
            {
                _rows = value;
            }
        }

        /// <summary>
        /// These initial values remain whenever the JSON omits the field: total 0, page 1, records
        /// 0.
        /// </summary>
        private int _total = 0;
        public int total
        {
            get
            {
                return _total;
            }
            set
            {
                _total = value;
            }
        }

        private int _page = 1;
        public int page
        {
            get
            {
                return _page;
            }
            set
            {
                _page = value;
            }
        }

        private int _records = 0;
        public int records
        {
            get
            {
                return _records;
            }
            set
            {
                _records = value;
            }
        }
    }
}
