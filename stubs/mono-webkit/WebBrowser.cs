// Stand-in for the browser engine of this project: Mono's System.Windows.Forms.WebBrowser loads this
// assembly (mono-webkit, type Mono.WebKit.WebBrowser) when MONO_BROWSER_ENGINE=webkit. It reads local
// HTML pages into an element tree and raises the load events; no rendering, no script, no network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        Control host;
        Document doc = new Document();
        readonly List<string> history = new List<string>();
        int at = -1;

        public bool Load(IntPtr handle, int width, int height) { host = Control.FromHandle(handle); return true; }
        public bool Initialized => true;
        public IWindow Window => null;
        public IDocument Document => doc;
        public bool Offline { get; set; }
        public INavigation Navigation => this;
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        /// <summary>
        /// Scripts are ignored in this stub. A real engine runs them in the page.
        /// </summary>
        public void ExecuteScript(string script) { }
        public void Render(byte[] data) => Render(Encoding.UTF8.GetString(data));
        public void Render(string html) => Show("about:blank", () => html);
        public void Render(string html, string uri, string contentType) => Show(uri, () => html);

        // Local pages only: "file:" urls (either slash) and plain paths; anything else opens empty.
        void Open(string url, bool record)
        {
            if (record) { history.RemoveRange(at + 1, history.Count - at - 1); history.Add(url); at++; }
            string s = (url ?? "").Replace('\\', '/'), path = null;
            if (s.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                s = Uri.UnescapeDataString(s.Substring(5)).TrimStart('/');
                path = s.Length > 1 && s[1] == ':' ? s : "/" + s;
            }
            else if (File.Exists(s)) path = Path.GetFullPath(s);
            string uri = path != null ? new Uri(path).AbsoluteUri : Uri.IsWellFormedUriString(url, UriKind.Absolute) ? url : "about:blank";
            Show(uri, () => path != null && File.Exists(path) ? File.ReadAllText(path) : "");
        }

        // Like a real engine the page completes after the caller returns, on the control's message loop.
        void Show(string uri, Func<string> read)
        {
            Action go = () =>
            {
                var start = new LoadStartedEventArgs(uri, "");
                LoadStarted?.Invoke(this, start);
                if (start.Cancel) return;
                doc = new Document(read(), uri);
                LoadCommited?.Invoke(this, new LoadCommitedEventArgs(uri));
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(1, 1));
                LoadFinished?.Invoke(this, new LoadFinishedEventArgs(uri));
            };
            if (host != null && host.IsHandleCreated) host.BeginInvoke(go); else go();
        }

        public bool Back() => Jump(at - 1);
        public bool Forward() => Jump(at + 1);
        /// <summary>
        /// Home does nothing in this stub. A real engine loads its home page.
        /// </summary>
        public void Home() { }
        public void Reload() => Jump(at);
        public void Reload(ReloadOption option) => Jump(at);
        public void Stop() { }
        public void Go(int offset) => Jump(at + offset);
        public void Go(int offset, bool relative) => Jump(relative ? at + offset : offset);
        public void Go(string url) => Open(url, true);
        public void Go(string url, LoadFlags flags) => Open(url, true);
        bool Jump(int index)
        {
            if (index < 0 || index >= history.Count) return false;
            at = index;
            Open(history[index], false);
            return true;
        }
        public bool CanGoBack => at > 0;
        public bool CanGoForward => at < history.Count - 1;
        public int HistoryCount => history.Count;

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }
}
