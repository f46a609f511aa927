/*
 * Runs CommonStateExtension against the stub platform, building fresh state with Platform.Open in
 * each test. One test checks that ChangingPage marks the wizard as saving the answer file and that
 * standard save is used. The other checks the exact HTML that WriteHtml emits.
 */
using GALTAVIO.StateExtensions;
using Xunit;

public class CommonStateExtensionTests
{
    [Fact]
    public void ChangingPageSavesTheAnswerFileThroughTheStandardSave()
    {
        var properties = Platform.Open("ann", "Loans");
        var stateExtension = new CommonStateExtension();

        stateExtension.ChangingPage(properties, null);

        Assert.True(properties.Context.Wizard.IsSavingAnswerFile);
        Assert.True(stateExtension.UseStandardSave(properties));
    }

    [Fact]
    public void WriteHtmlWritesTheScriptTheEscapedNamesAndTheDashboardLink()
    {
        var writer = new System.IO.StringWriter();

        new CommonStateExtension().WriteHtml(Platform.Open(null, "a'\\<>&\n\u2028"), writer);

        Assert.Equal(
            "<script type='text/javascript' src='http://localhost/scripts/CommonExtension.js'></script>" +
            "<script type='text/javascript'>ShowLoggedInUser('');</script>" +
            "<script type='text/javascript'>CustomContainer('a\\u0027\\u005c\\u003c\\u003e\\u0026\\u000a\\u2028');</script>" +
            "<script type='text/javascript'>ShowNavControlsInFooter();</script>" +
            "<a class='backtodashboardlink' href = \"http://localhost/wizard/00000000-0000-0000-0000-000000000000\"> < Back To Dashboard</a>",
            writer.ToString());
    }
}
