// Does the platform's part: settings, service locator, stores and a wizard.
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using GALTAVIO.StateExtensions;
using Intelledox.Controller;
using Intelledox.Extension.State;
using Intelledox.Model;
using Intelledox.QAWizard;
using Microsoft.Extensions.Configuration;

// Platform.Open sets up the service locator and the user and project stores, so it runs before any
// extension call; args[0] is the username and args[1] the project name, and fewer than two
// arguments throws IndexOutOfRangeException.
var properties = Platform.Open(args[0], args[1]);
var stateExtension = new CommonStateExtension();
Console.WriteLine(stateExtension.ExtensionIdentity.Name + " " + stateExtension.ExtensionIdentity.Id);
stateExtension.ChangingPage(properties, new PageChangeArguments());
Console.WriteLine(properties.Context.Wizard.IsSavingAnswerFile + " " + stateExtension.UseStandardSave(properties));
stateExtension.WriteHtml(properties, Console.Out);

/// <summary>
/// The primary constructor captures the configuration, which both locator overrides return for any
/// request.
/// </summary>
public class Platform(IConfigurationRoot config) : ServiceLocatorImplBase
{
    public static StateProperties Open(string username, string projectName)
    {
        // AddJsonFile is not marked optional here, so a missing appsettings.json throws when Build
        // runs.
        var settings = new ConfigurationBuilder().AddJsonFile("appsettings.json").Build();
        // Each Open call replaces the global provider; every later locator lookup gets a new
        // Platform over these settings.
        ServiceLocator.SetLocatorProvider(() => new Platform(settings));
        // New random guids key the static stores, so repeated Open calls add entries instead of
        // overwriting earlier ones.
        var wizard = new WizardFragment { UserGuid = Guid.NewGuid(), ProjectGuid = Guid.NewGuid() };
        UserController.Users[wizard.UserGuid] = new User { Username = username };
        ProjectController.Projects[wizard.ProjectGuid] = new Project { Name = projectName };
        return new StateProperties { Context = new WizardContext { Wizard = wizard } };
    }

    /// <summary>
    /// The service type and key are ignored: any request gets the configuration root.
    /// </summary>
    protected override object DoGetInstance(Type serviceType, string key) => config;

    protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => [config];
}
