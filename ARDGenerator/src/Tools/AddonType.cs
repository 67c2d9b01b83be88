/*
 * Maps an add-on type string to EnumAddonType: ADDON_TYPE_LIGHT_EXPORT gives Lw, any other string
 * gives Tr.
 */
using System;
using ARDGenerator.Globalization;

namespace ARDGenerator.Tools {
    public static class AddonType {
        public enum EnumAddonType { Tr = 1, Lw = 2, Lwv = 3 }
        /// <summary>
        /// Lwv is never returned.
        /// </summary>
        public static EnumAddonType CheckType(String type) {
          return type == ResourceEN.ADDON_TYPE_LIGHT_EXPORT? EnumAddonType.Lw: EnumAddonType.Tr;
        }
    }
}
