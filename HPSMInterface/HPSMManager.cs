using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using IXVEVO.Hpsm.Web.PolicyMgmt;

namespace IXVEVO.SCCM.HPSMInterface
{
    /// <summary>
    /// The client of the policy server.
    ///
    /// Protocol: HTTP with JSON bodies (enum values as their names), under the address of the
    /// app setting "HPSMServerAddress" (default http://127.0.0.1:8090/). Every request carries
    /// the header "X-HPSM-User" with the user's name.
    ///   GET    policies                 200 [Policy, ...]
    ///   POST   policies                 body Policy (name, policyType); 200 the new Policy
    ///   GET    policies/{id}            200 PolicyDetails; the policy is locked for the user
    ///   PUT    policies/{id}?state=S    body PolicyConfigItem, S Valid or Invalid; 204
    ///   DELETE policies/{id}            204
    ///   GET    policies/{id}/lock       200 PolicyLockStatus
    ///   PUT    policies/{id}/lock       body PolicyLockStatus; 204
    /// Any other status is an error, with the body {"message": "..."}.
    /// </summary>
    public class HPSMManager
    {
        public const string UserHeader = "X-HPSM-User";

        private static readonly HPSMManager _Instance = new HPSMManager();

        private static readonly JsonSerializerSettings _JsonSettings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            DateParseHandling = DateParseHandling.None,
        };

        private readonly HttpClient _Client = new HttpClient();

        public static HPSMManager Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// The policy server's address, from the app setting unless set here.
        /// </summary>
        public string ServerAddress { get; set; }

        private HPSMManager()
        {
            ServerAddress = ConfigurationManager.AppSettings["HPSMServerAddress"] ?? "http://127.0.0.1:8090/";
            _Client.DefaultRequestHeaders.Add(UserHeader, Environment.UserName);
        }

        public Task<IEnumerable<Policy>> GetAllPoliciesAsync()
        {
            return SendAsync<IEnumerable<Policy>>(HttpMethod.Get, "policies", null);
        }

        public Task<Policy> CreatePolicy(Policy policy)
        {
            return SendAsync<Policy>(HttpMethod.Post, "policies", policy);
        }

        public Task<PolicyDetails> GetPolicyAsync(string policyId)
        {
            return SendAsync<PolicyDetails>(HttpMethod.Get, "policies/" + Uri.EscapeDataString(policyId), null);
        }

        public Task DeletePolicy(string policyId)
        {
            return SendAsync<object>(HttpMethod.Delete, "policies/" + Uri.EscapeDataString(policyId), null);
        }

        public Task<PolicyLockStatus> GetPolicyLockStatus(string policyId)
        {
            return SendAsync<PolicyLockStatus>(HttpMethod.Get, "policies/" + Uri.EscapeDataString(policyId) + "/lock", null);
        }

        public Task ChangePolicyLockStatus(string policyId, PolicyLockStatus status)
        {
            return SendAsync<object>(HttpMethod.Put, "policies/" + Uri.EscapeDataString(policyId) + "/lock", status);
        }

        /// <summary>
        /// The settings that the policy's details carry.
        /// </summary>
        public PolicyConfigItem GetPolicyConfigItem(PolicyDetails details)
        {
            return new PolicyConfigItem { policy = details.policy };
        }

        /// <summary>
        /// The JSON that SavePolicy sends for these settings.
        /// </summary>
        public string GetPolicyJsonBeforeSave(PolicyConfigItem item)
        {
            return JsonConvert.SerializeObject(item, _JsonSettings);
        }

        public Task SavePolicy(PolicyDetails policy, PolicyConfigItem policyConfig, string policyId, bool isValid)
        {
            string state = isValid ? ENUM.PolicyState.Valid.ToString() : ENUM.PolicyState.Invalid.ToString();
            policy.policyState = state;
            return SendAsync<object>(HttpMethod.Put, "policies/" + Uri.EscapeDataString(policyId) + "?state=" + state,
                new StringContent(GetPolicyJsonBeforeSave(policyConfig), Encoding.UTF8, "application/json"));
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string path, object body)
        {
            var request = new HttpRequestMessage(method, new Uri(new Uri(ServerAddress), path));
            if (body != null)
            {
                request.Content = body as HttpContent
                    ?? new StringContent(JsonConvert.SerializeObject(body, _JsonSettings), Encoding.UTF8, "application/json");
            }
            HttpResponseMessage response;
            string text;
            try
            {
                response = await _Client.SendAsync(request).ConfigureAwait(false);
                text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            catch (HttpRequestException ex)
            {
                throw new HPSMException("The policy server at " + ServerAddress + " can not be reached: " + ex.GetBaseException().Message);
            }
            if (!response.IsSuccessStatusCode)
            {
                string message = null;
                try
                {
                    message = JsonConvert.DeserializeAnonymousType(text, new { message = "" })?.message;
                }
                catch (JsonException)
                {
                }
                throw new HPSMException(message ?? ((int)response.StatusCode + " " + response.ReasonPhrase));
            }
            return string.IsNullOrEmpty(text) ? default(T) : JsonConvert.DeserializeObject<T>(text, _JsonSettings);
        }
    }
}
