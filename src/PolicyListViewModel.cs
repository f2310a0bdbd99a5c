/*
 * Backs a policy management screen. It keeps a list of policy view models loaded from
 * HPSMManager.Instance, works out button states from the current selection, and runs load, delete,
 * save, unlock and create calls on worker tasks that block on each service call in turn. Worker
 * code sends every change to the bound collections back through the Dispatcher captured in the
 * constructor, so the view model must be created on the UI thread. Each PolicyViewModel wraps one
 * Policy; its Refresh fetches the details and config item, indexes the labels by name, and builds
 * the configuration page view models that share that index. A property change on any item makes
 * the list re-raise its selection and button properties, and PolicyRefresh, DeletePolicy,
 * SavePolicy and UnlockPolicy hold IsAsyncOperationRunning true while they run, resetting it even
 * on failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using IXVEVO.SCCM.HPSMInterface;
using IXVEVO.Hpsm.Web.PolicyMgmt;

namespace IXVEVO.SCCM.PolicyManagement
{
    /// <summary>
    /// Policy List View Model class.
    /// </summary>
    public class PolicyListViewModel : ViewModelBase
    {
        /// <summary>
        /// PolicyViewModel class.
        /// </summary>
        public class PolicyViewModel : ViewModelBase
        {
            /// <summary>
            /// Dispatcher of the thread that built this item; Refresh rebuilds Configurations
            /// through it. GetPolicyListAsync creates items inside a UI-thread Invoke, so for those
            /// items this is the UI dispatcher.
            /// </summary>
            readonly Dispatcher _Dispatcher;

            /// <summary>
            /// Set only by the constructor; when true, Refresh marks the PL9100 label as included
            /// before the pages are built.
            /// </summary>
            private bool _IsNew;

            private Policy _PolicyModel;
            private PolicyDetails _PolicyDetailModel;
            private PolicyConfigItem _PolicyConfigItemModel;
            private bool isSelected;
            /// <summary>
            /// The page shown first; each Refresh points it at the admin password page after
            /// refilling Configurations.
            /// </summary>
            private PolicyConfigurationGroupViewModel _CurrentConfigurationContentViewModel;

            public Policy PolicyModel
            {
                get
                {
                    return _PolicyModel;
                }
            }

            /// <summary>
            /// Null until Refresh has fetched the details for this policy's id.
            /// </summary>
            public PolicyDetails PolicyDetailModel
            {
                get 
                {
                    return _PolicyDetailModel;
                }
            }

            /// <summary>
            /// Derived from PolicyDetailModel during Refresh and null before that; its label
            /// objects are the ones the configuration pages read.
            /// </summary>
            public PolicyConfigItem PolicyConfigItemModel
            {
                get 
                {
                    return _PolicyConfigItemModel;
                }
            }

            public bool IsSelected
            {
                get { return isSelected; }
                // The setter raises the notification even when the value is unchanged; the owning
                // list listens to it to recompute its selection and button properties.
                set
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }

            public string ID { get { return _PolicyModel.id; } }
            public string PolicyState { get { return _PolicyModel.policyState; } }
            public string Name { get { return _PolicyModel.name; } }
            public string PolicyType { get { return _PolicyModel.policyType; } }
            public string Version { get { return _PolicyModel.version; } }
            public string LastUpdated
            {
                get
                {
                    // Returns "" when the stored value cannot be converted or when it falls in
                    // year 9999; otherwise it returns the date formatted with the current
                    // culture's default format.
                    DateTime dateTime;
                    try
                    {
                        dateTime = Convert.ToDateTime(_PolicyModel.lastUpdated);
                    }
                    catch
                    {
                        return "";
                    }
                    // A parsed date in year 9999 is shown as empty, the same as a failed
                    // conversion.
                    if (dateTime.Year == 9999)
                        return "";
                    return dateTime.ToString();
                }
            }
            public string LockedBy { get { return _PolicyModel.lockedBy; } }
            public string LockedDateTime { get { return _PolicyModel.lockedDateTime; } }
            public string LastUsed { get { return _PolicyModel.lastUsed; } }

            /// <summary>
            /// The private setter keeps this the one instance the view bound to; Refresh clears and
            /// refills it rather than replacing it.
            /// </summary>
            public ObservableCollection<PolicyConfigurationGroupViewModel> Configurations { get; private set; }
            public PolicyConfigurationGroupViewModel CurrentConfigurationContentViewModel
            {
                get { return _CurrentConfigurationContentViewModel; }
                private set
                {
                    _CurrentConfigurationContentViewModel = value;
                    OnPropertyChanged("CurrentConfigurationContentViewModel");
                }
            }
            public bool IsLocked
            {
                get
                {
                    // Locked when either LockedBy or LockedDateTime has non-blank text; only when
                    // both are null, empty or whitespace is the policy unlocked. Example: LockedBy
                    // "" with LockedDateTime set gives true.
                    return !(string.IsNullOrWhiteSpace(LockedBy) && string.IsNullOrWhiteSpace(LockedDateTime));
                }
            }

            public PolicyViewModel(Policy policy, bool isNew = false)
            {
                // Dispatcher.CurrentDispatcher returns the dispatcher of the constructing thread,
                // so the thread that creates the item decides where Configurations is rebuilt.
                _Dispatcher = Dispatcher.CurrentDispatcher;

                Configurations = new ObservableCollection<PolicyConfigurationGroupViewModel>();
                _PolicyModel = policy;
                _IsNew = isNew;
            }

            public Task Refresh()
            {
                // Runs on a worker task and waits on each service call in order, because each step
                // needs the result of the one before. Only the page building is sent to the
                // dispatcher. PolicyDetailModel, PolicyConfigItemModel and IsDataChanged are
                // meaningful only after this task completes.
                return Task.Factory.StartNew(() =>
                {
                    Task<PolicyDetails> policyDetailsTask = HPSMManager.Instance.GetPolicyAsync(_PolicyModel.id);
                    policyDetailsTask.Wait();
                    _PolicyDetailModel = policyDetailsTask.Result;
                    HPSMManager.Instance.GetPolicyLockStatus(_PolicyModel.id).Wait();
                    _PolicyConfigItemModel = HPSMManager.Instance.GetPolicyConfigItem(_PolicyDetailModel);
                    // Serialized snapshot taken before any page exists to edit labels;
                    // IsDataChanged compares against it.
                    _OldConfigItemString = HPSMManager.Instance.GetPolicyJsonBeforeSave(_PolicyConfigItemModel);
                    // Cleared so a second Refresh does not keep old labels. Add throws if two
                    // labels share a Name.
                    _PolicyConfigItem_PolicyLabels_Dictionary.Clear();
                    foreach (PolicyConfigItem_PolicyLabel policyLabel in _PolicyConfigItemModel.policy.policyLabels.labels)
                    {
                        _PolicyConfigItem_PolicyLabels_Dictionary.Add(policyLabel.Name, policyLabel);
                    }
                    if (_IsNew)
                    {
                        // The indexer throws KeyNotFoundException if the config item has no PL9100
                        // label.
                        _PolicyConfigItem_PolicyLabels_Dictionary[PolicyConfigurationKeys.PL9100].Include = "true";
                    }
                    // Configurations is bound, so it is changed on the dispatcher thread. Invoke
                    // blocks the worker until this finishes, so the returned task completes only
                    // after the pages exist.
                    _Dispatcher.Invoke(() =>
                    {
                        Configurations.Clear();
                        // Every page gets the same dictionary, whose values are the label objects
                        // inside the config item itself, so edits made through them show up when
                        // IsDataChanged serializes the item again.
                        var adminPasswordViewModel = new AdminPasswordViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        Configurations.Add(adminPasswordViewModel);
                        var snmpv1v2ViewModel = new SNMPv1v2ViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        var snmpv3ViewModel = new SNMPv3ViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        // Paired pages are linked both ways before any is added, so each can reach
                        // its partner as soon as it is shown.
                        snmpv1v2ViewModel.SNMPv3VM = snmpv3ViewModel;
                        snmpv3ViewModel.SNMPv1VM = snmpv1v2ViewModel;
                        var pjlpasswordViewModel = new PJLPasswordViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        var standardTCPIPPrintingViewModel = new StandardTCPIPPrintingViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        pjlpasswordViewModel.TCPIPVM = standardTCPIPPrintingViewModel;
                        standardTCPIPPrintingViewModel.PJLPWVM = pjlpasswordViewModel;
                        var fileTransferProtocolViewModel = new FileTransferProtocolViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        var fTPFirmwareUpdateViewModel = new FTPFirmwareUpdateViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        fileTransferProtocolViewModel.FTPFWUpgradeVM = fTPFirmwareUpdateViewModel;
                        fTPFirmwareUpdateViewModel.FTPVM = fileTransferProtocolViewModel;
                        var fileSystemPasswordViewModel = new FileSystemPasswordViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        var fileSystemAccessProtocolsViewModel = new FileSystemAccessProtocolsViewModel(_PolicyConfigItem_PolicyLabels_Dictionary);
                        fileSystemPasswordViewModel.FileSystemAccessProtocolsVM = fileSystemAccessProtocolsViewModel;
                        fileSystemAccessProtocolsViewModel.FileSystemPasswordVM = fileSystemPasswordViewModel;
                        // The order of these Add calls is the order of Configurations.
                        Configurations.Add(snmpv1v2ViewModel);
                        Configurations.Add(snmpv3ViewModel);
                        Configurations.Add(fileSystemPasswordViewModel);
                        Configurations.Add(pjlpasswordViewModel);
                        Configurations.Add(new PJLAccessCommandsViewModel(_PolicyConfigItem_PolicyLabels_Dictionary));
                        Configurations.Add(fileSystemAccessProtocolsViewModel);
                        Configurations.Add(standardTCPIPPrintingViewModel);
                        Configurations.Add(fileTransferProtocolViewModel);
                        Configurations.Add(new AppleTalkViewModel(_PolicyConfigItem_PolicyLabels_Dictionary));
                        Configurations.Add(new NovellViewModel(_PolicyConfigItem_PolicyLabels_Dictionary));
                        Configurations.Add(new RequireHTTPSRedirectViewModel(_PolicyConfigItem_PolicyLabels_Dictionary));
                        Configurations.Add(new TelnetViewModel(_PolicyConfigItem_PolicyLabels_Dictionary));
                        Configurations.Add(new RemoteFirmwareUpgradeViewModel(_PolicyConfigItem_PolicyLabels_Dictionary));
                        Configurations.Add(fTPFirmwareUpdateViewModel);
                        // Summary receives a copy of the fifteen pages added above, made at this
                        // point, so it does not contain itself and later changes to Configurations
                        // do not reach it.
                        Configurations.Add(new SummaryViewModel(Configurations.ToList()));
                        // Set last so the selected page is already in the refilled list.
                        CurrentConfigurationContentViewModel = adminPasswordViewModel;
                    });
                }
                );
            }

            /// <summary>
            /// Label index keyed by label Name, rebuilt by each Refresh and shared by all
            /// configuration pages.
            /// </summary>
            private Dictionary<string, PolicyConfigItem_PolicyLabel> _PolicyConfigItem_PolicyLabels_Dictionary = new Dictionary<string, PolicyConfigItem_PolicyLabel>();
            private string _OldConfigItemString;
            /// <summary>
            /// Serializes the current config item again and compares the text with the snapshot
            /// taken in Refresh; any difference in text counts as a change.
            /// </summary>
            public bool IsDataChanged()
            {
                string newConfigItemString = HPSMManager.Instance.GetPolicyJsonBeforeSave(_PolicyConfigItemModel);
                return _OldConfigItemString != newConfigItemString;
            }

        }

        /// <summary>
        /// Written only on the dispatcher thread through IsAsyncOperationRunning's setter.
        /// </summary>
        private bool _IsAsyncOperationRunning;
        private readonly Dispatcher _Dispatcher;
        /// <summary>
        /// Plain flag without change notification.
        /// </summary>
        private bool isClosedWindow = false;
        private bool isEnable = true;
        /// <summary>
        /// Last error text; GetLastError returns it once and then resets it.
        /// </summary>
        protected string errorMsg = "";

        /// <summary>
        /// Policy list.
        /// </summary>
        private ObservableCollection<PolicyViewModel> _PolicyList = new ObservableCollection<PolicyViewModel>();
        /// <summary>
        /// Subset of _PolicyList holding the same instances whose state is valid; filled together
        /// with it by GetPolicyListAsync.
        /// </summary>
        private ObservableCollection<PolicyViewModel> _ValidPolicyList = new ObservableCollection<PolicyViewModel>();
        /// <summary>
        /// Constructor for PolicyListViewModel.
        /// </summary>
        public PolicyListViewModel()
        {
            // The view model must be constructed on the UI thread, since worker tasks send all
            // collection changes through this dispatcher.
            _Dispatcher = Dispatcher.CurrentDispatcher;
            // Lets the handler attach to each item as it is added, so item property changes reach
            // the list-level properties.
            _PolicyList.CollectionChanged += On_PolicyList_CollectionChanged;
        }

        /// <summary>
        /// Is an async operation running.
        /// </summary>
        public bool IsAsyncOperationRunning
        {
            get { return _IsAsyncOperationRunning; }
            set
            {
                // The field is written synchronously on the dispatcher thread; the notification is
                // then raised on the calling thread.
                _Dispatcher.Invoke(() =>
                {
                    _IsAsyncOperationRunning = value;
                });
                OnPropertyChanged("IsAsyncOperationRunning");
            }
        }

        /// <summary>
        /// Is all Selected.
        /// </summary>
        public bool IsAllSelected
        {
            get
            {
                // An empty list counts as not all selected.
                if (_PolicyList.Count == 0)
                {
                    return false;
                }
                foreach (var policy in _PolicyList)
                {
                    if (policy.IsSelected == false)
                    {
                        // Stops at the first unselected item; example: 3 policies with 2 selected
                        // gives false.
                        return false;
                    }
                }
                return true;
            }
            set
            {
                // Each assignment raises the item's IsSelected notification, which re-raises the
                // five list properties, so 10 items cause 50 notifications.
                foreach (var policy in _PolicyList)
                {
                    policy.IsSelected = value;
                }
            }
        }

        /// <summary>
        /// Is Remove button enabled.
        /// </summary>
        public bool IsRemoveButtonEnabled
        {
            get
            {
                if (_PolicyList.Count == 0)
                {
                    return false;
                }
                // Enabled when at least one policy is selected.
                if (_PolicyList.Where(x => x.IsSelected).Count() <= 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Is Edit button enabled.
        /// </summary>
        public bool IsEditButtonEnabled
        {
            get
            {
                // True only for exactly one selected policy that is not locked. Examples: one
                // unlocked selected gives true; one locked selected gives false; two selected
                // gives false.
                if (_PolicyList.Where(policyvm => policyvm.IsSelected).Count() == 1)
                {
                    if (_PolicyList.Where(x => x.IsSelected && x.IsLocked).Count() == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Is Unlock button enabled.
        /// </summary>
        public bool IsUnlockButtonEnabled
        {
            get
            {
                if (_PolicyList.Count == 0)
                {
                    return false;
                }
                // More than one selection disables it. With none selected the next check also
                // gives false, so only a single selected locked policy enables unlock.
                if (_PolicyList.Where(x => x.IsSelected).Count() > 1)
                {
                    return false;
                }
                if (_PolicyList.Where(x => x.IsSelected && x.IsLocked).Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Get Selected Count.
        /// </summary>
        public int SelectedItemsCount
        {
            get
            {
                // Counted again on every read; nothing is cached.
                return _PolicyList.Where(x => x.IsSelected).Count();
            }
        }

        #region RefreshCommand
        /// <summary>
        /// Refresh command.
        /// </summary>
        public ICommand RefreshCommand { get; private set; }
        #endregion

        public bool IsClosedWindow
        {
            get { return isClosedWindow; }
            set { isClosedWindow = value; }
        }

        /// <summary>
        /// EnableForm.
        /// </summary>
        public bool IsEnable
        {
            get
            {
                return isEnable;
            }
            set
            {
                isEnable = value;
                OnPropertyChanged("IsEnable");
            }
        }


        /// <summary>
        /// Read-and-clear: a second call returns "" until errorMsg is set again.
        /// </summary>
        public string GetLastError()
        {
            string s = errorMsg;
            errorMsg = "";
            return s;
        }

        public ObservableCollection<PolicyViewModel> PolicyList
        {
            get
            {
                return _PolicyList;
            }
        }
        public ObservableCollection<PolicyViewModel> ValidPolicyList
        {
            get
            {
                return _ValidPolicyList;
            }
        }

        /// <summary>
        /// Handler for PolicyList changed.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">event args.</param>
        private void On_PolicyList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added items get the handler attached; removed items have it detached.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    ((PolicyViewModel)item).PropertyChanged += OnPolicyVMitem_PropertyChanged;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object item in e.OldItems)
                {
                    ((PolicyViewModel)item).PropertyChanged -= OnPolicyVMitem_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Handler for PolicyList's PolicyVM Item property changed.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">event args.</param>
        private void OnPolicyVMitem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on any item, not only IsSelected, re-raises these five
            // properties.
            OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsAllSelected));
            OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsRemoveButtonEnabled));
            OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsEditButtonEnabled));
            OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsUnlockButtonEnabled));
            OnPropertyChanged(MemberInfoGetting.GetMemberName(() => SelectedItemsCount));
        }


        /// <summary>
        /// Refresh policy list.
        /// </summary>
        public async Task PolicyRefresh()
        {

            // Set before awaiting so the busy state covers the whole load; the finally block
            // resets it even if loading throws.
            IsAsyncOperationRunning = true;
            try
            {
                await GetPolicyListAsync();
                // Raised again after loading because adding items raises no item PropertyChanged,
                // so the item handler would not refresh the button states.
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsEditButtonEnabled));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsRemoveButtonEnabled));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsUnlockButtonEnabled));
            }
            finally
            {
                IsAsyncOperationRunning = false;
            }
        }

        private Task GetPolicyListAsync()
        {
            return Task.Factory.StartNew(() =>
            {

                // Both bound lists are cleared on the dispatcher thread before the fetch, so the
                // view shows an empty list while waiting.
                _Dispatcher.Invoke(() =>
                {
                    PolicyList.Clear();
                    ValidPolicyList.Clear();
                    OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsAllSelected));
                    OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsRemoveButtonEnabled));
                    OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsEditButtonEnabled));
                    OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsUnlockButtonEnabled));
                    OnPropertyChanged(MemberInfoGetting.GetMemberName(() => SelectedItemsCount));
                });

                // Blocks the worker thread, not the UI, until all policies are returned.
                var policiesTask = HPSMManager.Instance.GetAllPoliciesAsync();
                policiesTask.Wait();
                foreach (var policy in policiesTask.Result)
                {
                    // One Invoke per policy, so items appear one at a time. Each PolicyViewModel
                    // is created here on the UI thread, which fixes its captured Dispatcher.
                    _Dispatcher.Invoke(() =>
                    {
                        PolicyViewModel vm = new PolicyViewModel(policy);
                        PolicyList.Add(vm);
                        // Case-insensitive compare of the state text with the name of
                        // PolicyState.Valid; "VALID" and "valid" both match.
                        if (vm.PolicyState.ToLower() == HPSMInterface.ENUM.PolicyState.Valid.ToString().ToLower())
                        {
                            ValidPolicyList.Add(vm);
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Delete Selected Policy.
        /// </summary>
        public async Task DeletePolicy()
        {
            IsAsyncOperationRunning = true;
            // IDs are captured before the worker starts, so selection changes during the delete do
            // not alter which policies are removed.
            var policyIds = PolicyList.Where(x => x.IsSelected).Select(y => y.ID).ToList();
            try
            {
                await DeletePolicyAsync(policyIds);
            }
            finally
            {
                IsAsyncOperationRunning = false;
            }
        }

        /// <summary>
        /// Delete the given Policy.
        /// </summary>
        public async Task DeletePolicy(string policyId)
        {
            IsAsyncOperationRunning = true;
            var policyIds = new List<string>();
            policyIds.Add(policyId);
            try
            {
                await DeletePolicyAsync(policyIds);
            }
            finally
            {
                IsAsyncOperationRunning = false;
            }
        }

        private Task DeletePolicyAsync(List<string> policyIds)
        {
            return Task.Factory.StartNew(() =>
            {
                // Deletes one at a time, waiting for each. A failed call throws out of Wait, stops
                // the loop, leaves later IDs undeleted, skips the reload and faults the returned
                // task.
                foreach (var policyId in policyIds)
                {
                    HPSMManager.Instance.DeletePolicy(policyId).Wait();
                }
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsAllSelected));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsRemoveButtonEnabled));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsEditButtonEnabled));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsUnlockButtonEnabled));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => SelectedItemsCount));
                // Reloads both lists after all deletes so they match the service.
                GetPolicyListAsync().Wait();
            });
        }


        public async Task SavePolicy(PolicyDetails policy, PolicyConfigItem policyConfig, string policyID, bool isValid)
        {
            IsAsyncOperationRunning = true;
            try
            {
                // The busy flag covers save, lock change and reload, because SavePolicyAsync waits
                // on all three.
                await SavePolicyAsync(policy, policyConfig, policyID, isValid);
            }
            finally
            {
                IsAsyncOperationRunning = false;
            }
        }

        public Task SavePolicyAsync(PolicyDetails policy, PolicyConfigItem policyConfig, string policyID, bool isValid)
        {
            return Task.Factory.StartNew(() =>
            {
                // Order matters: save first, then change the lock state, then reload so the list
                // shows the saved values and new lock state.
                HPSMManager.Instance.SavePolicy(policy, policyConfig, policyID, isValid).Wait();
                var policyIds = new List<string>();
                policyIds.Add(policyID);
                // UnlockPolicyAsync inverts whatever lock state the policy has at that moment, so
                // a policy locked for editing becomes unlocked here.
                UnlockPolicyAsync(policyIds).Wait();
                GetPolicyListAsync().Wait();
            });
        }

        public async Task UnlockPolicy(List<string> policyIds)
        {
            IsAsyncOperationRunning = true;
            try
            {
                await UnlockPolicyAsync(policyIds);
                // The reload comes after the lock change so IsLocked and the button states reflect
                // the new state.
                await GetPolicyListAsync();
            }
            finally
            {
                IsAsyncOperationRunning = false;
            }
        }

        /// <summary>
        /// Public and does not set IsAsyncOperationRunning or reload the list; UnlockPolicy and
        /// SavePolicyAsync do the reload themselves.
        /// </summary>
        public Task UnlockPolicyAsync(List<string> policyIds)
        {
            return Task.Factory.StartNew(() =>
            {
                foreach (var policyId in policyIds)
                {
                    var policyLockStatusTask = HPSMManager.Instance.GetPolicyLockStatus(policyId);
                    policyLockStatusTask.Wait();
                    PolicyLockStatus policyLockStatus = policyLockStatusTask.Result;
                    // Inverts the state read just before: locked becomes unlocked and unlocked
                    // becomes locked, as a separate read and write per ID.
                    if (policyLockStatus.locked)
                    {
                        policyLockStatus.locked = false;
                    }
                    else
                    {
                        policyLockStatus.locked = true;
                    }
                    HPSMManager.Instance.ChangePolicyLockStatus(policyId, policyLockStatus).Wait();
                }

            });
        }


        public Task<Policy> CreatePolicy(string name, string type)
        {
            // Only name and policyType are set before sending. The returned task yields the Policy
            // the service returns. It does not set the busy flag or reload the list, so callers
            // refresh if they need the new entry shown.
            return Task<Policy>.Factory.StartNew(() =>
            {
                Policy policy = new Policy();
                policy.name = name;
                policy.policyType = type;

                var responseTask = HPSMManager.Instance.CreatePolicy(policy);
                responseTask.Wait();
                return responseTask.Result;
            });
        }

    }
}
