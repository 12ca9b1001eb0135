/*
 * Carries the result of a call. Ok sets Success and Data, and Fail sets a message and a code.
 * FromException shows the exception's message, keeps its full text in DebugMessage and uses its
 * type name as the code.
 */
using System;

namespace Landevo.Platform.Objects
{
    /// <summary>The answer of every Engine call and of the JSON API.</summary>
    public class Error
    {
        /// <summary>
        /// PlatformController sets this as the ErrorCode when someone opens a signed-in page
        /// without a session.
        /// </summary>
        public const string SessionExpired = "SessionExpired";

        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string DebugMessage { get; set; }
        public string ErrorCode { get; set; }
        public object Data { get; set; }
        public bool IsCreated { get; set; }

        public static Error Ok(object data, string message = null)
        {
            return new Error { Success = true, Data = data, ErrorMessage = message };
        }

        public static Error Fail(string message, string code = null)
        {
            return new Error { Success = false, ErrorMessage = message, ErrorCode = code };
        }

        public static Error FromException(Exception e)
        {
            return new Error { Success = false, ErrorMessage = e.Message, DebugMessage = e.ToString(), ErrorCode = e.GetType().Name };
        }
    }
}
