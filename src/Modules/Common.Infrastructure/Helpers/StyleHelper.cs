/*
 * Shared static slot for the chosen style, which is null until assigned.
 */
using Common.Infrastructure.DataModels;

namespace Common.Infrastructure.Helpers
{
    public static class StyleHelper
    {
        public static StyleModel SelectedStyle { get; set; }
    }
}
