/*
 * A single asynchronous call that selects and installs an SSL certificate.
 */
using System.Threading.Tasks;

namespace Lanrabex.Browser.Security
{
	interface ISslCertificateService
    {
        Task SelectAndInstallCertificateAsync();
    }
}
