/*
 * Translate returns the given text as it is, with no lookup.
 */
namespace Common.Localization
{
    public static class TranslatorExtension
    {
        public static string Translate(string text)
        {
            return text;
        }
    }
}
