using System;
using System.Diagnostics;
using System.Reflection;

namespace BELTARIA.Agent.Common.Logging
{
    static class LoggerUtility
    {
        /// <summary>
        /// Get original caller in the current stack.
        /// </summary>
        /// <returns>The first not Logger method in current stack</returns>
        internal static MethodBase GetOriginalCaller()
        {
            // Frame 0 is this method itself. Frames are skipped while the method's type belongs to
            // the logging namespace, so the first frame outside it is returned. Running past the
            // stack end, or a null ReflectedType, would throw.
            int frame = 1;
            StackTrace stackTrace = new StackTrace();
            MethodBase method = null;
            bool flag = false;
            do
            {
                method = stackTrace.GetFrame(frame++).GetMethod();
                flag = method != null
                    && string.Equals(method.ReflectedType.Namespace, typeof(LoggerUtility).Namespace);

            } while (flag);

            return method;
        }
    }
}
