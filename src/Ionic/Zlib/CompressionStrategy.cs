namespace Ionic.Zlib
{
    /// <summary>
    ///   Describes the strategy the compressor uses when deflating data.
    /// </summary>
    public enum CompressionStrategy
    {
        /// <summary>
        ///  The default strategy. This strategy is appropriate for compressing from files, byte streams, 
        ///  or any source of data in which the baseline compression is sufficient. 
        /// </summary>
        Default = 0,

        /// <summary>
        ///   This strategy is used to filter the input before compressing - useful for data that is
        ///   mostly small values, with large variations from one to the next.
        /// </summary>
        Filtered = 1,

        /// <summary>
        ///   This strategy is used to force Huffman-only compression. The compression will be fast,
        ///   but the compression ratio will be poor.
        /// </summary>
        HuffmanOnly = 2
    }
}
