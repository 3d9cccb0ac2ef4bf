/*
 * Bundles one _mainExport and one _Reports object, each created when the container is constructed.
 */
namespace exportToXLS
{
    public class ExportContainer
    {
        public _mainExport mainExport;
        public _Reports reports;

        public ExportContainer ( )
        {
            mainExport = new _mainExport ( );
            reports = new _Reports ( );
        }
    }
}
