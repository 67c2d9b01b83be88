namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// Values are declared out of numeric order; None is 0 and Default is -1, so an unset field
    /// reads as None, not Default.
    /// </summary>
    public enum CompressionLevel
    {        
        //
        // Summary:
        //     When used with the RSPCompressionLevel(SharpSevenZip.CompressionLevel), will
        //     use the default compression level of the method.
        //
        // Remarks:
        //     To see what the default level is for a method, consult the method descriptions
        //     at http://www.7-zip.org/
        Default = -1,
        //
        // Summary:
        //     When used with the RSPCompressionLevel(SharpSevenZip.CompressionLevel), will
        //     compress using the method's fastest compression method.
        //
        // Remarks:
        //     If you're more interested in how fast your files are compressed rather than
        //     the compressed size, select this option.
        BestSpeed = 1,
        //
        // Summary:
        //     When used with the RSPCompressionLevel(SharpSevenZip.CompressionLevel), will
        //     compress using the methods slowest but best compression, if one exists. Contrary
        //     to the name of this field, it doesn't necessairly mean you will achieve the
        //     best compression level possible. It just means it will be the strongest compression
        //     method that exists in the method you're currently using.
        //
        // Remarks:
        //     The slowest compression method will always yield the best compression ratio /
        //     size, but will be the slowest to compress. Contrary to the name of this field,
        //     it doesn't necessairly mean you will achieve the best compression level possible.
        //     It just means it will be the strongest compression method that exists in the
        //     method you're currently using.
        BestCompression = 5,
        //
        // Summary:
        //     Use no compression. Files will be copied into an archives directly.
        None = 0,
    }
}
