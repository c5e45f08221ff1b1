/*
 * Supplies the company context to the base DAC. The constructor builds a new
 * BlackpointCompanyModel from the configured company address, or logs and leaves _context null
 * when none is set. A SendingRequest handler stamps a CompanyName header from Settings.Company on
 * each request; it is read at send time, so later setting changes apply.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using System.Data.Services.Client;

    using LANROTROBlackpointGeneral.ErrorControls;

    using LANROTRODatabaseWrapper;

    public class CompanyEntityFrameworkDAC<T> : BaseEntityFrameworkDAC<T> where T : class
    {
        protected CompanyEntityFrameworkDAC()
        {
            Initialize();
        }

        protected override void Initialize()
        {
            if (DatabaseServiceWrapper.CompanyDataServiceAddress != null)
            {
                _context = new BlackpointCompanyModel(DatabaseServiceWrapper.CompanyDataServiceAddress.Uri);
                _context.SendingRequest += BlackpointDataService_SendingRequest;
            }
            else
            {
                ErrorLog.CreateEntryAndNotify(eErrorType.Error, "COMPANYENTITYFRAMEWORKDAC", "Initialize", "WebServiceServer is not defined.");
            }
        }
        private void BlackpointDataService_SendingRequest(object sender, SendingRequestEventArgs e)
        {
            e.RequestHeaders["CompanyName"] = Settings.Company;
        }
    }
}
