/*
 * Lists account types: Null is -1, then China 0, Abroad 1 and TwoInOne 2.
 */
namespace Jalvatia.CommonEnums
{
    public enum AccountTypeEnum
    {
        Null = -1,
        China = 0,
        Abroad,
        TwoInOne
    }
}
