/*
 * Adds page-level behaviour to a wizard: on each page change it sets the wizard's answer-file
 * saving flag, and it keeps the standard save. WriteHtml looks up the current project and user,
 * reads a base URL and a dashboard id from configuration, and writes script tags plus a
 * back-to-dashboard link into the page. The user and project names pass through EscapeJs before
 * being placed inside single-quoted JavaScript strings.
 */
using System.IO;
using System.Text;
using Microsoft.Extensions.Configuration;
using CommonServiceLocator;
using System;
using Intelledox.Extension.State;
using Intelledox.Model;
using Intelledox.Controller;


namespace GALTAVIO.StateExtensions
{
    public class CommonStateExtension : StateExtension
    {
        public override ExtensionIdentity ExtensionIdentity { get; protected set; } = new ExtensionIdentity
        {
            Id = new Guid("66b248b3-6f57-4975-843b-8d6350e65a64"),
            Name = "Common State Extension"
        };

        public override void ChangingPage(StateProperties properties, PageChangeArguments direction)
        {
            properties.Context.Wizard.IsSavingAnswerFile = true;
        }

        public override bool UseStandardSave(StateProperties properties)
        {
            return true;
        }

        public override void WriteHtml(StateProperties properties, TextWriter writer)
        {
            Project project = ProjectController.GetProject(properties.Context.Wizard.ProjectGuid);
            User user = UserController.GetUser(properties.Context.Wizard.UserGuid);

            var config = ServiceLocator.Current.GetInstance<IConfigurationRoot>();
            
            // A missing key yields null, which string.Format writes as an empty segment, giving a
            // root-relative URL.
            var baseURL = config["CustomSettings:BaseURL"];
            var dashboardGUID = config["CustomSettings:DashboardGUID"];

            writer.Write(string.Format("<script type='text/javascript' src='{0}/scripts/CommonExtension.js'></script>", baseURL));
            writer.Write("<script type='text/javascript'>ShowLoggedInUser('" + EscapeJs(user.Username) + "');</script>");
            writer.Write("<script type='text/javascript'>CustomContainer('" + EscapeJs(project.Name) + "');</script>");
            writer.Write("<script type='text/javascript'>ShowNavControlsInFooter();</script>");
            writer.Write(string.Format("<a class='backtodashboardlink' href = \"{0}/wizard/{1}\"> < Back To Dashboard</a>", baseURL, dashboardGUID));

        }

        private static string EscapeJs(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var builder = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                // Characters below space are control codes 0–31; U+2028 and U+2029 are line
                // separators that older JavaScript engines reject inside string literals.
                if (ch == '\'' || ch == '"' || ch == '\\' || ch == '<' || ch == '>' || ch == '&' || ch < ' ' || ch == '\u2028' || ch == '\u2029')
                {
                    builder.AppendFormat("\\u{0:x4}", (int)ch);
                }
                else
                {
                    builder.Append(ch);
                }
            }
            return builder.ToString();
        }
    }  

}
