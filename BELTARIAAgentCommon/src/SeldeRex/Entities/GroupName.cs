/*
 * User groups: Admin is 0 and User is 1.
 */
using System;

namespace SeldeRex.Entities
{
    [Serializable]
    public enum GroupName
    {
        Admin = 0,
        User = 1
    }
}
