using System;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// <see cref="IBffClientLogger"/> interface defined to make it possible to hook up any logger
    /// </summary>
    public interface IBffClientLogger
    {
        /// <summary>
        /// Logs debug level log message
        /// </summary>
        /// <param name="message">Message which needs to be logged</param>
        /// <param name="values">Parameters to log - note: to benefit from the structured logging introduce placeholder(s) in the message such as: "Fetched {@Route} {RouteId}"</param>
        void LogDebug(string message, params object[] values);

        /// <summary>
        /// Logs information log message
        /// </summary>
        /// <param name="message">Message which needs to be logged</param>
        /// <param name="values">Parameters to log - note: to benefit from the structured logging introduce placeholder(s) in the message such as: "Fetched {@Route} {RouteId}"</param>
        void LogInformation(string message, params object[] values);

        /// <summary>
        /// Logs warning level log message
        /// </summary>
        /// <param name="message">Message which needs to be logged</param>
        /// <param name="values">Parameters to log - note: to benefit from the structured logging introduce placeholder(s) in the message such as: "Fetched {@Route} {RouteId}"</param>
        void LogWarning(string message, params object[] values);

        /// <summary>
        /// Logs warning level log message including <see cref="Exception"/>
        /// </summary>
        /// <param name="ex">Exception to log</param>
        /// <param name="message">Message which needs to be logged</param>
        /// <param name="values">Parameters to log - note: to benefit from the structured logging introduce placeholder(s) in the message such as: "Fetched {@Route} {RouteId}"</param>
        void LogWarning(Exception ex, string message, params object[] values);

        /// <summary>
        /// Logs error level log message
        /// </summary>
        /// <param name="message">Message which needs to be logged</param>
        /// <param name="values">Parameters to log - note: to benefit from the structured logging introduce placeholder(s) in the message such as: "Fetched {@Route} {RouteId}"</param>
        void LogError(string message, params object[] values);

        /// <summary>
        /// Logs error level log message including the <see cref="Exception"/>
        /// </summary>
        /// <param name="ex">Exception to log</param>
        /// <param name="message">Message which needs to be logged</param>
        /// <param name="values">Parameters to log - note: to benefit from the structured logging introduce placeholder(s) in the message such as: "Fetched {@Route} {RouteId}"</param>
        void LogError(Exception ex, string message, params object[] values);
    }
}
