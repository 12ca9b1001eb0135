#pragma warning disable 1591

namespace ASP
{
    // The ReportBuilder page's body: its title and heading only, as SAMLLogin's is.
    public partial class _Views_Platform_ReportBuilder_cshtml
    {
        public _Views_Platform_ReportBuilder_cshtml()
        {
        }
        public override void Execute()
        {
            ViewBag.Title = "ReportBuilder";
            WriteLiteral("\r\n\r\n<h2>Report Builder</h2>\r\n");
        }
    }
}
#pragma warning restore 1591
