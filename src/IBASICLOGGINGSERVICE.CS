using System;

namespace BSPEngine
{
    public interface IBasicLoggingService
    {
        void LogLine(string line);
        void LogException(Exception ex, string message);
    }
}
