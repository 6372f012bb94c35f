namespace Jalvatia.WebServicesCommon
{
    /// <summary>
    /// One key and its display text, e.g. for a ComboBox.
    /// </summary>
    public class KeysValuesInfo<TKey, TValue>
    {
        public TKey Keys { get; set; }

        public TValue Values { get; set; }
    }
}
