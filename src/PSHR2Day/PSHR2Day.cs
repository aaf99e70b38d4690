/*
 * Requests an OAuth access token by posting a password-grant form to a token endpoint and emits
 * the raw response body. The endpoint comes from the HR2DAY_LOGIN_URL environment variable when it
 * is set, otherwise from a fixed default URL. All four mandatory parameters go straight into the
 * form.
 */
using System.Management.Automation;
using RestSharp;

namespace PSHR2Day
{
    [Cmdlet(VerbsCommon.Get, "HR2DayAccessToken")]
    public class PSHR2Day : PSCmdlet
    {
        [Parameter(Mandatory = true)]
        public string Username { get; set; }

        [Parameter(Mandatory = true)]
        public string Password { get; set; }

        [Parameter(Mandatory = true)]
        public string ClientID { get; set; }

        [Parameter(Mandatory = true)]
        public string ClientSecret { get; set; }

        protected override void ProcessRecord()
        {
            // Initialize client
            RestClient _Client = new RestClient(System.Environment.GetEnvironmentVariable("HR2DAY_LOGIN_URL") ?? "https://login.salesforce.com/services/oauth2/token");

            // Initialize POST request
            RestRequest _Request = new RestRequest(Method.POST);
            // Sends the fields as multipart form data instead of URL-encoded.
            _Request.AlwaysMultipartFormData = true;
            
            // Add request parameters
            _Request.AddParameter("grant_type",     "password");
            _Request.AddParameter("username",       Username);
            _Request.AddParameter("client_id",      ClientID);
            _Request.AddParameter("client_secret",  ClientSecret);
            _Request.AddParameter("password",       Password);

            // Call API
            IRestResponse _Response = _Client.Execute(_Request);
            // Emits the response body as an unparsed string with no status check, so callers
            // extract the token themselves.
            WriteObject(_Response.Content);
        }
    }
}
