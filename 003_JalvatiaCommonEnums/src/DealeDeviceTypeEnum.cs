/*
 * Separates Deale from Device: Null is -1, so Deale is 0 and Device 1.
 */
namespace Jalvatia.CommonEnums
{
    public enum DealeDeviceTypeEnum
    {
        Null=-1,
        Deale,
        Device
    }
}
