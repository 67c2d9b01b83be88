/*
 * Zip setting with three values: Default, Yes and No.
 */
using System;

namespace SeldeRex.Entities
{
    [Serializable]
    public enum EnableZip
    {
        Default,
        Yes,
        No
    }
}
