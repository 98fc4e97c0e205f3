/*
 * Holds one process-wide IExceptionMessage that callers can swap; it starts as a
 * StandardExceptionMessage.
 */
namespace CommonDialogs.ExceptionHandling
{
    public static class CommonDialogsExceptionHandler
    {
        static IExceptionMessage exceptionHandler = new StandardExceptionMessage ();

        public static IExceptionMessage Handler
        {
            get { return exceptionHandler; }
            set { exceptionHandler = value; }
        }
    }
}
