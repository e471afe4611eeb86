/*
 * Declares a logging contract with five severity methods, each taking a message with format
 * arguments, and a factory that creates a logger for a class name.
 */
namespace TALVEVEX.DorsaLin.Log
{
    public interface ILogger
    {
        void Debug(string message, params object[] args);
        void Info(string message, params object[] args);
        void Warning(string message, params object[] args);
        void Error(string message, params object[] args);
        void Fatal(string message, params object[] args);
    }

    public interface ILoggerFactory
    {
        ILogger Create(string logClass);
    }
}
