/*
 * Data holder with a single CsCode string and no behaviour.
 */
namespace ModelJson
{
    public class CsCodeKeysJsonInfo
    {
        public string CsCode { get; set; }
    }
}
