/*
 * An empty internal class with no fields, methods or behavior.
 */
namespace Common
{
    class SystemEnums
    {
    }
}
