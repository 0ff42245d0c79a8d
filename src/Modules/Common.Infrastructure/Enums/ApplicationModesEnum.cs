/*
 * Lists the three application modes: Drop, Single and Multi.
 */
namespace Common.Infrastructure.Enums
{
    public enum ApplicationModesEnum
    {
        Drop,
        Single,
        Multi
    }
}
