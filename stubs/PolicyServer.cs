// A stand-in for the policy server, which can't be had here. It keeps the policies in memory and
// does the real work of each call, following the protocol that HPSMManager follows:
//
// Protocol: HTTP with JSON bodies (enum values as their names), under the address of the
// app setting "HPSMServerAddress" (default http://127.0.0.1:8090/). Every request carries
// the header "X-HPSM-User" with the user's name.
//   GET    policies                 200 [Policy, ...]
//   POST   policies                 body Policy (name, policyType); 200 the new Policy
//   GET    policies/{id}            200 PolicyDetails; the policy is locked for the user
//   PUT    policies/{id}?state=S    body PolicyConfigItem, S Valid or Invalid; 204
//   DELETE policies/{id}            204
//   GET    policies/{id}/lock       200 PolicyLockStatus
//   PUT    policies/{id}/lock       body PolicyLockStatus; 204
// Any other status is an error, with the body {"message": "..."}.
//
// Usage: mono stubs/bin/Debug/net48/HPSMStub.exe 8090
// (it listens on http://127.0.0.1:8090/, or on the port given, until stopped with Ctrl+C).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface;
using IXVEVO.SCCM.HPSMInterface.ENUM;

namespace IXVEVO.SCCM.HPSMStub
{
    /// <summary>
    /// The stand-in policy server: the policies in a dictionary, answered by one request loop,
    /// so one request is handled at a time.
    /// </summary>
    public class PolicyServer : IDisposable
    {
        /// <summary>
        /// The settings of a new policy: one label for each key that the policy window's groups
        /// read, with its value type and first value. The value is empty where the group puts in
        /// its default; the groups parse the others as soon as they are built or included, so
        /// those start as "false" (the switches) or "readwrite" (SNMPv1 access).
        /// </summary>
        private static readonly string[,] _NewLabels =
        {
            { "PLAdminMinPasswordLength", "int", "" },
            { "PLUnifiedPassword", "string", "" },
            { "PLAdminPasswordComplexity", "bool", "false" },
            { "PLAdminAccountLockout", "bool", "false" },
            { "PLAdminLockoutDuration", "int", "" },
            { "PLAdminMaximumAttempts", "int", "" },
            { "PLAdminResetAttempts", "int", "" },
            { "PLSnmpV1", "enum", "readwrite" },
            { "PLGetCommunityName", "string", "" },
            { "PLSetCommunityName", "string", "" },
            { "PLDefaultCommunityName", "string", "" },
            { "PLSnmpV3", "bool", "false" },
            { "PLSnmpV3Credentials", "string", "" },
            { "PLSnmpV3UserName", "string", "" },
            { "PLSnmpV3MinPasswordLength", "int", "" },
            { "PLSnmpV3PasswordComplexity", "bool", "false" },
            { "PLSnmpV3AuthPassphrase", "string", "" },
            { "PLSnmpV3PrivacyPassphrase", "string", "" },
            { "PLSnmpV3EncryptionAlgorithms", "enum", "" },
            { "PLSnmpV3AccountLockout", "bool", "false" },
            { "PLSnmpV3MaximumAttempts", "int", "" },
            { "PLSnmpV3ResetAttempts", "int", "" },
            { "PLSnmpV3LockoutDuration", "int", "" },
            { "PLFileSystemPassword", "string", "" },
            { "PLPjlPassword", "string", "" },
            { "PLPjlDeviceAccessCommandsEnabled", "bool", "" },
            { "PLPmlFileSystemAccess", "bool", "" },
            { "PLNfsFileSystemAccess", "bool", "" },
            { "PLPsFileSystemAccess", "bool", "" },
            { "PLPjlFileSystemAccess", "bool", "" },
            { "PL9100", "bool", "false" },
            { "PLFtp", "bool", "" },
            { "PLAppletalk", "bool", "" },
            { "PLIpx", "bool", "" },
            { "PLHttpsRedirect", "bool", "" },
            { "PLTelnet", "bool", "" },
            { "PLRfuUpgrade", "bool", "" },
            { "PLFtpFirmwareUpdate", "bool", "" },
        };

        private static readonly JsonSerializerSettings _JsonSettings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            DateParseHandling = DateParseHandling.None,
        };

        private readonly Dictionary<string, PolicyDetails> _Policies = new Dictionary<string, PolicyDetails>();
        private readonly HttpListener _Listener = new HttpListener();
        private readonly Thread _Loop;

        /// <summary>
        /// Starts answering on http://127.0.0.1:port/.
        /// </summary>
        public PolicyServer(int port)
        {
            this._Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this._Listener.Start();
            this._Loop = new Thread(Loop) { IsBackground = true };
            this._Loop.Start();
        }

