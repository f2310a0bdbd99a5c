/*
 * Loads the policy list asynchronously when the window is shown. Closing the window sets
 * IsClosedWindow on the view model, so a load that fails after the window has closed shows no
 * error dialog. On failure, the exception is logged, a message is chosen, the busy flag is cleared
 * and the view model is disabled.
 */
using System;
using System.Windows;
using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.Asset.Log;
using IXVEVO.SCCM.HPSMInterface;

namespace IXVEVO.SCCM.PolicyManagement
{
    /// <summary>
    /// PolicyListWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class PolicyListWindow : Window
    {
        public PolicyListWindow()
        {
            InitializeComponent();

            this.Loaded += PolicyListWindow_Loaded;

            // Window が閉じた場合の処理
            this.Closed += this.PolicyListWindow_Closed;
        }

        //親ウィンドウを閉じたとき
        private void PolicyListWindow_Closed(object sender, EventArgs e)
        {
            //VMを取得
            PolicyListViewModel viewModel = this.DataContext as PolicyListViewModel;
            if (null == viewModel)
            {
                return;
            }

            //終了フラグをオンに設定
            viewModel.IsClosedWindow = true;
        }

        //ウィンドウ表示時
        async void PolicyListWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //VMを取得
            PolicyListViewModel viewModel = this.DataContext as PolicyListViewModel;
            if (null == viewModel)
            {
                return;
            }

            try
            {
                //Policyリストを更新する
                await viewModel.PolicyRefresh();
            }
            catch (Exception ex)
            {
                Logger.WriteCurrentFunctionName();
                Logger.E(ex);

                // The outermost message is the default. The loop walks to the innermost exception,
                // and only an HPSMException there replaces the message with its ToString text. For
                // example, an exception wrapping an HPSMException shows the HPSMException text.
                string msg = ex.Message;
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                var hpsmx = ex as HPSMException;
                if (null != hpsmx)
                {
                    msg = hpsmx.ToString();
                }

                // The busy flag is reset and IsEnable is cleared whether or not the dialog is
                // shown.
                viewModel.IsAsyncOperationRunning = false;
                // The window may have closed while the refresh was being awaited.
                if (false == viewModel.IsClosedWindow)
                {
                    //エラーメッセージを表示
                    Window dialog = new CommonDialog(CommonDialog.CommonDialogType.Error, "Error", msg);
                    // The dialog is owned by the window that contains this one, so it stays in
                    // front of it.
                    dialog.Owner = Window.GetWindow(this);
                    dialog.ShowDialog();
                }

                //一覧画面でエラーが発生したら、画面無効とする。
                viewModel.IsEnable = false;
            }
        }
    }
}
