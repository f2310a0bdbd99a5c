/*
 * Runs the policy list's jobs end to end. Each test instance starts a PolicyServer on a free
 * loopback port and points the shared HPSMManager.Instance at it, and Dispose stops that server
 * afterwards. The tests create policies through PolicyListViewModel, read them back through
 * GetAllPoliciesAsync, and check locking, saving, state and version changes, deletion, and how
 * failures surface. Because the address is set on a singleton, the Collection attribute keeps
 * these tests from running in parallel with the others that join it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface;
using IXVEVO.SCCM.HPSMStub;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    /// <summary>
    /// The list's jobs through HPSMManager, against the policy server stand-in on a free loopback
    /// port. Other tests that point HPSMManager.Instance somewhere join the same collection.
    /// </summary>
    [Collection("HPSMManager")]
    public class PolicyServerTests : IDisposable
    {
        private readonly PolicyServer _Server;
        /// <summary>
        /// This singleton is shared by every test, so its address must be set per test, which the
        /// constructor does.
        /// </summary>
        private readonly HPSMManager _Manager = HPSMManager.Instance;
        private readonly PolicyListViewModel _List = new PolicyListViewModel();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own server and port.
        /// </summary>
        public PolicyServerTests()
        {
            int port = FreePort();
            this._Server = new PolicyServer(port);
            // The address names the same port the server was started on and ends with a slash.
            this._Manager.ServerAddress = "http://127.0.0.1:" + port + "/";
        }

        public void Dispose()
        {
            // Only the server is disposed; HPSMManager keeps the stopped address until the next
            // constructor replaces it.
            this._Server.Dispose();
        }

        [Fact]
        public async Task CreatedPolicyIsListedAndUnlockTogglesItsLock()
        {
            // A new policy is expected to be listed with state New, a non-blank LastUpdated and no
            // lock.
            Policy created = await this._List.CreatePolicy("First", "LimitedPolicy");
            var row = new PolicyListViewModel.PolicyViewModel(await Listed(created.id));
            Assert.Equal("First", row.Name);
            Assert.Equal("New", row.PolicyState);
            Assert.NotEqual("", row.LastUpdated);
            Assert.False(row.IsLocked);

            // Opening the details for editing locks the policy; Unlock then toggles it.
            await this._Manager.GetPolicyAsync(created.id);
            // The lock is recorded under the current OS user name.
            Assert.Equal(Environment.UserName, (await Listed(created.id)).lockedBy);
            // The first unlock clears the lock, as both the listed row and GetPolicyLockStatus
            // show. A second unlock on the now free policy locks it again, so the job toggles the
            // lock rather than only releasing it.
            await this._List.UnlockPolicyAsync(new List<string> { created.id });
            Assert.False(new PolicyListViewModel.PolicyViewModel(await Listed(created.id)).IsLocked);
            Assert.False((await this._Manager.GetPolicyLockStatus(created.id)).locked);
            await this._List.UnlockPolicyAsync(new List<string> { created.id });
            Assert.True(new PolicyListViewModel.PolicyViewModel(await Listed(created.id)).IsLocked);
        }

        [Fact]
        public async Task SavedSettingsAndStateComeBack()
        {
            string id = (await this._List.CreatePolicy("Second", "LimitedPolicy")).id;
            PolicyDetails details = await this._Manager.GetPolicyAsync(id);
            PolicyConfigItem settings = this._Manager.GetPolicyConfigItem(details);
            // The snapshot is the settings as JSON text, so flipping PLTelnet to true must change
            // that text.
            string snapshot = this._Manager.GetPolicyJsonBeforeSave(settings);
            Telnet(settings).labelValue.value = "true";
            Assert.NotEqual(snapshot, this._Manager.GetPolicyJsonBeforeSave(settings));

            // Saving with false marks the policy Invalid, moves its version to 2, and keeps the
            // Telnet value through a fresh GetPolicyAsync.
            await this._Manager.SavePolicy(details, settings, id, false);
            Policy saved = await Listed(id);
            Assert.Equal("Invalid", saved.policyState);
            Assert.Equal("2", saved.version);
            Assert.Equal("true", Telnet(this._Manager.GetPolicyConfigItem(await this._Manager.GetPolicyAsync(id))).labelValue.value);
            // Saving again with true marks the policy Valid.
            await this._Manager.SavePolicy(details, settings, id, true);
            Assert.Equal("Valid", (await Listed(id)).policyState);
        }

        [Fact]
        public async Task DeletedPolicyAndRefusedConnectionReachTheListAsHPSMException()
        {
            string id = (await this._List.CreatePolicy("Third", "LimitedPolicy")).id;
            await this._Manager.DeletePolicy(id);
            Assert.Null(await Listed(id));
            // Unlocking a deleted policy fails, and the innermost exception is an HPSMException
            // that names the id; for id 7 the message would be Policy 7 not found.
            HPSMException unknown = Assert.IsType<HPSMException>(await Innermost(() => this._List.UnlockPolicyAsync(new List<string> { id })));
            Assert.Equal("Policy " + id + " not found.", unknown.Message);

            // A freshly freed port has no listener, so the connection is refused, and that failure
            // too must end as an HPSMException.
            this._Manager.ServerAddress = "http://127.0.0.1:" + FreePort() + "/";
            Assert.IsType<HPSMException>(await Innermost(() => this._List.CreatePolicy("Fourth", "LimitedPolicy")));
        }

        private async Task<Policy> Listed(string id)
        {
            // SingleOrDefault gives null for an id that is not listed, and throws if the id is
            // listed twice.
            return (await this._Manager.GetAllPoliciesAsync()).SingleOrDefault(p => p.id == id);
        }

        private static PolicyConfigItem_PolicyLabel Telnet(PolicyConfigItem settings)
        {
            // Single throws unless exactly one label is named PLTelnet.
            return settings.policy.policyLabels.labels.Single(l => l.Name == "PLTelnet");
        }

        /// <summary>
        /// The exception that the list shows for a failed job: the innermost one.
        /// </summary>
        private static async Task<Exception> Innermost(Func<Task> job)
        {
            // ThrowsAnyAsync accepts any exception type, wrappers included, and fails the test if
            // nothing is thrown.
            Exception ex = await Assert.ThrowsAnyAsync<Exception>(job);
            // Walks down to the deepest inner exception; an exception with no inner one is
            // returned as it is.
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            return ex;
        }

        private static int FreePort()
        {
            // Port 0 makes the OS pick an unused loopback port. Reading LocalEndpoint after Start
            // gives its number, and Stop frees the port for the server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