        public void Dispose()
        {
            this._Listener.Close();
            this._Loop.Join();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this._Listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            int status;
            object answer;
            string json = null;
            try
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                status = Handle(request.HttpMethod, path, request.QueryString["state"], request.Headers[HPSMManager.UserHeader], body, out answer);
            }
            catch (Exception ex)
            {
                status = 400;
                answer = new { message = "Bad request: " + ex.Message };
            }
            if (answer != null)
            {
                json = JsonConvert.SerializeObject(answer, _JsonSettings);
            }
            try
            {
                context.Response.StatusCode = status;
                if (json != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(json);
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away; nothing is left to answer.
            }
        }

        /// <summary>
        /// Does the work of one call and returns its status; answer is the body to send, or null.
        /// </summary>
        private int Handle(string method, string[] path, string state, string user, string body, out object answer)
        {
            answer = null;
            if (path[0] != "policies" || path.Length > 3 || (path.Length == 3 && path[2] != "lock"))
            {
                answer = NoSuchCall(method, path);
                return 404;
            }
            if (path.Length == 1)
            {
                if (method == "GET")
                {
                    answer = this._Policies.Values.Select(Listed).ToList();
                    return 200;
                }
                if (method == "POST")
                {
                    Policy asked = JsonConvert.DeserializeObject<Policy>(body, _JsonSettings);
                    var policy = new PolicyDetails
                    {
                        id = Guid.NewGuid().ToString(),
                        name = asked.name,
                        policyType = asked.policyType,
                        policyState = PolicyState.New.ToString(),
                        version = "1",
                        lastUpdated = Now(),
                        policy = NewSettings(),
                    };
                    this._Policies.Add(policy.id, policy);
                    answer = Listed(policy);
                    return 200;
                }
                answer = NoSuchCall(method, path);
                return 404;
            }
            PolicyDetails found;
            if (!this._Policies.TryGetValue(path[1], out found))
            {
                answer = new { message = "Policy " + path[1] + " not found." };
                return 404;
            }
            switch (method + (path.Length == 3 ? " lock" : ""))
            {
                case "GET":
                    // Opening the details is opening the policy for editing.
                    Lock(found, user);
                    answer = found;
                    return 200;
                case "PUT":
                    if (state != PolicyState.Valid.ToString() && state != PolicyState.Invalid.ToString())
                    {
                        answer = new { message = "The state of a saved policy is Valid or Invalid, not " + state + "." };
                        return 400;
                    }
                    found.policy = JsonConvert.DeserializeObject<PolicyConfigItem>(body, _JsonSettings).policy;
                    found.policyState = state;
                    found.version = (int.Parse(found.version, CultureInfo.InvariantCulture) + 1).ToString(CultureInfo.InvariantCulture);
                    found.lastUpdated = Now();
                    return 204;
                case "DELETE":
                    this._Policies.Remove(found.id);
                    return 204;
                case "GET lock":
                    answer = new PolicyLockStatus { locked = found.lockedDateTime != null };
                    return 200;
                case "PUT lock":
                    if (JsonConvert.DeserializeObject<PolicyLockStatus>(body, _JsonSettings).locked)
                    {
                        Lock(found, user);
                    }
                    else
                    {
                        found.lockedBy = null;
                        found.lockedDateTime = null;
                    }
                    return 204;
            }
            answer = NoSuchCall(method, path);
            return 404;
        }

        private static object NoSuchCall(string method, string[] path)
        {
            return new { message = "No such call: " + method + " /" + string.Join("/", path) + "." };
        }

        private static void Lock(PolicyDetails policy, string user)
        {
            policy.lockedBy = user;
            policy.lockedDateTime = Now();
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The policy as the list shows it, without its settings.
        /// </summary>
        private static Policy Listed(PolicyDetails policy)
        {
            return new Policy
            {
                id = policy.id,
                policyState = policy.policyState,
                name = policy.name,
                policyType = policy.policyType,
                version = policy.version,
                lastUpdated = policy.lastUpdated,
                lockedBy = policy.lockedBy,
                lockedDateTime = policy.lockedDateTime,
                lastUsed = policy.lastUsed,
            };
        }

        private static PolicyConfigItem_Policy NewSettings()
        {
            var labels = new List<PolicyConfigItem_PolicyLabel>();
            for (int i = 0; i < _NewLabels.GetLength(0); i++)
            {
                labels.Add(new PolicyConfigItem_PolicyLabel
                {
                    Name = _NewLabels[i, 0],
                    Include = "false",
                    Valid = "false",
                    Severity = SeverityType.Media.ToString(),
                    Remediation = RemediationType.None.ToString(),
                    UnsupportedBehavior = "none",
                    labelValue = new LabelValue { ValueType = _NewLabels[i, 1], value = _NewLabels[i, 2] },
                });
            }
            return new PolicyConfigItem_Policy { policyLabels = new PolicyConfigItem_PolicyLabels { labels = labels } };
        }
    }

    /// <summary>
    /// Starts the stand-in on the port of the command line (8090 when none is given).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8090;
            new PolicyServer(port);
            Console.WriteLine("Policy server stand-in at http://127.0.0.1:" + port + "/ (Ctrl+C stops it).");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
