/*
 * Holds a style's preset as one settable string property.
 */
namespace Common.Infrastructure.DataModels
{
    public class StyleModel
    {
        public string Preset { get; set; }
    }
}
