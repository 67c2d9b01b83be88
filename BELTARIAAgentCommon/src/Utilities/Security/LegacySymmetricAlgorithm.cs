/*
 * Public enum with explicit values 0 to 3; Aes is the zero default.
 */
namespace BELTARIA.Agent.Common.Utilities.Security
{
    public enum LegacySymmetricAlgorithm
    {
        Aes = 0,
        DESCryptographer = 1,
        CryptoUtility = 2,
        CompanyHistoryUtility = 3
    }
}
