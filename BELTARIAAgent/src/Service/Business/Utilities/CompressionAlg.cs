/*
 * Paired methods that compress a string into bytes and turn compressed bytes back into a string.
 */
namespace BELTARIA.Agent.Service.Business.Utilities
{
	public interface CompressionAlg
	{
		byte[] CompressData(string toCompressString);
		string UnCompressData(byte[] compressedData);
	}
}
