/*
 * Plain record of a service id, a creation time and a chip id.
 */
namespace MLBQuery
{
    public class IDEResult
    {
        public string ServiceId { set; get; }

        public string CreateTime { set; get; }

        public string ChipId { set; get; }
    }
}
