/*
 * Backend system kinds Product, Test, Develop and Quality, with explicit values 0 to 3.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum BackendSystemType
    {
        Product = 0,
        Test = 1,
        Develop = 2,
        Quality = 3
    }
}
