using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace IXVEVO.SCCM.Asset.ViewModel
{
    /// <summary>
    /// Base of every view model: raises PropertyChanged for the bound views.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected ViewModelBase()
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gives the name of the member that a lambda such as () => IsChecked reads.
        /// </summary>
        public static class MemberInfoGetting
        {
            public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
            {
                Expression body = memberExpression.Body;
                UnaryExpression unary = body as UnaryExpression;
                if (unary != null)
                {
                    body = unary.Operand;
                }
                return ((MemberExpression)body).Member.Name;
            }
        }
    }
}
