// Stands in for TypeAccentsLibrary.WebServices.winclient, the client of the maker's licence server (a web
// service that cannot be reached here). This stand-in refuses every installation, so no key is ever accepted.
namespace TypeAccentsLibrary.WebServices
{
    public class winclient
    {
        public int Timeout { get; set; }

        public bool ValidateInstall(string installationId, string key)
        {
            return false;
        }
    }
}
