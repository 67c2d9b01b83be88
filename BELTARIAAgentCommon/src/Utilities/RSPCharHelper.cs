/*
 * Publishes eight spaces as Tab and Environment.NewLine as NewLine through mutable static fields.
 */
using System;
using System.Resources;

namespace BELTARIA.Agent.Common.Utilities
{
    public class RSPCharHelper
    {
        public RSPCharHelper()
        { }

        public static string Tab = "        ";
        public static string NewLine = Environment.NewLine;
    }
}
