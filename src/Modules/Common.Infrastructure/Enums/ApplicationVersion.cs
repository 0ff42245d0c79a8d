/*
 * Lists the two application version values, EXPRESS and SPECTRE.
 */
namespace Common.Infrastructure.Enums
{
    public enum ApplicationVersion
    {
        EXPRESS,
        SPECTRE
    }
}
