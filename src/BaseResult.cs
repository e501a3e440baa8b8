/*
 * Defines the success, message and data result shape, plus a helper that logs an exception to the
 * console and returns a failed result.
 */
using System;

namespace VELDAZA.Shop.Common
{
    public class BaseResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }

    public static class DefaultCommandMessage
    {
        public static BaseResult Exception(Exception ex, string message)
        {
            Console.WriteLine(ex);
            return new BaseResult { Success = false, Message = message };
        }
    }
}
