/*
 * Checks the applet's view lifecycle: StartApplet sets the page path and requires Start to
 * succeed, and the facts check that Start opens a view page built from that path and Close clears
 * it.
 */
using Xunit;

namespace Welririx.Billing.Tests
{
    public class AppletTests
    {
        private static BillingCommonApplet StartApplet()
        {
            BillingCommonApplet l_oApplet = new BillingCommonApplet();
            l_oApplet.PagePath = "~/Billing/Common";
            Assert.True(l_oApplet.Start().IsSuccess);
            return l_oApplet;
        }

        [Fact]
        public void StartOpensTheViewPage()
        {
            // The path "~/Billing/Common" gains "/.aspx".
            Assert.Equal("~/Billing/Common/.aspx", StartApplet().ViewPage);
        }

        [Fact]
        public void CloseClosesTheOpenView()
        {
            BillingCommonApplet l_oApplet = StartApplet();

            l_oApplet.Close();

            Assert.Null(l_oApplet.ViewPage);
        }
    }
}
