using System;
using System.Net;
using System.Windows.Forms;

namespace WebLauncher
{
    /// <summary>
    /// Used to log (and optionally handle) an exception.
    /// </summary>
    public static class ErrorHandler
    {
        /// <summary>
        /// This method is invoked if some exception occurs.
        /// </summary>
        /// <param name="e">The exception that has been raised</param>
        /// <returns>whether the error has been fully handled and the Launcher shouldn't write a log</returns>
        public static bool LogError(Exception e)
        {
            Console.Error.WriteLine(DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + " " + e.ToString());
            // Flush before the modal box below blocks this thread.
            Console.Error.Flush();

            if (e is WebException exception)
            {
                return HandleWebException(exception);
            }

            return HandleException(e);
        }

      
        private static bool HandleWebException(WebException e)
        {
            // Web failures with no response, or a non-HTTP one, show no box and are only logged.
            if (e.Response is HttpWebResponse response)
            {
                var failedUri = e.Response.ResponseUri;
                // The cast shows 404 rather than the enum name NotFound.
                var code = (int)response.StatusCode;
                MessageBox.Show($"{Launcher.ResourceManager.GetString("Error")} {code} {Launcher.ResourceManager.GetString("OnRequestOf")} {failedUri}");
            }

            // Always false, so the caller still writes its log.
            return false;
        }

        private static bool HandleException(Exception e)
        {
            MessageBox.Show(e.Message, "An unknown exception occured...");
            return false;
        }
    }
}
