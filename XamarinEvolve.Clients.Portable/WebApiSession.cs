/*
 * Supplies the fixed web API root URL that WebApiClient instances start from.
 */
namespace XamarinEvolve.Clients.Portable
{
    public static class WebApiSession
    {
        public static string WebApiUrl
        {
            get
            {
                return "https://api.service.example/";
            }
        }
    }
}
