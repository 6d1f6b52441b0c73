/*
 * Defines numeric error codes and turns a code into a display string. GetErrorMessage is the
 * public entry point: it formats the code together with the text that GetErrorDescription picks
 * for it.
 */
namespace VirtualMonitor
{
    // Error/Error-codes:
    //
    public static class MNErrors
    {
        public const int SUCCESS = 0;
        public const int GENERIC = 1;
        public const int LOGGER_CREATEFILEFAILED = 20002;

        // Utility members
        //
        static string GetErrorDescription(int nErrorCode)
        {
            switch (nErrorCode)
            {
                case SUCCESS:
                    return "Success.";
                case GENERIC:
                    return "Generic.";
                case LOGGER_CREATEFILEFAILED:
                    return "Failed to initilize Logger Class.";
            }
            // Any code without a case, such as 5, falls through to here, so GetErrorMessage(5)
            // gives "Error 5: Description not found.".
            return "Description not found.";
        }

        public static string GetErrorMessage(int nErrorCode)
        {
            return string.Format("Error {0}: {1}", nErrorCode, GetErrorDescription(nErrorCode));
        }
    }
}
