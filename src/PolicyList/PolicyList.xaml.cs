using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Data;
using IXVEVO.SCCM.Asset.Log;
using IXVEVO.SCCM.PolicyManagement.ViewModel;
using System.Windows.Media.Effects;
using IXVEVO.SCCM.PolicyManagement.Util;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.HPSMInterface;
using IXVEVO.SCCM.HPSMInterface.Resources;

namespace IXVEVO.SCCM.PolicyManagement.PolicyList
{
    public class PolicyList : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded;
        internal System.Windows.Controls.Grid Grid_root;
        internal System.Windows.Controls.TextBlock ui_ContentTitle;
        internal System.Windows.Controls.DataGrid dataGrid_PolicyList;
        
        public PolicyList()
        {
            this.InitializeComponent();
        }
        
        private async void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            PolicyListViewModel viewModel = this.DataContext as PolicyListViewModel;
            if (viewModel == null)
            {
                return;
            }
            try
            {
                await viewModel.PolicyRefresh();
            }
            catch (Exception ex)
            {
                Logger.WriteCurrentFunctionName();
                Logger.E(ex);
                string message = ex.Message;
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                var hpsmEx = ex as HPSMException;
                if (hpsmEx != null)
                {
                    message = hpsmEx.ToString();
                }
                viewModel.IsAsyncOperationRunning = false;
                if (!viewModel.IsClosedWindow)
                {
                    var dlg = new CommonDialog(CommonDialog.CommonDialogType.Ok, "Error", message);
                    dlg.Owner = Window.GetWindow(this);
                    dlg.ShowDialog();
                }
                viewModel.IsEnable = false;
            }
        }
        
        private async void OnNewButtonClicked(object sender, RoutedEventArgs e)
        {
            PolicyListViewModel viewModel = this.DataContext as PolicyListViewModel;
            if (viewModel == null)
            {
                return;
            }
            try
            {
                var newPolicyWindow = new NewPolicyWindow();
                newPolicyWindow.Owner = Window.GetWindow(this);
                var policyNameList = viewModel.PolicyList.Select(x => x.Name);
                var newPolicyVM = new NewPolicyWindowViewModel();
                newPolicyWindow.DataContext = newPolicyVM;
                newPolicyWindow.SetPolicyName(policyNameList);
                newPolicyWindow.ShowDialog();
                if (newPolicyWindow.DialogResult == false)
                {
                    return;
                }
                string newPolicyName = newPolicyWindow.GetPolicyName();
                viewModel.IsAsyncOperationRunning = true;
                var newPolicy = await viewModel.CreatePolicy(newPolicyName, "LimitedPolicy");
                var policyDetailVm = new PolicyListViewModel.PolicyViewModel(newPolicy, true);
                if (policyDetailVm == null)
                {
                    return;
                }
                var policyWindow = new PolicyWindow();
                await policyDetailVm.Refresh();
                viewModel.IsAsyncOperationRunning = false;
                var policyWindowViewModel = new PolicyWindowViewModel(policyDetailVm);
                policyWindow.DataContext = policyWindowViewModel;
                policyWindow.Owner = Window.GetWindow(this);
                policyWindow.ShowDialog();
                if (policyWindow.DialogResult == false)
                {
                    await viewModel.DeletePolicy(policyDetailVm.ID);
                    return;
                }
                var summary = policyDetailVm.Configurations.Where(x => x.GroupName == "Summary").First();
                await viewModel.SavePolicy(policyWindowViewModel.PolicyVM.PolicyDetailModel, policyWindowViewModel.PolicyVM.PolicyConfigItemModel, policyWindowViewModel.PolicyVM.PolicyModel.id, summary.IsValid);
            }
            catch (Exception ex)
            {
                Logger.WriteCurrentFunctionName();
                Logger.E(ex);
                string message = ex.Message;
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                var hpsmEx = ex as HPSMException;
                if (hpsmEx != null)
                {
                    message = hpsmEx.ToString();
                }
                viewModel.IsAsyncOperationRunning = false;
                if (!viewModel.IsClosedWindow)
                {
                    var dlg = new CommonDialog(CommonDialog.CommonDialogType.Ok, "Error", message);
                    dlg.Owner = Window.GetWindow(this);
                    dlg.ShowDialog();
                }
            }
        }
        
        private async void OnDeleteButtonClicked(object sender, RoutedEventArgs e)
        {
            PolicyListViewModel viewModel = this.DataContext as PolicyListViewModel;
            if (viewModel == null)
            {
                return;
            }
            var dlg = new CommonDialog(CommonDialog.CommonDialogType.OkCancel, "Confirm Delete", "Are you sure you want to permanently delete all selected policies?\nYou cannot undo this action.");
            dlg.Owner = Window.GetWindow(this);
            var dlgResult = dlg.ShowDialog();
            if (dlgResult == true)
            {
                try
                {
                    await viewModel.DeletePolicy();
                }
                catch (Exception ex)
                {
                    Logger.WriteCurrentFunctionName();
                    Logger.E(ex);
                    string message = ex.Message;
                    while (ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                    }
                    var hpsmEx = ex as HPSMException;
                    if (hpsmEx != null)
                    {
                        message = hpsmEx.ToString();
                    }
                    viewModel.IsAsyncOperationRunning = false;
                    if (!viewModel.IsClosedWindow)
                    {
                        var dlgError = new CommonDialog(CommonDialog.CommonDialogType.Ok, "Error", message);
                        dlgError.Owner = Window.GetWindow(this);
                        dlgError.ShowDialog();
                    }
                }
            }
        }
        
        private bool IsAsyncOperationRunning
        {
            set
            {
                IAsyncProgressVisible window = Window.GetWindow(this) as IAsyncProgressVisible;
                if (value)
                {
                    window.OnAsyncOperationStarted(this);
                }
                else
                {
                    window.OnAsyncOperationFinished(this);
                }
            }
        }
        
        private async void OnEditButtonClicked(object sender, RoutedEventArgs e)
        {
            PolicyListViewModel viewModel = this.DataContext as PolicyListViewModel;
            if (viewModel == null)
            {
                return;
            }
            try
            {
                var selectedPolicyVM = viewModel.PolicyList.Where(x => x.IsSelected).ElementAt(0);
                var policyWindow = new PolicyWindow();
                viewModel.IsAsyncOperationRunning = true;
                await selectedPolicyVM.Refresh();
                viewModel.IsAsyncOperationRunning = false;
                var policyWindowViewModel = new PolicyWindowViewModel(selectedPolicyVM);
                policyWindow.DataContext = policyWindowViewModel;
                policyWindow.Owner = Window.GetWindow(this);
                policyWindow.ShowDialog();
                if (policyWindow.DialogResult == true)
                {
                    var summary = selectedPolicyVM.Configurations.Where(x => x.GroupName == "Summary").First();
                    await viewModel.SavePolicy(selectedPolicyVM.PolicyDetailModel, selectedPolicyVM.PolicyConfigItemModel, selectedPolicyVM.PolicyModel.id, summary.IsValid);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteCurrentFunctionName();
                Logger.E(ex);
                string message = ex.Message;
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                var hpsmEx = ex as HPSMException;
                if (hpsmEx != null)
                {
                    message = hpsmEx.ToString();
                }
                viewModel.IsAsyncOperationRunning = false;
                if (!viewModel.IsClosedWindow)
                {
                    var dlg = new CommonDialog(CommonDialog.CommonDialogType.Ok, "Error", message);
                    dlg.Owner = Window.GetWindow(this);
                    dlg.ShowDialog();
                }
            }
        }
        
        private async void OnUnlockButtonClicked(object sender, RoutedEventArgs e)
        {
            PolicyListViewModel viewModel = this.DataContext as PolicyListViewModel;
            if (viewModel == null)
            {
                return;
            }
            try
            {
                List<string> selectedPolicyIds = viewModel.PolicyList.Where(x => x.IsSelected).Select(y => y.ID).ToList();
                await viewModel.UnlockPolicy(selectedPolicyIds);
            }
            catch (Exception ex)
            {
                Logger.WriteCurrentFunctionName();
                Logger.E(ex);
                string message = ex.Message;
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                var hpsmEx = ex as HPSMException;
                if (hpsmEx != null)
                {
                    message = hpsmEx.ToString();
                }
                viewModel.IsAsyncOperationRunning = false;
                if (!viewModel.IsClosedWindow)
                {
                    var dlg = new CommonDialog(CommonDialog.CommonDialogType.Ok, "Error", message);
                    dlg.Owner = Window.GetWindow(this);
                    dlg.ShowDialog();
                }
            }
        }
        
        private void dataGrid_PolicyList_Sorting(object sender, DataGridSortingEventArgs e)
        {
            var collectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(dataGrid_PolicyList.ItemsSource);
            if (collectionView == null)
            {
                return;
            }
            if (e.Column != null && e.Column.CanUserSort && e.Column.SortMemberPath == "LastUpdated")
            {
                if (e.Column.SortDirection == ListSortDirection.Ascending)
                {
                    collectionView.CustomSort = new SortPolicyUpdatedDate(false);
                    e.Column.SortDirection = ListSortDirection.Descending;
                }
                else
                {
                    collectionView.CustomSort = new SortPolicyUpdatedDate(true);
                    e.Column.SortDirection = ListSortDirection.Ascending;
                }
                e.Handled = true;
                return;
            }
            if (e.Column != null && e.Column.CanUserSort)
            {
                try
                {
                    if (e.Column.SortDirection == ListSortDirection.Ascending)
                    {
                        collectionView.CustomSort = new SortOtherPolicyItem((SortOtherPolicyItem.PolicyItemColumn)Enum.Parse(typeof(SortOtherPolicyItem.PolicyItemColumn), e.Column.SortMemberPath), false);
                        e.Column.SortDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        collectionView.CustomSort = new SortOtherPolicyItem((SortOtherPolicyItem.PolicyItemColumn)Enum.Parse(typeof(SortOtherPolicyItem.PolicyItemColumn), e.Column.SortMemberPath), true);
                        e.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/IXVEVO.SCCM.PolicyManagement;component/policylist/policylist.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.Grid_root = ((System.Windows.Controls.Grid)(target));
                    return;
                case 2:
                    this.ui_ContentTitle = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 3:
                    ((IXVEVO.SCCM.Asset.Control.ImageTextButton)(target)).Click += new System.Windows.RoutedEventHandler(this.RefreshButton_Click);
                    return;
                case 4:
                    ((IXVEVO.SCCM.Asset.Control.ImageTextButton)(target)).Click += new System.Windows.RoutedEventHandler(this.OnNewButtonClicked);
                    return;
                case 5:
                    ((IXVEVO.SCCM.Asset.Control.ImageTextButton)(target)).Click += new System.Windows.RoutedEventHandler(this.OnDeleteButtonClicked);
                    return;
                case 6:
                    ((IXVEVO.SCCM.Asset.Control.ImageTextButton)(target)).Click += new System.Windows.RoutedEventHandler(this.OnEditButtonClicked);
                    return;
                case 7:
                    ((IXVEVO.SCCM.Asset.Control.ImageTextButton)(target)).Click += new System.Windows.RoutedEventHandler(this.OnUnlockButtonClicked);
                    return;
                case 8:
                    this.dataGrid_PolicyList = ((System.Windows.Controls.DataGrid)(target));

                    this.dataGrid_PolicyList.Sorting += new System.Windows.Controls.DataGridSortingEventHandler(this.dataGrid_PolicyList_Sorting);

                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }
    }

    public class SortPolicyUpdatedDate : System.Collections.IComparer
    {
        private bool _direction;
        public SortPolicyUpdatedDate(bool direction)
        {
            _direction = direction;
        }
        public int Compare(object x, object y)
        {
            //false is DESC, true in ASC
            if (!(x is PolicyListViewModel.PolicyViewModel)) return 0;
            if (!(y is PolicyListViewModel.PolicyViewModel)) return 0;
            var itemx = x as PolicyListViewModel.PolicyViewModel;
            var itemy = y as PolicyListViewModel.PolicyViewModel;
            if (string.IsNullOrEmpty(itemx.LastUpdated) && string.IsNullOrEmpty(itemy.LastUpdated)) // Both lhs and rhs are NULL means EQUAL
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(itemx.LastUpdated) && string.IsNullOrEmpty(itemy.LastUpdated)) // lhs NOT NULL, rhs is NULL
            {
                if (!_direction)
                {
                    return -1; //lhs < rhs
                }
                else
                {
                    return 1; // lhs > rhs
                }
            }
            if (string.IsNullOrEmpty(itemx.LastUpdated) && !string.IsNullOrEmpty(itemy.LastUpdated)) // lhs is NULL
            {
                // lhs is NULL always means lhs < rhs
                if (!_direction)
                {
                    return 1; // lhs > rhs for DESC
                }
                else
                {
                    return -1; // lhs < rhs for ASC
                }
            }
            var dateX = Convert.ToDateTime(itemx.LastUpdated);
            var dateY = Convert.ToDateTime(itemy.LastUpdated);
            if (!_direction)
            {
                return (-1) * dateX.CompareTo(dateY);
            }
            return dateX.CompareTo(dateY);
        }
    }

    public class SortOtherPolicyItem : System.Collections.IComparer
    {
        public enum PolicyItemColumn
        {
            PolicyState,
            Name,
            LastUpdated,
            LockedBy,
        }
        private bool _direction;
        private PolicyItemColumn _itemColumn;
        public SortOtherPolicyItem(PolicyItemColumn col, bool direction)
        {
            _itemColumn = col;
            _direction = direction;
        }
        public int Compare(object x, object y)
        {
            //false is DESC, true in ASC
            if (!(x is PolicyListViewModel.PolicyViewModel)) return 0;
            if (!(y is PolicyListViewModel.PolicyViewModel)) return 0;
            var itemx = x as PolicyListViewModel.PolicyViewModel;
            var itemy = y as PolicyListViewModel.PolicyViewModel;
            string itemValx = string.Empty;
            string itemValy = string.Empty;
            if (_itemColumn == PolicyItemColumn.PolicyState)
            {
                itemValx = MUIManager.Instance.GetString(itemx.PolicyState);
                itemValy = MUIManager.Instance.GetString(itemy.PolicyState);
            }
            else if (_itemColumn == PolicyItemColumn.Name)
            {
                itemValx = itemx.Name;
                itemValy = itemy.Name;
            }
            else if (_itemColumn == PolicyItemColumn.LockedBy)
            {
                itemValx = itemx.LockedBy;
                itemValy = itemy.LockedBy;
            }
            else
            {
                return 0;
            }

            if (string.IsNullOrEmpty(itemValx) && string.IsNullOrEmpty(itemValy)) // Both lhs and rhs are NULL means EQUAL
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(itemValx) && string.IsNullOrEmpty(itemValy)) // lhs NOT NULL, rhs is NULL
            {
                if (!_direction)
                {
                    return -1; //lhs < rhs
                }
                else
                {
                    return 1; // lhs > rhs
                }
            }
            if (string.IsNullOrEmpty(itemValx) && !string.IsNullOrEmpty(itemValy)) // lhs is NULL
            {
                // lhs is NULL always means lhs < rhs
                if (!_direction)
                {
                    return 1; // lhs > rhs for DESC
                }
                else
                {
                    return -1; // lhs < rhs for ASC
                }
            }
            if (!_direction)
            {
                return (-1) * itemValx.CompareTo(itemValy);
            }
            return itemValx.CompareTo(itemValy);
        }
    }
}
