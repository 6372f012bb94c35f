using Common;

namespace ModelJson
{
    /// <summary>
    /// Service answer: a result code and its value.
    /// </summary>
    public class ResultVales<T>
    {
        public ResultValesCodeEnum Code { get; set; }

        public T Value { get; set; }
    }
}
