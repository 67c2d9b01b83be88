/*
 * Save operation kind: Insert (0) or Update (1).
 */
namespace BELTARIA.Agent.Common.Persisting
{
    public enum SaveEntityOperation
    {
        Insert,
        Update
    }
}
