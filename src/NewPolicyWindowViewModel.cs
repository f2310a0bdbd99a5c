/*
 * Holds the policy name with change notification and a live list of the validation errors that the
 * window reports from WPF validation events.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using IXVEVO.SCCM.Asset.ViewModel;

namespace IXVEVO.SCCM.PolicyManagement
{
    
    /// <summary>
    /// ウィンドウ用VMクラス
    /// </summary>
    public class NewPolicyWindowViewModel : ViewModelBase
    {
        private string _PolicyName;
        public string PolicyName { 
            get{ return _PolicyName; }
            set{ _PolicyName = value; OnPropertyChanged("PolicyName"); }
        }
        #region バリデーション
        private ObservableCollection<ValidationError> _ValidationErrors = new ObservableCollection<ValidationError>();
        public ObservableCollection<ValidationError> ValidationErrors { get { return _ValidationErrors; } }
        /// <summary>
        /// An Added action stores the error, and any other action removes that same error instance.
        /// Removing an error that is not in the list changes nothing. The window reads Count to
        /// decide whether Save is enabled.
        /// </summary>
        public void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _ValidationErrors.Add(e.Error);
            }
            else
            {
                _ValidationErrors.Remove(e.Error);
            }
        }
        #endregion バリデーション
    }
}
