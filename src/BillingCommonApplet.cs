/*
 * Billing applet that opens its view at the same path PageUrl returns, keeps the base defaults and
 * closes the view on request.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

using Welririx.UI.Web;
using Welririx.Core;



namespace Welririx.Billing 
{
    public class BillingCommonApplet : VisualApplet
    {
        #region Overridden Members

        protected override string PageUrl { get { return PagePath + "/.aspx"; } }


        #endregion Overridden Members


        #region Constructor 

        public BillingCommonApplet()
        { 
        }

        #endregion Constructor


        #region IApplet Member

        public override Result InitView()
        {
            // Builds the same path string as PageUrl, so both point to one page.
            return SetViewPage(PagePath + "/.aspx");
        }

        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;
            // Overwrites the initial Success, so the base result is returned unchanged.
            result = base.SetDefaultValues();

            return result;
        }

        /// <summary>
        /// Public entry that lets callers reach the base CloseView.
        /// </summary>
        public void Close()
        {
            CloseView();
        }
        #endregion
    }
}
