using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace PELDEBEX.Utils.Common;

public static class AppLogger
{
    /// <summary>
    /// Defaults to a factory that drops all output; replace it at start-up before loggers are
    /// created.
    /// </summary>
    public static ILoggerFactory LoggerFactory { get; set; } = new NullLoggerFactory();

    /// <summary>
    /// 創建一個新的 Logger
    /// </summary>
    /// <returns>ILogger</returns>
    public static ILogger CreateLogger<T>() => LoggerFactory.CreateLogger<T>();

    /// <summary>
    /// 創建一個新的 Logger
    /// </summary>
    /// <param name="type">Logger 類型</param>
    /// <returns>ILogger</returns>
    public static ILogger CreateLogger(Type type) => LoggerFactory.CreateLogger(type);
    
    /// <summary>
    /// 創建一個新的 Logger
    /// </summary>
    /// <param name="name">Logger 名稱</param>
    /// <returns>ILogger</returns>
    public static ILogger CreateLogger(string name) => LoggerFactory.CreateLogger(name);
}
