/*
 * Follow-up actions for an SEO check result: none, opening page or image properties, documentation
 * pages, or the SEO check itself.
 */
namespace NorvoFen.Main.Pages.UI.SeoCheck.Models;

public enum SeoCheckFixItAction
{
    None,
    OpenPageSeoProperties,
    OpenPageOpenGraphProperties,
    OpenImageProperties,
    OpenCanonicalDocumentationPage,
    OpenMetaOpenGraphDocumentationPage,
    OpenMetaRobotsDocumentationPage,
    OpenSitemapDocumentationPage,
    OpenSeoCheck
}
