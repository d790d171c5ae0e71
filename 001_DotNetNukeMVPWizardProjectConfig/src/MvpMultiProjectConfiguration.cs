/*
 * Holds the wizard's full set of template placeholders in one key-to-placeholder dictionary, and
 * each entry validates and normalizes its own value. The constructor builds the twelve entries and
 * then pre-fills the three optional dependency folders from fixed install locations. Callers set
 * values through the Set methods, several of which also derive a second placeholder from the
 * stored first one. They then check IsValid or the per-field IsValid properties, and finally call
 * FillDictionary to copy every key and value into the template replacement dictionary.
 */
using System.Collections.Generic;
using System.IO;

namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    internal class MvpMultiProjectConfiguration
        : IMvpMultiProjectConfiguration
    {
        #region Fields/Constants
        #region Nested Types
        /// <summary>
        /// Placeholder tokens, each wrapped in dollar signs. They serve both as keys of
        /// Placeholders and as the keys written into the replacement dictionary.
        /// </summary>
        public class Keys
        {
            public const string IisUrl = "$iisurl$";
            public const string IisAppRootUrl = "$iisapprooturl$";
            public const string PathIisAppRootUrl = "$pathiisapprooturl$";
            public const string Dependencies = "$dependencies$";
            public const string DependenciesGallio = "$dependenciesgallio$";
            public const string DependenciesMoq = "$dependenciesmoq$";
            public const string DependenciesWatiN = "$dependencieswatin$";
            public const string ProjectNamespaceName = "$projectnamespacename$";
            public const string ParentProjectName = "$parentprojectname$";
            public const string SafeParentProjectName = "$safeparentprojectname$";
            public const string IxvaRo = "$ixvaro$";
            public const string SafeIxvaRo = "$safeixvaro$";
        }
        #endregion

        /// <summary>
        /// Error text that every read of IsValid rebuilds. It holds the messages from the most
        /// recent validation.
        /// </summary>
        private string _ErrorMessages;
        #endregion

        #region Methods
        /// <summary>
        /// Copies the current values without validating them, so call IsValid first if bad values
        /// must not reach the dictionary.
        /// </summary>
        public void FillDictionary(Dictionary<string, string> replacementDictionary)
        {
            foreach (var item in Placeholders.Values)
                UpdateDictionary(replacementDictionary, item.Key, item.Value);
        }

        private static void UpdateDictionary(Dictionary<string, string> replacementDictionary, string key, string value)
        {
            // Overwrites an existing entry instead of calling Add, which would throw on a key
            // already present in the dictionary.
            if (replacementDictionary.ContainsKey(key))
                replacementDictionary[key] = value;
            else
                replacementDictionary.Add(key, value);
        }

        public void SetIisAppRootUrl(string value)
        {
            this.Placeholders[Keys.IisAppRootUrl].Value = value;
            this.Placeholders[Keys.IisUrl].Value = this.Placeholders[Keys.IisAppRootUrl].Value + "DesktopModules/";
        }

        public void SetPathIisAppRootUrl(string value)
        {
            // Both entries are folder paths, so C:\inetpub\dnn is stored as C:\inetpub\dnn\ and
            // Dependencies becomes C:\inetpub\dnn\bin\. An empty value leaves the path empty but
            // makes Dependencies bin\, which then fails the existence check unless such a folder
            // exists relative to the working directory.
            this.Placeholders[Keys.PathIisAppRootUrl].Value = value;
            this.Placeholders[Keys.Dependencies].Value = this.Placeholders[Keys.PathIisAppRootUrl].Value + "bin";
        }

        public void SetProjectNamespaceName(string value)
        {
            this.Placeholders[Keys.ProjectNamespaceName].Value = value;
        }

        public void SetParentProjectName(string value)
        {
            this.Placeholders[Keys.ParentProjectName].Value = value;
            // The copy goes through the identifier placeholder's setter, so My Project-1 is stored
            // as My_Project_1 while ParentProjectName keeps the raw text.
            this.Placeholders[Keys.SafeParentProjectName].Value = this.Placeholders[Keys.ParentProjectName].Value;
        }

        public void SetIxvaRo(string value)
        {
            this.Placeholders[Keys.IxvaRo].Value = value;
            // The safe copy is derived here, so setting SafeIxvaRo on its own is never
            // needed.
            this.Placeholders[Keys.SafeIxvaRo].Value = this.Placeholders[Keys.IxvaRo].Value;
        }
        #endregion

        #region  Properties
        /// <summary>
        /// Every property and Set method indexes this by a Keys constant. A key not added in
        /// InitConfigurationItems would throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, IConfigurable> Placeholders { get; set; }

        #region IMvpMultiProjectConfiguration Members

        public string IisUrl
        {
            get { return this.Placeholders[Keys.IisUrl].Value; }
        }
        public string IisAppRootUrl
        {
            get { return this.Placeholders[Keys.IisAppRootUrl].Value; }
        }
        public string PathIisAppRootUrl
        {
            get { return this.Placeholders[Keys.PathIisAppRootUrl].Value; }
        }
        public string Dependencies
        {
            get { return this.Placeholders[Keys.Dependencies].Value; }
        }
        public string DependenciesGallio
        {
            get { return this.Placeholders[Keys.DependenciesGallio].Value; }
        }
        public string DependenciesMoq
        {
            get { return this.Placeholders[Keys.DependenciesMoq].Value; }
        }
        public string DependenciesWatiN
        {
            get { return this.Placeholders[Keys.DependenciesWatiN].Value; }
        }

        public string ProjectNamespaceName
        {
            get { return this.Placeholders[Keys.ProjectNamespaceName].Value; }
        }

        public string ParentProjectName
        {
            get { return this.Placeholders[Keys.ParentProjectName].Value; }
        }

        public string SafeParentProjectName
        {
            get { return this.Placeholders[Keys.SafeParentProjectName].Value; }
        }

        public string IxvaRo
        {
            get { return this.Placeholders[Keys.IxvaRo].Value; }
        }

        public string SafeIxvaRo
        {
            get { return this.Placeholders[Keys.SafeIxvaRo].Value; }
        }

        public bool IsValid 
        {
            get 
            { 
                bool isValid = true;

                // Cleared on each read so that messages from earlier checks do not pile up. Each
                // failing entry adds a newline and then its message, so the text starts with a
                // newline whenever anything failed.
                this._ErrorMessages = string.Empty;
                
                foreach (var item in this.Placeholders.Values)
                {
                    if (!item.IsValid)
                    {
                        isValid = false;
                        this._ErrorMessages += "\n" + item.ErrorMessage;
                    }
                }
                
                return isValid;
            }
        }

        public string ErrorMessages 
        { 
            get
            {
                // Read only for its side effect of refreshing _ErrorMessages, so the returned text
                // always matches the current values.
                bool isValid = this.IsValid;
                
                return this._ErrorMessages; 
            } 
        }

        /// <summary>
        /// These checks each test one placeholder and, unlike IsValid, leave _ErrorMessages
        /// untouched.
        /// </summary>
        public bool IsValidIisAppRootUrl 
        {
            get 
            {
                return this.Placeholders[Keys.IisAppRootUrl].IsValid;
            }
        }

        public bool IsValidPathIisAppRootUrl 
        {
            get 
            {
                return this.Placeholders[Keys.PathIisAppRootUrl].IsValid;
            }
        }

        public bool IsValidProjectNamespaceName 
        {
            get 
            {
                return this.Placeholders[Keys.ProjectNamespaceName].IsValid;
            }
        }

        public bool IsValidParentProjectName
        {
            get
            {
                return this.Placeholders[Keys.ParentProjectName].IsValid;
            }
        }

        public bool IsValidIxvaRo 
        {
            get 
            {
                return this.Placeholders[Keys.IxvaRo].IsValid;
            }
        }

        #endregion
        #endregion

        #region Constructors
        public MvpMultiProjectConfiguration()
        {
            // Must run first, because HuntFor3rdPartyDependencies writes into entries that exist
            // only after this call.
            this.InitConfigurationItems();
            this.HuntFor3rdPartyDependencies();
        }
        #endregion

        #region Initialization
        private void InitConfigurationItems()
        {
            // Only the three dependency entries are optional; every other entry fails validation
            // while empty. The derived entries are filled only through their Set methods.
            this.Placeholders = new Dictionary<string, IConfigurable>();

            this.Placeholders.Add(Keys.IisUrl, new TextConfiguration(Keys.IisUrl));
            this.Placeholders.Add(Keys.IisAppRootUrl, new UrlAddressConfiguration(Keys.IisAppRootUrl));
            this.Placeholders.Add(Keys.PathIisAppRootUrl, new FolderPathConfiguration(Keys.PathIisAppRootUrl));
            // This reason is appended to the generic message and points the user at the path
            // placeholder that Dependencies is computed from.
            this.Placeholders.Add(Keys.Dependencies, new FolderPathConfiguration(Keys.Dependencies, "The folder path must point to a valid bin folder; this placeholder is tied to the " + Keys.PathIisAppRootUrl + " placeholder."));

            this.Placeholders.Add(Keys.DependenciesGallio, new FolderPathConfiguration(Keys.DependenciesGallio, string.Empty, true));
            this.Placeholders.Add(Keys.DependenciesMoq, new FolderPathConfiguration(Keys.DependenciesMoq, string.Empty, true));
            this.Placeholders.Add(Keys.DependenciesWatiN, new FolderPathConfiguration(Keys.DependenciesWatiN, string.Empty, true));

            this.Placeholders.Add(Keys.ProjectNamespaceName, new SafeIdentifierConfiguration(Keys.ProjectNamespaceName));
            this.Placeholders.Add(Keys.ParentProjectName, new TextConfiguration(Keys.ParentProjectName));
            this.Placeholders.Add(Keys.SafeParentProjectName, new SafeIdentifierConfiguration(Keys.SafeParentProjectName));
            this.Placeholders.Add(Keys.IxvaRo, new TextConfiguration(Keys.IxvaRo));
            this.Placeholders.Add(Keys.SafeIxvaRo, new SafeIdentifierConfiguration(Keys.SafeIxvaRo));
        }

        private void HuntFor3rdPartyDependencies()
        {
            // Each found folder is assigned through a folder-path placeholder, so a trailing
            // backslash is added. Nothing is set when there is no match, which leaves the optional
            // entry empty and valid.
            if (Directory.Exists(@"C:\Program Files\Gallio\bin"))
                this.Placeholders[Keys.DependenciesGallio].Value = @"C:\Program Files\Gallio\bin";

            // Takes the first matching Moq folder and points at its NET35 subfolder. If nothing
            // matches, a second search pattern aimed at Program Files (x86) is tried.
            string[] paths = Directory.GetDirectories(@"C:\Program Files\", "Moq*");
            if (paths.Length > 0)
                this.Placeholders[Keys.DependenciesMoq].Value = paths[0] + @"\NET35";
            else
            {
                paths = Directory.GetDirectories(@"C:\", @"Program Files (x86)\Moq*");
                if (paths.Length > 0)
                    this.Placeholders[Keys.DependenciesMoq].Value = paths[0] + @"\NET35";
            }


            // Uses the same first-match-then-fallback search for WatiN, pointing at the bin
            // subfolder.
            paths = Directory.GetDirectories(@"C:\Program Files\", "WatiN-*");
            if (paths.Length > 0)
                this.Placeholders[Keys.DependenciesWatiN].Value = paths[0] + @"\bin";
            else
            {
                paths = Directory.GetDirectories(@"C:\", @"Program Files (x86)\WatiN-*");
                if (paths.Length > 0)
                    this.Placeholders[Keys.DependenciesWatiN].Value = paths[0] + @"\bin";
            }
        }
        #endregion
    }
}
