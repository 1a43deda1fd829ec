// Stand-in for the WebView2 browser control, whose runtime exists only on Windows. It is a plain
// control that shows no page: initialisation completes, each navigation completes on an empty page,
// and every script returns "null", as a script finds nothing on an empty page. Only the members
// Bet/BetExplorer.cs calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public bool AllowExternalDrop { get; set; }

        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public Color DefaultBackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public double ZoomFactor { get; set; }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Creates the browser and raises CoreWebView2InitializationCompleted, as the real one does, after the caller's turn.</summary>
        public async Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            await Task.Yield();
            CoreWebView2 = new CoreWebView2();
            if (CoreWebView2InitializationCompleted != null)
            {
                CoreWebView2InitializationCompleted(this, new CoreWebView2InitializationCompletedEventArgs());
            }
        }

        public Task<string> ExecuteScriptAsync(string script)
        {
            return CoreWebView2.ExecuteScriptAsync(script);
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        private readonly CoreWebView2Profile profile = new CoreWebView2Profile();

        public CoreWebView2Profile Profile
        {
            get { return profile; }
        }

        /// <summary>Completes the navigation on an empty page after the caller's turn.</summary>
        public async void Navigate(string uri)
        {
            await Task.Yield();
            if (NavigationCompleted != null)
            {
                NavigationCompleted(this, new CoreWebView2NavigationCompletedEventArgs());
            }
        }

        /// <summary>The page is empty, so a script finds nothing: its JSON result is null.</summary>
        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult("null");
        }
    }

    public class CoreWebView2Profile
    {
        /// <summary>An empty page keeps no browsing data.</summary>
        public Task ClearBrowsingDataAsync()
        {
            return Task.FromResult(0);
        }
    }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder, object options)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2CreationProperties
    {
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess
        {
            get { return true; }
        }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess
        {
            get { return true; }
        }
    }
}
