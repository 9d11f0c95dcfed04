/*
 * Internal deflate modes Store, Fast and Slow, implicitly numbered zero to two.
 */
namespace Ionic.Zlib
{
    internal enum DeflateFlavor
    {
        Store,
        Fast,
        Slow
    }
}
