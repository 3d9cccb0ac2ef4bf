/*
 * Holds a program name and version as public, settable strings.
 */
namespace ValidationLib
{
    public class info
    {
        public string programName = "Estimator CP";
        public string programVersion = "1.0";
    }
}
