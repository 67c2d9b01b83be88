namespace BELTARIA.Studio.Backend.Class
{
    /// <summary>
    /// A customer's decision on a vendor task (stored as its number).
    /// </summary>
    public enum ApprovalStatus
    {
        NotSet = 0,
        Approved = 1,
        Rejected = 2
    }
}
