// Stand-in for the platform's API, with only the members that src uses.
using System;
using System.Collections.Generic;
using Intelledox.Model;
using Intelledox.QAWizard;

namespace Intelledox.Extension.State
{
    public abstract class StateExtension
    {
        public abstract ExtensionIdentity ExtensionIdentity { get; protected set; }

        public abstract void ChangingPage(StateProperties properties, PageChangeArguments direction);

        public abstract bool UseStandardSave(StateProperties properties);

        public abstract void WriteHtml(StateProperties properties, System.IO.TextWriter writer);
    }

    public class ExtensionIdentity
    {
        public Guid Id;
        public string Name;
    }

    public class StateProperties
    {
        public WizardContext Context;
    }

    public class PageChangeArguments
    {
    }
}

namespace Intelledox.QAWizard
{
    public class WizardContext
    {
        public WizardFragment Wizard;
    }

    public class WizardFragment
    {
        public bool IsSavingAnswerFile;
        public Guid UserGuid;
        public Guid ProjectGuid;
    }
}

namespace Intelledox.Model
{
    public class Project
    {
        public string Name;
    }

    public class User
    {
        public string Username;
    }
}

namespace Intelledox.Controller
{
    public static class ProjectController
    {
        public static Dictionary<Guid, Project> Projects = new Dictionary<Guid, Project>();

        public static Project GetProject(Guid projectGuid)
        {
            return Projects[projectGuid];
        }
    }

    public static class UserController
    {
        public static Dictionary<Guid, User> Users = new Dictionary<Guid, User>();

        public static User GetUser(Guid userGuid)
        {
            return Users[userGuid];
        }
    }
}
