// Stand-in for the Welririx framework's applet host, which cannot be had: written from the
// callers in src/, with only the members they call. It is not the framework.
using Welririx.Core;

namespace Welririx.UI.Web
{
    /// <summary>
    /// An applet whose view is a page. The framework sets PagePath and starts the applet with
    /// Start(); the applet opens its page through SetViewPage and closes it through CloseView.
    /// </summary>
    public abstract class VisualApplet
    {
        #region Public Members

        /// <summary>
        /// The path of the applet's pages, set by the framework before it starts the applet.
        /// </summary>
        public string PagePath { get; set; }

        /// <summary>
        /// The URL of the view page that is open, or null when no view is open.
        /// </summary>
        public string ViewPage { get; private set; }

        /// <summary>
        /// The framework's start of an applet: its default values, then InitView when they
        /// succeeded.
        /// </summary>
        public Result Start()
        {
            Result l_oResult = SetDefaultValues();
            if (l_oResult.IsSuccess)
                l_oResult += InitView();
            return l_oResult;
        }

        /// <summary>
        /// Opens the applet's view, by default the page at PageUrl.
        /// </summary>
        public virtual Result InitView()
        {
            return SetViewPage(PageUrl);
        }

        #endregion Public Members

        #region Protected Members

        /// <summary>
        /// The URL of the applet's view page.
        /// </summary>
        protected virtual string PageUrl { get { return PagePath; } }

        /// <summary>
        /// The base defaults: nothing to set.
        /// </summary>
        protected virtual Result SetDefaultValues()
        {
            return Result.Success;
        }

        /// <summary>
        /// Opens the page at p_Url as the applet's view.
        /// </summary>
        protected Result SetViewPage(string p_Url)
        {
            ViewPage = p_Url;
            return Result.Success;
        }

        /// <summary>
        /// Closes the view that is open.
        /// </summary>
        protected Result CloseView()
        {
            ViewPage = null;
            return Result.Success;
        }

        #endregion Protected Members
    }
}
