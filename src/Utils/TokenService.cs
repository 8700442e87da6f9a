/*
 * Posts the token as JSON to the base URL plus /api/token and returns the isValid field of the
 * JSON reply.
 */
using System;
using System.Net.Http;
using System.Text;
using DpFileList_Generator.Model;
using Newtonsoft.Json;

namespace DpFileList_Generator.Utils
{
    /// <summary>
    /// Asks the token server whether a token is valid; one it can't confirm is not.
    /// </summary>
    public class TokenService
    {
        /// <summary>
        /// One HttpClient is shared by every instance.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();
        private readonly string baseUrl;

        public TokenService(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public bool isJwtValid(string token)
        {
            try
            {
                // The call blocks on Result. A failed request, a non-success status or an
                // unreadable reply ends in the catch and gives false.
                HttpResponseMessage response = client.PostAsync(baseUrl + "/api/token", new StringContent(
                    JsonConvert.SerializeObject(new Token { token = token }), Encoding.UTF8, "application/json")).Result;
                return JsonConvert.DeserializeObject<Token>(response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result).isValid;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
