/*
 * Four load event kinds, numbered zero to three in declaration order.
 */
namespace Common.ImageLoader.Enums
{
    public enum LoadEventEnum
    {
        Header,
        Button,
        Drag,
        Sample
    }
}
