/*
 * Sets up the application. The constructor wires the startup, exit and unhandled-exception
 * handlers, loads the high score and caps the frame rate at 60 before loading its XAML. Startup
 * then makes a PageSwitcher the root visual. Outside a debugger, unhandled exceptions are marked
 * handled and then rethrown into the hosting page as a JavaScript Error that carries the message
 * and stack trace.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LiftSkirts
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            // ハイスコア
            HighScore.ReadHighScore();

            // FPSを60に
            this.Host.Settings.MaxFrameRate  = 60;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new PageSwitcher();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // デバッグ時に例外が発生してしまうと
            // ブラウザの更新ボタンを使って再ロード
            // → Application_Startup内の例外で無限に止められなくなる為

            // よって IsAttache が true = デバッグ中 の場合は
            // 例外ハンドリングをスルー出来るようにしておく
            // デバッギングモードで実行されていない場合、Debugger.IsAttached は false
            // デバッギングモードで実行されている場合、true

            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // 例外を処理済みとしてマーク
                e.Handled = true;
                // Deferred through the dispatcher so the report runs after this handler returns,
                // on the UI thread where HtmlPage calls are allowed.
                Deployment.Current.Dispatcher.BeginInvoke(() => ReportErrorToDOM(e));
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while building or evaluating the script is swallowed, so the error path
            // itself cannot raise a second unhandled exception.
            try
            {
                // エラー発生時、JS関数を呼び出す
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and each CRLF becomes the two characters
                // backslash and n, so the text fits inside the double-quoted JavaScript literal
                // below; e.g. say "hi" on two lines becomes say 'hi'\n.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
