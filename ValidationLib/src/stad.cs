/*
 * Holds a CRLF line separator and a file extension as settable defaults.
 */
namespace ValidationLib
{
    public class stad
    {        
        public string fileSeparator = "\r\n";
        public string fileExtension = ".efo";
    }
}
