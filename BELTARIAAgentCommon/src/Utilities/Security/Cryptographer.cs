/*
 * Static entry points for the cryptographer kinds; each property access constructs a new instance,
 * so no state is shared between calls.
 */
namespace BELTARIA.Agent.Common.Utilities.Security
{
	public abstract class Cryptographer
	{
		public static AsymmetricCryptographer AsymmetricCryptographer => new AsymmetricCryptographer();

		public static SymmetricCryptographer SymmetricCryptographer => new SymmetricCryptographer();

		public static ProtectedDataCryptographer ProtectedDataCryptographer => new ProtectedDataCryptographer();

		public static HashCryptographer HashCryptographer => new HashCryptographer();

		public static SCCTPCryptographer SCCTPCryptographer => new SCCTPCryptographer();
	}
}
