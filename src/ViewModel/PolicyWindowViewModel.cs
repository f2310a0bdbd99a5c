/*
 * Holds the policy item that the policy editing window works on and exposes two commands. Each
 * command passes its parameter to a private handler whose body is empty, so running either command
 * changes nothing.
 */
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.Asset.Log;
using System.Windows.Input;


namespace IXVEVO.SCCM.PolicyManagement.ViewModel
{
    public class PolicyWindowViewModel : ViewModelBase
    {
        private PolicyListViewModel.PolicyViewModel _PolicyVM;

        public PolicyListViewModel.PolicyViewModel PolicyVM 
        {
            get { return _PolicyVM; }
            set 
            { 
                // Assigning here raises no property-change notification.
                _PolicyVM = value;
            }
        }

        public ICommand LoadConfigurationContentCommand { get; private set; }
        public ICommand MoveNextConfigurationContentCommand { get; private set; }

        public PolicyWindowViewModel(PolicyListViewModel.PolicyViewModel policyVM)
        {
            this._PolicyVM = policyVM;

            // Each lambda forwards the command parameter unchanged to its handler.
            this.LoadConfigurationContentCommand = new DelegateCommand((o) => LoadConfigurationContent(o));
            this.MoveNextConfigurationContentCommand = new DelegateCommand((o) => MoveNextConfigurationContent(o));
        }

        private void LoadConfigurationContent(object parameter)
        {
            
        }

        private void MoveNextConfigurationContent(object parameter)
        {

        }
    }
}
