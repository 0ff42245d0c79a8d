/*
 * Holds a preset's file path as one settable string property.
 */
namespace Common.Infrastructure.DataModels
{
    public class PresetInfo
    {
        public string Path { get; set; }
    }
}
