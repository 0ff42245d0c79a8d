/*
 * Has one value, ToStart, which CloseMainWindow events carry as payload.
 */
namespace Common.Infrastructure.Enums
{
    public enum CloseWindowEnum
    {
        ToStart
    }
}
