/*
 * Public logging contract with one method per level. Each takes a message object and params
 * values, and every level except Audit has an overload that also carries an Exception.
 */
using System;

namespace BELTARIA.Agent.Common.Logging
{
    public interface ILogger
    {        
        void Debug(Object message, params object[] userInput);
        void Info(Object message, params object[] userInput);
        void Warning(Object message, params object[] userInput);
        void Error(Object message, params object[] userInput);
        void Audit(Object message, params object[] userInput);
        
        void Debug(Object message, Exception exception, params object[] userInput);
        void Info(Object message, Exception exception, params object[] userInput);
        void Warning(Object message, Exception exception, params object[] userInput);
        void Error(Object message, Exception exception, params object[] userInput);
        
    }
}
